using System.Collections.Generic;
using LitJson;

/// <summary>
/// Artifacts (user_artifact) and their wishes (user_artifact_wish). No file reads a column of the
/// wish log (user_artifact_wish_log) or the mission count (user_mission_addup), so their loads
/// keep nothing.
/// </summary>
public class Port_artifact : IPort
{
    public List<User_artifact> queueNotSort = new List<User_artifact>();
    public User_artifact_wish userWish;

    public void Load(JsonData json)
    {
        JsonRow.Merge(queueNotSort, json, d => d.aid);
    }

    public void LoadUserArtifactWish(JsonData json)
    {
        userWish = JsonRow.Fill(new User_artifact_wish(), json);
    }

    public void LoadUserArtifactWishLog(JsonData json)
    {
    }

    public void LoadAddup(JsonData json)
    {
    }

    public void Destroy()
    {
        queueNotSort.Clear();
        userWish = null;
    }
}
