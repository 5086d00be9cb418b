using SimpleSQL;
using LitJson;

/// <summary>
/// Wish row; cost, reward, chance and speed-up stay as raw strings.
/// </summary>
public class Base_wish {

    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 冷却时间
    /// </summary>
    public int time { get; set; }
    /// <summary>
    /// 消耗
    /// </summary>
    public string need { get; set; }
    /// <summary>
    /// 金币下限
    /// </summary>
    public int goldmin { get; set; }
    /// <summary>
    /// 金币上限
    /// </summary>
    public int goldmax { get; set; }
    /// <summary>
    /// 晶币下限
    /// </summary>
    public int sparmin { get; set; }
    /// <summary>
    /// 晶币上限
    /// </summary>
    public int sparmax { get; set; }
    /// <summary>
    /// 增加许愿次数
    /// </summary>
    public string award { get; set; }
    /// <summary>
    /// 概率
    /// </summary>
    public string ratio { get; set; }
    /// <summary>
    /// 减少冷却时间
    /// </summary>
    public string speedup { get; set; }

}
