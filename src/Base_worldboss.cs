using SimpleSQL;

/// <summary>
/// World boss row; pet and award are unparsed strings.
/// </summary>
public class Base_worldboss {
    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 出现的宠物（宠物ID_几阶）
    /// </summary>
    public string pet { get; set; }
    /// <summary>
    /// 个人奖励
    /// </summary>
    public string award { get; set; }
    /// <summary>
    /// 作战公式id
    /// </summary>
    public string fid { get; set; }
    /// <summary>
    /// 挑战次数
    /// </summary>
    public int times { get; set; }
    /// <summary>
    /// 邀请
    /// </summary>
    public int invite { get; set; }
}
