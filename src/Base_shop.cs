/*
 * Shop row that can be created empty or from a LitJson object whose fields are read by direct
 * casts.
 */
using System;
using SimpleSQL;
using LitJson;
using UnityEngine;

[Serializable]
public class Base_shop
{

    [PrimaryKey]

    public int id { get; set; }


    public int type { get; set; }


    public string award { get; set; }


    public int price { get; set; }


    public string payType { get; set; }


    public int hot { get; set; }


    public int isShow { get; set; }

    public Base_shop() { } 

    public Base_shop(JsonData data)
    {
        SetData(data);
    }

    /// <summary>
    /// Every key is required and must already hold the matching JSON type: the explicit LitJson
    /// casts do not convert, so a price sent as text throws instead of being parsed.
    /// </summary>
    private void SetData(JsonData data)
    {
        this.id = (int)data["id"];
        this.type = (int)data["type"];
        this.award = (string)data["award"];
        this.price = (int)data["price"];
        this.payType = (string)data["payType"];
        this.hot = (int)data["hot"];
        this.isShow = (int)data["isShow"];
    }
}
