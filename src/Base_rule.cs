/*
 * Table row holding a rule's id, title and info text.
 */
using SimpleSQL;
public class Base_rule
{

	[PrimaryKey]

    public int id { get; set; }


    public string title { get; set; }


    public string info { get; set; }
}
