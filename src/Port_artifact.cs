using System.Collections.Generic;
using LitJson;

/// <summary>
/// Artifacts (user_artifact), their wishes (user_artifact_wish) and the wish log
/// (user_artifact_wish_log). No file reads a column of the mission count (user_mission_addup), so
/// its load keeps nothing.
/// </summary>
public class Port_artifact : IPort
{
    public List<User_artifact> queueNotSort = new List<User_artifact>();
    public User_artifact_wish userWish;

    private List<User_artifact_wish_log> wishLog = new List<User_artifact_wish_log>();

    /// <summary>
    /// An artifact not activated yet (lv 0).
    /// </summary>
    public bool IsCheckArtifactActivity()
    {
        return queueNotSort.Exists(d => d.lv == 0);
    }

    /// <summary>
    /// The soul poured into an artifact (aid; any, for 0) reaches its soul level's need
    /// (base_artifact_soul), so the level can rise.
    /// </summary>
    public bool IsArtifactDiskRed(int aid = 0)
    {
        return queueNotSort.Exists(d =>
        {
            Base_artifact_soul row = BaseSoul(d.aid, d.slv);
            return (aid == 0 || d.aid == aid) && IsSoulActived(d.aid) && row != null && d.soul >= row.soul;
        });
    }

    /// <summary>
    /// The artifact's soul is awake: it is held and has a soul level.
    /// </summary>
    public bool IsSoulActived(int aid)
    {
        User_artifact ua = queueNotSort.Find(d => d.aid == aid);
        return ua != null && ua.slv > 0;
    }

    /// <summary>
    /// The artifact's soul level is the last its soul rows have.
    /// </summary>
    public bool IsChectSoulLvMax(int aid)
    {
        User_artifact ua = queueNotSort.Find(d => d.aid == aid);
        return ua != null && BaseSoul(aid, ua.slv + 1) == null;
    }

    /// <summary>
    /// The player's soul (user.soul) reaches num.
    /// </summary>
    public bool IsCheckSoulMax(int num)
    {
        return DataPort.user.data.soul >= num;
    }

    /// <summary>
    /// The player has soul, and an artifact with an awake soul below its last level to pour it in.
    /// </summary>
    public bool IsCheckSoulSave()
    {
        return DataPort.user.data.soul > 0 && queueNotSort.Exists(d => IsSoulActived(d.aid) && !IsChectSoulLvMax(d.aid));
    }

    /// <summary>
    /// The artifact is activated and a free wish is left.
    /// </summary>
    public bool IsCanWish(User_artifact ua)
    {
        return ua.lv > 0 && System.Array.Exists(userWish.free.ToArray(',', true, true), d => int.Parse(d) > 0);
    }

    /// <summary>
    /// The wish under way (status 0), or null.
    /// </summary>
    public User_artifact_wish_log GetUserArtifactWishOnWishing()
    {
        return wishLog.Find(d => d.status == 0);
    }

    /// <summary>
    /// The wish granted and waiting to be taken (status 1), or null.
    /// </summary>
    public User_artifact_wish_log GetUserArtifactWishOnWished()
    {
        return wishLog.Find(d => d.status == 1);
    }

    Base_artifact_soul BaseSoul(int aid, int lv)
    {
        return Singleton.Instance.DBH.SelectDB<Base_artifact_soul>("base_artifact_soul", string.Empty, string.Empty).Find(d => d.aid == aid && d.lv == lv);
    }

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
        JsonRow.Merge(wishLog, json, d => d.id);
    }

    public void LoadAddup(JsonData json)
    {
    }

    public void Destroy()
    {
        queueNotSort.Clear();
        userWish = null;
        wishLog.Clear();
    }
}
