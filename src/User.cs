using System;
using System.Collections.Generic;

/// <summary>
/// The player (user, updateUser): one row, updated key by key.
/// </summary>
public class User
{
    /// <summary>
    /// The server's red-dot flags, one a RedType, in its order.
    /// </summary>
    public List<int> ListReds = new List<int>();
    public Action<List<int>> OnRedNew;
    public Action OnMissionDailyNew;
    public Action OnRMBNew;

    public int uid { get; set; }
    public string name { get; set; }
    public int lv { get; set; }
    public int vip { get; set; }
    public int spar { get; set; }
    public int gold { get; set; }
    public int food { get; set; }
    public int gift { get; set; }
    public int love { get; set; }
    public int roleId { get; set; }
    public int action { get; set; }
    public int buySkillTime { get; set; }
    public int conNum { get; set; }
    public int highNum { get; set; }
    public int createtime { get; set; }
    public int fight { get; set; }
    public int fightlv { get; set; }
    public bool firstCall { get; set; }
    public bool getFirst { get; set; }
    public int gid { get; set; }
    public int hitBoss { get; set; }
    public int maidNum { get; set; }
    public int pumpScore { get; set; }
    public int skillCount { get; set; }
    public int soul { get; set; }
    public int soulTime { get; set; }
    public int teachID { get; set; }
    public int totalCharge { get; set; }
    public int town { get; set; }

    /// <summary>
    /// The red-dot flags as the server sends them, a comma list ("1,0,0,1"): setting it fills
    /// ListReds and tells OnRedNew.
    /// </summary>
    public string red
    {
        set
        {
            ListReds = new List<int>(Array.ConvertAll(value.ToArray(',', true, true), int.Parse));
            if (OnRedNew != null)
            {
                OnRedNew(ListReds);
            }
        }
    }
}
