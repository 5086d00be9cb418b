/*
 * Serializable rune row derived from styleCell, storing id, name, quality, level, type, property
 * text, picture path, box flag, compose text and reviveCost.
 */
using System;
using UnityEngine;
using SimpleSQL;

[Serializable]
public class Base_rune : styleCell
{

	[PrimaryKey]

    public int id { get; set; }


    public string name { get; set; }


    public int quality { get; set; }


    public int lv { get; set; }


    public int type { get; set; }


    public string property { get; set; }


    public string info { get; set; }


    public string urlPic { get; set; }


    public int isBox { get; set; }


    public string compose { get; set; }


    public float reviveCost { get; set; }
}
