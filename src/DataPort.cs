using System.Reflection;

/// <summary>
/// The player's data ports.
/// </summary>
public static class DataPort
{
    /// <summary>
    /// Static fields initialize in the order written, so any new port must sit above redMessage to
    /// exist before it is built.
    /// </summary>
    public static Port_ride ride = new Port_ride();
    public static Port_tip tip = new Port_tip();
    public static Port_getWay getWay = new Port_getWay();
    public static Port_gameConfig gameConfig = new Port_gameConfig();
    public static Port_fightProperty fightProperty = new Port_fightProperty();
    public static Port_titleRecevie titleRecevie = new Port_titleRecevie();
    /// <summary>
    /// BaseInit and firstCharge start null and are assigned elsewhere; Reset clears them by hand
    /// because they are not ports.
    /// </summary>
    public static Base_init BaseInit;
    public static PortFirstChargeAward firstCharge;
    /// <summary>
    /// Stays 0 until it is set, and Reset returns it to 0.
    /// </summary>
    public static int openServerTime;
    public static Port_OpenBtn OpenBtn = new Port_OpenBtn();
    public static Port_user user = new Port_user();
    public static Port_pet pet = new Port_pet();
    public static Port_equip equip = new Port_equip();
    public static Port_gem gem = new Port_gem();
    public static Port_title title = new Port_title();
    public static Port_dress dress = new Port_dress();
    public static Port_item item = new Port_item();
    public static Port_fetter fetter = new Port_fetter();
    public static Port_maid maid = new Port_maid();
    public static Port_monsterC monsterC = new Port_monsterC();
    public static Port_artifact artifact = new Port_artifact();
    public static Port_copy copy = new Port_copy();
    public static Port_copyAct copyAct = new Port_copyAct();
    public static Port_option option = new Port_option();
    public static Port_mail mail = new Port_mail();
    public static Port_mission mission = new Port_mission();
    public static Port_missionDaily missionDaily = new Port_missionDaily();
    public static Port_actionGet actionGet = new Port_actionGet();
    public static Port_note note = new Port_note();
    public static Port_raids raids = new Port_raids();
    public static Port_achieve achieve = new Port_achieve();
    public static Port_sign sign = new Port_sign();
    public static Port_activity activity = new Port_activity();
    public static Port_activitySnatch activitySnatch = new Port_activitySnatch();
    public static Port_activitySnatchLog activitySnatchLog = new Port_activitySnatchLog();
    public static Port_activityTreasure activityTreasure = new Port_activityTreasure();
    public static Port_activityTreasureLog activityTreasureLog = new Port_activityTreasureLog();
    public static Port_ads ads = new Port_ads();
    public static Port_planBetting planBetting = new Port_planBetting();
    public static Port_starBox starBox = new Port_starBox();
    public static Port_gift gift = new Port_gift();
    public static Port_notice notice = new Port_notice();
    public static Port_vip vip = new Port_vip();
    public static Port_chargeCard chargeCard = new Port_chargeCard();
    public static Port_goldPointting goldPointting = new Port_goldPointting();
    public static Port_box box = new Port_box();
    public static Port_farm farm = new Port_farm();
    public static Port_social social = new Port_social();
    public static Port_ladder ladder = new Port_ladder();
    public static Port_tower tower = new Port_tower();
    public static Port_puzzle puzzle = new Port_puzzle();
    public static Port_bugBack bugBack = new Port_bugBack();
    public static Port_guild guild = new Port_guild();
    public static Port_manito manito = new Port_manito();
    public static Port_noticeAct noticeAct = new Port_noticeAct();
    public static Port_rune rune = new Port_rune();
    public static Port_chest chest = new Port_chest();
    public static Port_guessGame guessGame = new Port_guessGame();
    public static Port_activityYY activityYY = new Port_activityYY();
    public static Port_charge charge = new Port_charge();
    public static Port_seven seven = new Port_seven();
    public static Port_newRank newRank = new Port_newRank();
    public static Port_chat chat = new Port_chat();
    public static Port_worldBoss worldBoss = new Port_worldBoss();
    public static Port_guildFight guildFight = new Port_guildFight();
    public static Port_guideStrengthen guideStrengthen = new Port_guideStrengthen();
    // Last: it hooks the ports above when it is made.
    public static Port_RedMessage redMessage = new Port_RedMessage();

    /// <summary>
    /// Empties every port and the login's settings, before a new login.
    /// </summary>
    public static void Reset()
    {
        // Reflection visits every public static field, so a new port is destroyed here without
        // being listed. Fields that are null or are not IPort are skipped. GetFields gives no
        // fixed order, so no Destroy may rely on another port's Destroy having run first.
        foreach (FieldInfo field in typeof(DataPort).GetFields())
        {
            IPort port = field.GetValue(null) as IPort;
            if (port != null)
            {
                // Each port is emptied in place; the field keeps the same object across logins.
                port.Destroy();
            }
        }
        // These values are not ports, so the loop above leaves them alone.
        BaseInit = null;
        firstCharge = null;
        openServerTime = 0;
        // A destroyed red-dot port keeps no tables, so the next login gets a new one.
        redMessage = new Port_RedMessage();
    }
}
