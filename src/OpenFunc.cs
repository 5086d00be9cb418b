/// <summary>
/// Whether a function of the game is open to the player: by its base_openFunc row, the player's
/// level and vip level must reach the row's.
/// </summary>
public static class OpenFunc
{
    public static bool IsOpen(BtnFuncCellType type)
    {
        Base_openFunc row = Singleton.Instance.DBH.GetBaseData<Base_openFunc>((int)type);
        if (row == null)
        {
            return true;
        }
        User user = DataPort.user.GetUser();
        return user.lv >= row.lv && user.vip >= row.vipLv;
    }
}
