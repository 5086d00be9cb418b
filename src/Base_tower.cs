/*
 * Tower row with id, integer name, price and pro; ID_SPAR, ID_REVIVE and ID_RIDE are fixed ids 1
 * to 3.
 */
using UnityEngine;
using System;
using LitJson;
using SimpleSQL;
[Serializable]
public class Base_tower
{
    //品质对应表ID
    public const int ID_SPAR = 1;
    public const int ID_REVIVE = 2;
    public const int ID_RIDE = 3;

	[PrimaryKey]

    public int id { get; set; }


    public int name { get; set; }


    public int price { get; set; }


    public int pro { get; set; }
}
