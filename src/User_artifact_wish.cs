/// <summary>
/// The artifact wishes (user_artifact_wish): free is a comma list of free counts.
/// </summary>
public class User_artifact_wish
{
    public string free { get; set; }
}
