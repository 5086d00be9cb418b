/// <summary>
/// An artifact (user_artifact), by its base id aid.
/// </summary>
public class User_artifact
{
    public int aid { get; set; }
    public int lv { get; set; }
    public int slv { get; set; }
    public int soul { get; set; }

    public User_artifact Copy()
    {
        return (User_artifact)MemberwiseClone();
    }
}
