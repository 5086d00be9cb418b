using SimpleSQL;

/// <summary>
/// Rewards for the range from start to end.
/// </summary>
public class Base_worldboss_award {
    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 开始
    /// </summary>
    public int start { get; set; }
    /// <summary>
    /// 结束
    /// </summary>
    public int end { get; set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public string award { get; set; }
}
