/// <summary>
/// Guild science scope: Guild as zero, Personal as one.
/// </summary>
public enum GuildScienceOpenType
{
    Guild = 0,
    Personal = 1
}
