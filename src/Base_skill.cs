/*
 * Skill row whose comma-separated hurts and buffIds text and JSON property text are parsed on
 * first read and cached. Reading listHurts also sets hurtTotal as a side effect.
 */
using SimpleSQL;
using System;
using LitJson;

[Serializable]
public class Base_skill
{

    private int[] _listHurts;
    private int[] _listBuffs;

    public JsonData propertyJson = null;
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public string state { get; set; }

    public string buffIds { get; set; }

    public float atk { get; set; }

    public float atkUp { get; set; }

    public float atk2 { get; set; }

    public string hurts { get; set; }

    public int type { get; set; }

    public string property { get; set; }

    public string property2 { get; set; }

    public int priority { get; set; }

    public int cd { get; set; }

    public int roleType { get; set; }

    public float distance { get; set; }

    /// <summary>
    /// A stored distance of 0 reads as positive infinity, so any range comparison against
    /// distanceAtk passes; a distance of 2.5 reads as 2.5.
    /// </summary>
    public float distanceAtk
    {
        get {
            if (distance==0) {
                return float.PositiveInfinity;
            }
            return distance; 
        }
    }
    /// <summary>
    /// 前进的距离
    /// </summary>
    public int toDistance { get; set; }

    public string urlPic { get; set; }

    public string info { get; set; }

    public int sort { get; set; }

    public int anger { get; set; }

    public int hitRecover { get; set; }

    /// <summary>
    /// Set only inside listHurts, so it stays 0 until listHurts has been read at least once.
    /// </summary>
    public int hurtTotal { get; private set; } 

    public int[] listHurts
    {
        get {
            if (_listHurts == null)
            {
                // With hurts "10,20,30" the array is [10,20,30] and hurtTotal becomes 60; a
                // non-numeric part throws FormatException from int.Parse.
                string[] parts = hurts.ToArray(',');
                _listHurts = Array.ConvertAll(parts, x => int.Parse(x));
                hurtTotal = 0;
                Array.ForEach(_listHurts, x => hurtTotal += x);
            }
            return _listHurts;
        }
    }

    public int[] listBuffs
    {
        get {
            if (_listBuffs == null) {
                string[] parts = buffIds.ToArray(',');
                _listBuffs = Array.ConvertAll(parts, x => int.Parse(x));
            }
            return _listBuffs;
        }
    }


    public JsonData PropertyJson
    {
        get
        {
            // propertyJson is public, so assigning it directly replaces the parsed value; unlike
            // Base_ride, no empty check runs before parsing.
            if (propertyJson == null)
            {
                propertyJson = JsonMapper.ToObject(property);
            }
            return propertyJson;
        }
    }
}
