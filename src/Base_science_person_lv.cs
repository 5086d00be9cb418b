/*
 * Science person level row; propertyData picks one of two property strings and returns the
 * '|'-separated piece at a given position.
 */
using UnityEngine;
using LitJson;
using SimpleSQL;


public class Base_science_person_lv {

    public int id { get; set; }
    public int lv { get; set; }
    public int guildLv { get; set; }
    public string cost { get; set; }
    public string property { get; set; }
    public string property2 { get; set; }

    /// <summary>
    /// index 1 selects property2 and any other index falls back to property. With property "a|b|c",
    /// sort 1 returns "b" and sort 3 returns an empty string instead of throwing.
    /// </summary>
    public string propertyData(int sort, int index = 0)
    {
        string value;
        switch (index)
        {
            case 0:
                value = property;
                break;
            case 1:
                value = property2;
                break;
            default:
                value = property;
                break;
        }
        string[] arr = value.ToArray('|');
        if (arr.Length > 0 && arr.Length > sort) {
            return arr[sort];
        }
        return string.Empty;
    }
}
