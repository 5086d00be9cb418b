/// <summary>
/// The mission panel's tabs: the story missions and the daily ones.
/// </summary>
public enum pagingType
{
    Mission_paging,
    MissionDaily_paging
}
