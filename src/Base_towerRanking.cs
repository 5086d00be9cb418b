/*
 * Tower ranking row with minRank and maxRank bounds, a box value, and award and show text.
 */
using UnityEngine;
using System;
using LitJson;
using SimpleSQL;
[Serializable]
public class Base_towerRanking {

	[PrimaryKey]

    public int id { get; set; }


    public int minRank { get; set; }


    public int maxRank { get; set; }


    public int box { get; set; }


    public string award { get; set; }


    public string show { get; set; }
}
