using System.Collections.Generic;
using LitJson;

/// <summary>
/// Activities: the list the server sends (base_activity) and the action treasure-dig record
/// (user_activity_action). No file reads a column of the activities' records (user_activity), the
/// activity shop (base_activity_shop, user_activity_shop), plans (user_plan), the money bank
/// (user_activity_bank) or the new-activity days, so their loads keep nothing.
/// </summary>
public class Port_activity : IPort
{
    public int bankTime;
    public bool inSignActivity;
    public List<Base_activity> baseActivList = new List<Base_activity>();
    public User_activity_action userActivityAction;

    /// <summary>
    /// A stamina gift of the action record can be taken (a status of 1).
    /// </summary>
    public bool GetActionStatus()
    {
        return userActivityAction != null && System.Array.IndexOf(userActivityAction.status, "1") != -1;
    }

    public void LoadBaseList(JsonData json)
    {
        baseActivList = JsonRow.List<Base_activity>(json);
    }

    public void LoadUserActivityAction(JsonData json)
    {
        userActivityAction = JsonRow.Fill(new User_activity_action(), json);
    }

    public void Load(JsonData json)
    {
    }

    public void LoadShopBase(JsonData json)
    {
    }

    public void LoadActivityShop(JsonData json)
    {
    }

    public void LoadUserPlan(JsonData json)
    {
    }

    public void LoadUserBank(JsonData json)
    {
    }

    public void setNewActivDays(int days)
    {
    }

    public void Destroy()
    {
        bankTime = 0;
        inSignActivity = false;
        baseActivList.Clear();
        userActivityAction = null;
    }
}
