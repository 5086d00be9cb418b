/*
 * Sign-in row keyed by id with name, day number, type, prize text and property text.
 */
using UnityEngine;
using LitJson;
using SimpleSQL;

public class Base_sign {

	[PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public int day { get; set; }
    public int type { get; set; }
    public string prize { get; set; }
    public string property { get; set; }
}
