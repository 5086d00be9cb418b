/*
 * Rune upgrade row whose comma-separated runeNum and gradeRune text become integer lists on first
 * read, cached afterwards. The two lists are built independently, so their lengths match only when
 * the row's texts have the same number of parts.
 */
using System.Collections.Generic;
using SimpleSQL;

[System.Serializable]
/// <summary>
/// 符文升级表
/// </summary>
public class Base_runeUpgrade {

    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 品质
    /// </summary>
    public int quality { get; set; }
    /// <summary>
    /// 成长
    /// </summary>
    public int grow { get; set; }
    /// <summary>
    /// 种类 1(普通)、 2(高级)、3(特殊)、-1(丰收) 总数3
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 升阶符文
    /// </summary>
    public string gradeRune { get; set; }
    /// <summary>
    /// 升阶消耗符文数量
    /// </summary>
    public string runeNum { get; set; }


    private List<int> _runeNumList;
    public List<int> runeNumList {
        get {
            if (_runeNumList == null) {
                _runeNumList = new List<int>();
                // Each part is read with int.Parse, so a blank or non-numeric part throws
                // FormatException.
                string[] tmStr = runeNum.ToArray(',');
                for (int i = 0; i < tmStr.Length; i++)
                {
                    _runeNumList.Add(int.Parse(tmStr[i]));
                }
            }
            return _runeNumList;
        }
    }

    private List<int> _runeIdList;
    public List<int> runeIdList
    {
        get
        {
            if (_runeIdList == null)
            {
                _runeIdList = new List<int>();//1_24011 | 1_24011,1_24012 | 1_24011,1_24012,1_24013
                string[] tmStr = gradeRune.ToArray(',');
                for (int i = 0; i < tmStr.Length; i++)
                {
                    // Each comma part has the shape shown above, and only the number after the
                    // underscore is kept, so 1_24011,1_24012 yields 24011 and 24012 and the
                    // leading value is dropped; a part with no underscore has no second piece and
                    // throws.
                    string[] tmStr2 = tmStr[i].ToArray('_');
                    _runeIdList.Add(int.Parse(tmStr2[1]));
                }
            }
            return _runeIdList;
        }
    }



}
