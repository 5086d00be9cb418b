/// <summary>
/// Plain item record of name, id, count, cost and url fields.
/// </summary>
public struct ItemType
{
    public string name;
    public int id;
    public int num;
    public int cost;
    public string url;
}
