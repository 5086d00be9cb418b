/// <summary>
/// The daily rank record (user_newRank): status holds a digit per award.
/// </summary>
public class User_newRank
{
    public string status { get; set; }
}
