/*
 * Seven-day type row built from LitJson; SetData fills id, name and example only where each key
 * exists, reading id through ToString and int.Parse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;
using LitJson;
public class Base_seven_type{

	[PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public string example { get; set; }

    /// <summary>
    /// Construction runs SetData, so keys missing from json leave their fields at default values (0
    /// or null).
    /// </summary>
    public Base_seven_type(JsonData json)
    {
        SetData(json);
    }

    public void SetData(JsonData json)
    {
        if (((IDictionary)json).Contains("id"))
        {
            id = int.Parse(json["id"].ToString());
        }
        if (((IDictionary)json).Contains("name"))
        {
            name = json["name"].ToString();
        }
        if (((IDictionary)json).Contains("example"))
        {
            example = json["example"].ToString();
        }

    }
}
