/*
 * Seven-day table row built from a LitJson object; SetData copies only the keys that are present,
 * so it can also update an existing instance field by field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;
using LitJson;
using System;

public class Base_seven {

	[PrimaryKey]
    public int id { get; set; }
    public int days { get; set; }
    public int paging { get; set; }
    public string property { get; set; }
    public string name { get; set; }
    public int type { get; set; }
    public string info { get; set; }

    public Base_seven(JsonData json)
    {
        SetData(json);
    }

    public void SetData(JsonData json)
    {
        // JsonData is cast to IDictionary so Contains can test for the key; a missing key leaves
        // the field at its current value instead of throwing.
        if (((IDictionary)json).Contains("id"))
        {
            // Numbers go through ToString and int.Parse, so both the JSON number 3 and the JSON
            // string "3" are accepted.
            id = int.Parse(json["id"].ToString());
        }
        if (((IDictionary)json).Contains("days"))
        {
            days = int.Parse(json["days"].ToString());
        }
        if (((IDictionary)json).Contains("paging"))
        {
            paging= int.Parse(json["paging"].ToString());
        }
        if (((IDictionary)json).Contains("property"))
        {
            property = json["property"].ToString();
        }
        if (((IDictionary)json).Contains("name"))
        {
            name = json["name"].ToString();
        }
        if (((IDictionary)json).Contains("type"))
        {
            type= int.Parse(json["type"].ToString());
        }
        if (((IDictionary)json).Contains("info"))
        {
            info= json["info"].ToString();
        }
    }


}
