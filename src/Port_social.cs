using System.Collections.Generic;
using LitJson;

/// <summary>
/// Friends and flowers: the player's flower record (user_social).
/// </summary>
public class Port_social : IPort
{
    public User_social uSocial;
    public List<User_friend> Friends = new List<User_friend>();
    public List<User_friend> BlackFriends = new List<User_friend>();

    /// <summary>
    /// The social notices not read yet.
    /// </summary>
    public int GetSocialNoticeNum()
    {
        return uSocial == null ? 0 : uSocial.notice;
    }

    public void LoadUserSocial(JsonData json)
    {
        uSocial = JsonRow.Fill(new User_social(), json);
    }

    /// <summary>
    /// Tells that someone sent 999 flowers (the push's "msg"), in the goto tip with its flowers.
    /// </summary>
    public void CreateFlower999Tip(JsonData push)
    {
        TipGotoData vo = new TipGotoData();
        vo.info = push.Contains("msg") ? push["msg"].ToString() : string.Empty;
        vo.isShowBtn = false;
        vo.tipGotoType = TipGotoType.Flower999;
        UIViewSwitcher.LoadToState(null, typeof(TipGoto).Name, ViewState.Show, vo);
    }

    public void Destroy()
    {
        uSocial = null;
    }
}
