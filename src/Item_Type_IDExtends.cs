/// <summary>
/// The key of a kind of cost in a material string.
/// </summary>
public static class Item_Type_IDExtends
{
    public static string GetID(this Item_Type_ID type)
    {
        return type == Item_Type_ID.Gold ? "gold" : "card";
    }
}
