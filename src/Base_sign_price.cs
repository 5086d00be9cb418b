/*
 * Row pairing an id and num with a spar amount.
 */
using UnityEngine;
using LitJson;
using SimpleSQL;

public class Base_sign_price {

	[PrimaryKey]
    public int id { get; set; }
    public int num { get; set; }
    public int spar { get; set; }
}
