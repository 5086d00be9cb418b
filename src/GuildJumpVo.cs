/// <summary>
/// The guild view's page to go to on opening, with its data.
/// </summary>
public class GuildJumpVo
{
    public string jump;
    public object data;

    public GuildJumpVo(string jump, object data = null)
    {
        this.jump = jump;
        this.data = data;
    }
}
