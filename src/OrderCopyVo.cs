/// <summary>
/// Where the copy selection (CopySelect) opens: a stage (cid) or a chapter (id_chapter) of a part
/// (1: the story, 2: the elite copies).
/// </summary>
public class OrderCopyVo
{
    public int cid;
    public int id_chapter;
    public int partType;
}
