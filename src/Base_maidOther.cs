using SimpleSQL;

/// <summary>
/// The maids' settings (base_maid_other, one row): the VIP levels that open the super (openCon)
/// and high (openHigh) gifts.
/// </summary>
public class Base_maidOther
{
    [PrimaryKey]
    public int id { get; set; }
    public int openCon { get; set; }
    public int openHigh { get; set; }
}
