using SimpleSQL;

/// <summary>
/// Title row; chained titles link through prevId and nextId.
/// </summary>
public class Base_title {

    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 排序
    /// </summary>
    public int sort { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 类型（1.服务器发放，客户端完成、2.客户端发放，客户端完成）
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 生效时间（-1永久，0手动开启；正整数为ID，有对应表的时间数据）
    /// </summary>
    public int timeType { get; set; }
    /// <summary>
    /// 条件选择（达到2或达成5）
    /// </summary>
    public int genre { get; set; }
    /// <summary>
    /// 称号说明
    /// </summary>
    public string info { get; set; }
    /// <summary>
    /// 属性（格式：属性ID_具体值）
    /// </summary>
    public string property { get; set; }
    /// <summary>
    /// 条件类型
    /// </summary>
    public int condition { get; set; }
    /// <summary>
    /// 条件值
    /// </summary>
    public int num { get; set; }
    /// <summary>
    /// 上一阶称号
    /// </summary>
    public int prevId { get; set; }
    /// <summary>
    /// 下一阶称号
    /// </summary>
    public int nextId { get; set; }
    /// <summary>
    /// 图标
    /// </summary>
    public string urlPic { get; set; }
    /// <summary>
    /// 称号是否可排序
    /// </summary>
    public int orderfunc { get; set; }
    /// <summary>
    /// 特效
    /// </summary>
    public string eff { get; set; }

}
