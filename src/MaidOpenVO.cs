/// <summary>
/// What the maid view opens on: its page, and whether it opens on a raid.
/// </summary>
public class MaidOpenVO
{
    public int page;
    public bool isKill;

    public MaidOpenVO(int page, bool isKill)
    {
        this.page = page;
        this.isKill = isKill;
    }
}
