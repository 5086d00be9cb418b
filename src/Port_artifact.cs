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
    private List<Base_artifact_upgrade> listBaseArtifactUpgrade;
    private List<Base_artifact_star_upgrade> listBaseArtifactStarUpgrade;

    /// <summary>
    /// Every base_artifact_upgrade row, read once.
    /// </summary>
    public List<Base_artifact_upgrade> ListBaseArtifactUpgrade
    {
        get
        {
            if (listBaseArtifactUpgrade == null)
            {
                listBaseArtifactUpgrade = Singleton.Instance.DBH.SelectDB<Base_artifact_upgrade>("base_artifact_upgrade", string.Empty, string.Empty);
            }
            return listBaseArtifactUpgrade;
        }
    }

    /// <summary>
    /// Every base_artifact_star_upgrade row, read once.
    /// </summary>
    public List<Base_artifact_star_upgrade> ListBaseArtifactStarUpgrade
    {
        get
        {
            if (listBaseArtifactStarUpgrade == null)
            {
                listBaseArtifactStarUpgrade = Singleton.Instance.DBH.SelectDB<Base_artifact_star_upgrade>("base_artifact_star_upgrade", string.Empty, string.Empty);
            }
            return listBaseArtifactStarUpgrade;
        }
    }

    /// <summary>
    /// The artifact held, by its base id, or null.
    /// </summary>
    public User_artifact GetUserArtifact(int aid)
    {
        return queueNotSort.Find(d => d.aid == aid);
    }

    /// <summary>
    /// How far the artifact is activated: its level (0 while not activated).
    /// </summary>
    public int GetActivityNum(int aid)
    {
        User_artifact ua = GetUserArtifact(aid);
        return ua == null ? 0 : ua.lv;
    }

    /// <summary>
    /// The soul level's row, or null past the last.
    /// </summary>
    public Base_artifact_soul SelectFirstBaseSoul(int aid, int lv)
    {
        return Singleton.Instance.DBH.SelectDB<Base_artifact_soul>("base_artifact_soul", string.Empty, string.Empty).Find(d => d.aid == aid && d.lv == lv);
    }

    /// <summary>
    /// The first soul level whose multiplier sp passes the one given: the next milestone, or null.
    /// </summary>
    public Base_artifact_soul SelectFirstBaseSoulSp(int aid, int sp)
    {
        return Singleton.Instance.DBH.dbManager.dbManager.QueryFirst<Base_artifact_soul>(
            "SELECT * FROM `base_artifact_soul` WHERE `aid` = ? AND `sp` > ? ORDER BY `lv`", aid, sp);
    }

    /// <summary>
    /// What the soul levels up to lv give: the role's (0) and the pets' (1), each level's bonus
    /// times its multiplier sp.
    /// </summary>
    public Property[] GetArtifactPropertySoul(int aid, int lv)
    {
        Property[] properties = new Property[] { new Property(), new Property() };
        List<Base_artifact_soul> rows = Singleton.Instance.DBH.dbManager.dbManager.Query<Base_artifact_soul>(
            "SELECT * FROM `base_artifact_soul` WHERE `aid` = ? AND `lv` <= ?", aid, lv);
        foreach (Base_artifact_soul row in rows)
        {
            Property role = new Property();
            role.InitValueFromJson(row.property_role, string.Empty);
            properties[0] += role * row.sp;
            Property pet = new Property();
            pet.InitValueFromJson(row.property_pet, string.Empty);
            properties[1] += pet * row.sp;
        }
        return properties;
    }

    /// <summary>
    /// How many of a cost's material the player has: gold, spar, or an item in the bag.
    /// </summary>
    public int GetCostHave(CommonCellData cost)
    {
        switch (cost.strType)
        {
            case "gold":
                return DataPort.user.data.gold;
            case "spar":
                return DataPort.user.data.spar;
            default:
                User_item item = DataPort.item.GetUserBag(cost.id);
                return item == null ? 0 : item.num;
        }
    }

    /// <summary>
    /// The player has every material of the cost ("type_id:count,...").
    /// </summary>
    public bool IsUpgradeItemEnough(string cost)
    {
        foreach (string one in cost.ToArray(',', true, true))
        {
            CommonCellData ccd = new CommonCellData(one);
            if (GetCostHave(ccd) < ccd.num)
            {
                return false;
            }
        }
        return true;
    }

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
            Base_artifact_soul row = SelectFirstBaseSoul(d.aid, d.slv);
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
    public bool IsSoulLvMax(int aid)
    {
        User_artifact ua = queueNotSort.Find(d => d.aid == aid);
        return ua != null && SelectFirstBaseSoul(aid, ua.slv + 1) == null;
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
        return DataPort.user.data.soul > 0 && queueNotSort.Exists(d => IsSoulActived(d.aid) && !IsSoulLvMax(d.aid));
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
        listBaseArtifactUpgrade = null;
        listBaseArtifactStarUpgrade = null;
    }
}
