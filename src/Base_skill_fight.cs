/*
 * Fight skill row holding hurts text under an id key.
 */
using SimpleSQL;

public class Base_skill_fight {
    [PrimaryKey]
    public int id { get; set; }
    public string hurts { get; set; }
}
