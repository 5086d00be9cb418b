/// <summary>
/// Stored preference keys with explicit values 0 to 15, so each key's number is fixed by its value,
/// not by its order.
/// </summary>
public enum GamePrefs
{
    KeepAccount = 0,
    KeepPassword = 1,
    GameAccount = 2,
    GamePassword = 3,
    NewPet = 4,
    Notes = 5,
    GameRunningSpeed = 6,
    WheelSkin = 7,
    NoticeShow = 8,
    NoticeShowNew = 9,
    NoticeTodayTime = 10,
    Goddess = 11,
    AutoTiped = 12,
    FightAuto = 13,
    AccountHistory = 14,
    RoleEff = 15
}
