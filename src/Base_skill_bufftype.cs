/*
 * Buff type row keyed by id with a name, an isSteel flag and a state.
 */
using UnityEngine;
using System;
using LitJson;
using SimpleSQL;
[Serializable]
public class Base_skill_bufftype
{


	[PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public bool isSteel { get; set; }

    public int state { get; set; }
}
