/*
 * Plain science person row with id, name, type, sort, target, info and picture path; it carries no
 * primary key attribute.
 */
using UnityEngine;
using LitJson;
using SimpleSQL;


public class Base_science_person 
{
    public int id { get; set; }
    public string name { get; set; }
    public int type { get; set; }
    public int sort { get; set; }
    public string target { get; set; }
    public string info { get; set; }
    public string urlPic { get; set; }
}
