/*
 * Maps one ride row of plain stored columns and turns the property and propertyUp JSON text into
 * LitJson objects on first read, caching each result in a private field so later reads skip
 * parsing.
 */
using System;
using SimpleSQL;
using UnityEngine;
using LitJson;
[System.Serializable]
public class Base_ride
{
	/// <summary>
	/// Cache for PropertyData; null means not yet parsed or nothing to parse.
	/// </summary>
	private JsonData propertyData;
    private JsonData propertyDataUp;
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public int groupId { get; set; }

    public int quality { get; set; }

    public int lvMax { get; set; }

    public int exId { get; set; }

    public int nextId { get; set; }

    public int skillId { get; set; }

    public string property { get; set; }

    public string propertyUp { get; set; }

    public int shopId { get; set; }

    public int achvId { get; set; }

    public int activityId { get; set; }

    public string info { get; set; }

    public string urlPic { get; set; }

    public string urlSwf { get; set; }
    public float coin { get; set; }

    public int stone { get; set; }

    public int showMan { get; set; }

    public string sound { get; set; }

    public int vip { get; set; }

    public int signId { get; set; }

    public int firstRecharge { get; set; }

    public int tower { get; set; }

    public float food { get; set; }
    public int isPokedex { get; set; }

    public string price { get; set; }

    public int isHatch { get; set; }

	public JsonData PropertyData
	{
		get
		{
			// A null or empty property leaves the cache null, so the getter returns null and
			// repeats this check on every read; once parsed, later edits to property are not
			// reflected because the cached object is returned.
			if (propertyData == null && !string.IsNullOrEmpty(this.property))
			{
				propertyData = JsonMapper.ToObject(this.property);
			}
			return propertyData;
		}
	}

    public JsonData PropertyDataUp
    {
        get
        {
            // Same caching rule as PropertyData, applied to propertyUp.
            if (propertyDataUp == null && !string.IsNullOrEmpty(this.propertyUp))
            {
                propertyDataUp = JsonMapper.ToObject(this.propertyUp);
            }
            return propertyDataUp;
        }
    }
}
