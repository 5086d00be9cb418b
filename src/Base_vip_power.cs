/*
 * VIP power row with level, info text and two award strings.
 */
using SimpleSQL;

public class Base_vip_power
{
    [PrimaryKey]
    public int id { get; set; }
    public int lv { get; set; }
    public string info { get; set; }
    public string award { get; set; }
    public string award2 { get; set; }

}
