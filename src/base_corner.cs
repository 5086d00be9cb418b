using SimpleSQL;

/// <summary>
/// Card-flip row; prizes and ratio are unparsed strings.
/// </summary>
public class base_corner {

    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 奖励  ID_品质
    /// </summary>
    public string prizes { get; set; }
    /// <summary>
    /// 是否获得道具 获得概率1 不获得概率2
    /// </summary>
    public string ratio { get; set; }
    /// <summary>
    /// 最大翻牌数
    /// </summary>
    public int max { get; set; }
}
