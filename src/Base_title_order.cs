/*
 * Title order row holding id, genre and orderfunc integers.
 */
using SimpleSQL;

public class Base_title_order {
    /// <summary>
    /// 该表仅供服务器使用
    /// </summary>
    public int id { get; set;}
    public int genre { get; set;}
    public int orderfunc { get; set;}
}
