/// <summary>
/// The award types of an award string ("pf_2003:5": a hero's cards).
/// </summary>
public static class Item_Type
{
    public const string pf = "pf";
}
