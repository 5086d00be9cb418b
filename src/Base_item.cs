using LitJson;
using SimpleSQL;

/// <summary>
/// An item (base_item); property is JSON.
/// </summary>
public class Base_item : styleCell
{
    [PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public string info { get; set; }

    public int quality { get; set; }
    public int type { get; set; }
    public string property { get; set; }
    public string urlPic { get; set; }

    /// <summary>
    /// The property JSON, parsed.
    /// </summary>
    public JsonData propertyData
    {
        get { return JsonMapper.ToObject(property); }
    }
}
