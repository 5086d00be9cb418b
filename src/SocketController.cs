/*
 * Wraps the SocketServer connection for the game. The connect methods register one-shot handlers
 * for the local not-connected and timeout signals, initialise the server, give it the singleton as
 * its IAPIFlow and open the socket. api adds session fields and any queued table names to each
 * request, can show a shared loading overlay, and sends the request. before() then writes each
 * keyed block of a reply into the DataPort stores and hides the overlay. All callers share the
 * static state: the overlay object, the stopAll gate, the queued table list and the cached load
 * tips.
 */
using UnityEngine;
using Server;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Only one instance exists: getInstance creates it lazily and the connect methods pass it to
/// SocketServer as the flow object. Its two public fields let before() set aside a single reply;
/// all other state is static.
/// </summary>
public class SocketController : IAPIFlow
{
    /// <summary>
    /// One overlay object shared by showLoading, hideLoading and loadingStatus. CreateLoader builds
    /// it on first use and marks it to survive scene loads.
    /// </summary>
    private static GameObject loader;
    private Canvas canvas;
    private static SocketController instance;
    /// <summary>
    /// While true, the next reply without a newuser key is stored in updateData and returned before
    /// any store is loaded. before() clears the flag at that point, so only one reply is set aside
    /// per setting. A syserr reply also clears it.
    /// </summary>
    public bool isUpdateBlock;
    /// <summary>
    /// Holds the set-aside reply as raw JSON for the caller to read. The next set-aside reply
    /// overwrites it.
    /// </summary>
    public JsonData updateData;
    /// <summary>
    /// Private, so the only instance comes from getInstance.
    /// </summary>
    private SocketController()
    {

    }
    /// <summary>
    /// Reopens the gate that api, api2, connectWorld and connectGame check, then resets the server
    /// object. connect does not check the gate.
    /// </summary>
    public static void Reset()
    {
        UnityEngine.Debug.Log("Reset...");
        stopAll = false;
        SocketServer.Reset();
    }
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static SocketController getInstance()
    {
        if (instance == null)
        {
            instance = new SocketController();
        }
        return instance;
    }
    /// <summary>
    /// Starts loading the cover scene asynchronously. It does not close the socket or change
    /// stopAll.
    /// </summary>
    public static void QuitGame()
    {
        Application.LoadLevelAsync(DataConfig.coverName);
    }
    /// <summary>
    /// Applies one server reply to the local game state. The return value tells the caller whether
    /// to continue with the reply. Any reply hides the loading overlay that api shows. Keys are
    /// optional: each block runs only when its key is present, so an empty object changes nothing
    /// beyond the keyword cleanup at the end.
    /// </summary>
    public bool before(JsonData data)
    {
        // The overlay is hidden before any error check, so the early returns below still take it
        // down.
        hideLoading();
        if (data.Contains("serverTime"))
            Singleton.Instance.curServerTime = (int)data["serverTime"];
        if (data.Contains("dayZero"))
            Singleton.Instance.dayZero = int.Parse(data["dayZero"].ToString());
        if (data.Contains("bankfirsttime"))//智存开始时间，第二天开放
            DataPort.redMessage.bankTime = int.Parse(data["bankfirsttime"].ToString()) + 86400;
        // The error keys are checked in the order err, err1, syserr. The first one present ends
        // the method with false, so none of the stores below are touched. The three time values
        // read above are still applied.
        if (data.Contains("err"))
        {
            DataPort.tip.ViewDialogTop(data["err"].ToString());
            return false;
        }

        // err1 is shown through ViewSys with false, while err uses a top dialog. Neither of the
        // two closes the connection.
        if (data.Contains("err1"))
        {
            DataPort.tip.ViewSys(data["err1"].ToString(), false);
            return false;
        }
        // A system error marks the cover as not started, drops any pending set-aside, shows the
        // message with Options.logOut passed along, and closes the socket.
        if (data.Contains("syserr"))
        {
            Cover.isStart = false;
            getInstance().isUpdateBlock = false;
            DataPort.tip.ViewSysErr(data["syserr"].ToString(), Options.logOut);
            Close();
            return false;
        }

        // A reply that carries newuser is never set aside. It falls through to the normal loads
        // and leaves the flag set, so a later reply is set aside instead.
        if (isUpdateBlock && !data.Contains("newuser"))
        {
            isUpdateBlock = false;
            updateData = data;
            return true;
        }

        // baseInit is read only while BaseInit is still null. Later replies that carry it again
        // are ignored.
        if (DataPort.BaseInit == null && data.Contains("baseInit"))
        {
            DataPort.BaseInit = new Base_init(data["baseInit"]);
        }

        if (data.Contains("base_openbtn"))
        {
            DataPort.OpenBtn.Load(data["base_openbtn"]);
        }

        if (data.Contains("user"))
        {
            DataPort.user.Load(data["user"]);
            // The red dots start with the player's state, once the game's tables are open: a new
            // player's state comes before them, and his red dots wait for his next login.
            if (Singleton.Instance.DBH != null)
            {
                DataPort.redMessage.init();
            }
        }
        // Equipment can arrive under either updateEquips or user_equip. Both load the same store
        // and queue the equip keyword.
        if (data.Contains("updateEquips"))
        {
            DataPort.equip.Load(data["updateEquips"]);
            // Keywords queued on DataPort.pet here and in the blocks below are used together at
            // the UpdateKeyWord check, once per reply.
            DataPort.pet.AddKeyWord("equip");
        }
        if (data.Contains("updateUser"))
        {
            DataPort.user.Load(data["updateUser"]);
        }
        // The whole teachID value is passed to the user store's Load, the same as updateUser and
        // user.
        if (data.Contains("teachID"))//更新
        {
            DataPort.user.Load(data["teachID"]);
        }

        //个人信息
        if (data.Contains("user_gem"))
        {
            DataPort.gem.Load(data["user_gem"]);
            // Gem changes refresh the hero red dot at once. The hero dot is refreshed again below
            // if any keyword was queued in this reply.
            DataPort.redMessage.UpdateMessageByName("hero", null);
        }
        if (data.Contains("user_equip"))
        {
            DataPort.equip.Load(data["user_equip"]);
            DataPort.pet.AddKeyWord("equip");
        }
        if (data.Contains("user_title"))
        {
            DataPort.title.Load(data["user_title"]);
            DataPort.pet.AddKeyWord("title");
        }
        if (data.Contains("user_dress"))
        {
            DataPort.dress.Load(data["user_dress"]);
            DataPort.pet.AddKeyWord("dress");
        }
        if (data.Contains("user_ride"))
        {
            DataPort.ride.Load(data["user_ride"]);
            DataPort.pet.AddKeyWord("ride");
        }
        if (data.Contains("user_item"))
        {
            DataPort.item.Load(data["user_item"]);
            // Red-dot names are refreshed from the deepest path up to the root: role/bag/material
            // and role/bag/card, then role/bag, then role.
            DataPort.redMessage.UpdateMessageByName("role/bag/material", null);
            DataPort.redMessage.UpdateMessageByName("role/bag/card", null);
            DataPort.redMessage.UpdateMessageByName("role/bag", null);
            DataPort.redMessage.UpdateMessageByName("role", null);
        }
        if (data.Contains("user_fetters"))
        {
            DataPort.fetter.Load(data["user_fetters"]);
            DataPort.pet.AddKeyWord("fetters");
        }
        // Travel deletions are applied before the user_maid and user_maid_travel loads that come
        // in the same reply.
        if (data.Contains("user_maid_travelDel"))
        {
            DataPort.maid.deleteTravel(data["user_maid_travelDel"]);
        }
        if (data.Contains("omaid"))
        {
            DataPort.maid.AddUserDataFriend(data["omaid"]);
        }
        if (data.Contains("user_maid"))
        {
            DataPort.maid.Load(data["user_maid"]);
            // After the maid store is reloaded, every maid-related red dot is refreshed, down to
            // the menu and role entries.
            DataPort.redMessage.UpdateMessageByName("maid/forGift", null);
            DataPort.redMessage.UpdateMessageByName("maid/freeHighGift", null);
            DataPort.redMessage.UpdateMessageByName("maid/freeSuperGift", null);
            DataPort.redMessage.UpdateMessageByName("maid/new", null);
            DataPort.redMessage.UpdateMessageByName("menu/maid", null);
            DataPort.redMessage.UpdateMessageByName("role/maid", null);
        }
        if (data.Contains("user_maid_travel"))
        {
            DataPort.maid.LoadTravel(data["user_maid_travel"]);
        }
        if (data.Contains("user_maid_snatch_log"))
        {
            DataPort.maid.LoadLog(data["user_maid_snatch_log"]);
        }
        if (data.Contains("user_monster"))
        {//boss
            DataPort.monsterC.LoadMonster(data["user_monster"]);
        }
        if (data.Contains("user_monster_info"))
        {//boss加成
            DataPort.monsterC.LoadUserInfo(data["user_monster_info"]);
        }
        if (data.Contains("user_monster_copy"))
        {//boss副本信息
            DataPort.monsterC.LoadUserCopy(data["user_monster_copy"]);
            DataPort.pet.AddKeyWord("monster");
        }
        if (data.Contains("user_pet"))
        {
            DataPort.pet.Load(data["user_pet"]);
        }
        if (data.Contains("user_artifact_wish"))
        {//英灵祈愿
            DataPort.artifact.LoadUserArtifactWish(data["user_artifact_wish"]);
        }
        if (data.Contains("user_artifact_wish_log"))
        {//英灵祈愿
            DataPort.artifact.LoadUserArtifactWishLog(data["user_artifact_wish_log"]);
        }
        if (data.Contains("user_artifact"))
        {//英灵祈愿
            DataPort.artifact.Load(data["user_artifact"]);
            DataPort.pet.AddKeyWord("artifact");
        }
        // This runs after every block that can queue a keyword. A reply that touches equip, title
        // and ride therefore refreshes the role pet once, with all three keywords, instead of
        // three times.
        if (DataPort.pet.UpdateKeyWord.Count > 0)
        {
            DataPort.pet.UpdateRolePet(DataPort.pet.UpdateKeyWord);
            DataPort.redMessage.UpdateMessageByName("hero", null);
        }

        //副本
        if (data.Contains("user_copy"))
        {
            DataPort.copy.Load(data["user_copy"]);
        }
        if (data.Contains("user_copyActivity"))
        {
            DataPort.copyAct.Load(data["user_copyActivity"]);
        }
        if (data.Contains("user_copyActNum"))
        {
            DataPort.copyAct.LoadNum(data["user_copyActNum"]);
        }
        //设置
        if (data.Contains("user_options"))
        {
            DataPort.option.Load(data["user_options"]);
        }

        //邮件
        if (data.Contains("mailInfo"))
        {
            // Mail goes through GetMails_cb rather than Load. The menu/mail and menu red dots are
            // refreshed afterward.
            DataPort.mail.GetMails_cb(data["mailInfo"]);
            DataPort.redMessage.UpdateMessageByName("menu/mail", null);
            DataPort.redMessage.UpdateMessageByName("menu", null);
        }
        if (data.Contains("user_mission"))
        {
            DataPort.mission.Load(data["user_mission"]);
            DataPort.redMessage.UpdateMessageByName("mission/normal", null);
            DataPort.redMessage.UpdateMessageByName("mission", null);
        }
        // updateMission loads into the same store as user_mission and refreshes the same two red
        // dots. updateMissionDaily does the same for the daily store.
        if (data.Contains("updateMission"))
        {
            DataPort.mission.Load(data["updateMission"]);
            DataPort.redMessage.UpdateMessageByName("mission/normal", null);
            DataPort.redMessage.UpdateMessageByName("mission", null);
        }
        if (data.Contains("user_mission_daily"))
        {
            DataPort.missionDaily.Load(data["user_mission_daily"]);
            DataPort.redMessage.UpdateMessageByName("mission/today", null);
            DataPort.redMessage.UpdateMessageByName("mission", null);
        }
        if (data.Contains("user_action_get"))
        {
            DataPort.actionGet.LoadActionGet(data["user_action_get"]);
            DataPort.redMessage.UpdateMessageByName("actionGet", null);
        }
        if (data.Contains("updateMissionDaily"))
        {
            DataPort.missionDaily.Load(data["updateMissionDaily"]);
            DataPort.redMessage.UpdateMessageByName("mission/today", null);
            DataPort.redMessage.UpdateMessageByName("mission", null);
        }

        // The daily box data loads without any red-dot refresh, unlike the other daily-mission
        // keys.
        if (data.Contains("user_mission_box"))
        {
            DataPort.missionDaily.LoadBox(data["user_mission_box"]);
        }

        //兑换码
        if (data.Contains("activeCodeInfo"))
        {
            DataPort.note.AddNote(data["activeCodeInfo"]);
        }
        //扫荡
        if (data.Contains("user_raids"))
        {
            DataPort.raids.Load(data["user_raids"]);
        }
        //任务
        if (data.Contains("delectMissions"))
        {
            // This is a direct cast, so delectMissions must be a JSON int. The removal can affect
            // both the daily and the normal lists, so both red dots are refreshed along with their
            // parent.
            DataPort.mission.RemoveUserMission((int)data["delectMissions"]);
            DataPort.redMessage.UpdateMessageByName("mission/today", null);
            DataPort.redMessage.UpdateMessageByName("mission/normal", null);
            DataPort.redMessage.UpdateMessageByName("mission", null);
        }
        //活动
        if (data.Contains("user_achieve"))
        {
            DataPort.achieve.Load(data["user_achieve"]);
            DataPort.redMessage.UpdateMessageByName("activity/new/limitTimeActivity", null);
            DataPort.redMessage.UpdateMessageByName("activity/new", null);
            DataPort.redMessage.UpdateMessageByName("activity", null);
        }
        if (data.Contains("user_sign"))
        {
            DataPort.sign.Load(data["user_sign"]);
            DataPort.redMessage.UpdateMessageByName("activity/plan/daySign", null);
            DataPort.redMessage.UpdateMessageByName("activity/new/serverSign", null);
            DataPort.redMessage.UpdateMessageByName("activity/new", null);
            DataPort.redMessage.UpdateMessageByName("activity", null);
        }
        //智存时间
        if (data.Contains("banktime"))
        {
            // This value is stored exactly as received. The bankfirsttime read at the top goes to
            // the red-dot store with a day added instead.
            DataPort.activity.bankTime = int.Parse(data["banktime"].ToString());
        }
        if (data.Contains("user_activity"))
        {
            DataPort.activity.Load(data["user_activity"]);
            DataPort.redMessage.UpdateMessageByName("activity/new/limitTimeActivity", null);
            DataPort.redMessage.UpdateMessageByName("activity/new", null);
            DataPort.redMessage.UpdateMessageByName("activity", null);
        }
        #region user相关信息
        if (data.Contains("user_activity_snatch"))
        {
            DataPort.activitySnatch.Load(data["user_activity_snatch"]);
        }
        if (data.Contains("user_activity_snatch_log"))
        {
            DataPort.activitySnatchLog.Load(data["user_activity_snatch_log"]);
        }
        if (data.Contains("my_activity_snatch_log"))
        {
            DataPort.activitySnatchLog.LoadMy(data["my_activity_snatch_log"]);
        }
        if (data.Contains("user_activity_treasure"))
        {
            DataPort.activityTreasure.Load(data["user_activity_treasure"]);
        }
        if (data.Contains("user_activity_treasure_log"))
        {
            DataPort.activityTreasureLog.Load(data["user_activity_treasure_log"]);
        }
        // activity_treasure_log and user_activity_treasure_log feed the same Load. When both are
        // present, this one is applied second.
        if (data.Contains("activity_treasure_log"))
        {
            DataPort.activityTreasureLog.Load(data["activity_treasure_log"]);
        }
        if (data.Contains("base_activity_shop"))
        {
            DataPort.activity.LoadShopBase(data["base_activity_shop"]);
        }
        if (data.Contains("user_activity_shop"))
        {
            DataPort.activity.LoadActivityShop(data["user_activity_shop"]);
        }
        if (data.Contains("user_plan"))
        {
            DataPort.activity.LoadUserPlan(data["user_plan"]);
        }
        if (data.Contains("user_ads"))
        {
            DataPort.ads.Load(data["user_ads"]);
        }
        if (data.Contains("user_activity_bank"))
        {//智能存钱罐
            DataPort.activity.LoadUserBank(data["user_activity_bank"]);
            DataPort.redMessage.UpdateMessageByName("activity/new/luckMoney", null);
            DataPort.redMessage.UpdateMessageByName("activity/new", null);
            DataPort.redMessage.UpdateMessageByName("activity", null);
        }
        if (data.Contains("user_activity_action"))
        {//体力挖宝
            DataPort.activity.LoadUserActivityAction(data["user_activity_action"]);
            DataPort.redMessage.UpdateMessageByName("activity/new/powerGift", null);
            DataPort.redMessage.UpdateMessageByName("activity/new", null);
            DataPort.redMessage.UpdateMessageByName("activity", null);
        }
        if (data.Contains("newActivityDays"))
        {
            // int.Parse on the value's text, so numeric text and plain numbers both work. A
            // non-numeric value throws.
            DataPort.activity.setNewActivDays(int.Parse(data["newActivityDays"].ToString()));
        }
        if (data.Contains("base_activity"))
        {
            DataPort.activity.LoadBaseList(data["base_activity"]);
        }

        if (data.Contains("user_plan_betting"))
        {
            DataPort.planBetting.Load(data["user_plan_betting"]);
        }
        if (data.Contains("user_star_box"))
        {
            DataPort.starBox.Load(data["user_star_box"]);
        }
        #endregion
        //个人礼包
        if (data.Contains("user_gift"))
        {
            DataPort.gift.Load(data["user_gift"]);
        }

        //系统公告
        if (data.Contains("notice"))
        {
            DataPort.notice.Load(data["notice"]);
        }
        //VIP书信
        if (data.Contains("user_vip"))
        {
            DataPort.vip.Load(data["user_vip"]);
            DataPort.redMessage.UpdateMessageByName("vip", null);
        }
        //月卡
        if (data.Contains("user_charge_card"))
        {
            DataPort.chargeCard.Load(data["user_charge_card"]);
        }
        if (data.Contains("user_gold_pointing"))
        {//金币召唤
            DataPort.goldPointting.Load(data["user_gold_pointing"]);
        }
        if (data.Contains("user_box"))
        {//礼包
            DataPort.box.Load(data["user_box"]);
        }
        if (data.Contains("user_box_pump"))
        {//宝箱机
            DataPort.box.LoadTW(data["user_box_pump"]);
        }
        if (data.Contains("user_box_show"))
        {//宝箱机展示
            DataPort.box.LoadBoxShowTW(data["user_box_show"]);
        }
        if (data.Contains("user_box_points"))
        {//宝箱机积分数据
            DataPort.box.LoadPointsTW(data["user_box_points"]);
        }
        if (data.Contains("user_box_points_shop"))
        {//宝箱机积分兑换数据
            DataPort.box.LoadPointsShopTW(data["user_box_points_shop"]);
        }

        #region 获取途径
        if (data.Contains("getWays"))
        {  //获取途径
            // Unlike every other block, this passes the whole reply object, not data["getWays"].
            DataPort.getWay.Load(data);
        }
        #endregion


        #region 农场数据
        if (data.Contains("user_farm"))
        {//获取用户农场
            DataPort.farm.Load(data["user_farm"]);
            DataPort.redMessage.UpdateMessageByName("farm", null);
        }
        if (data.Contains("friend_farm"))
        {//获取好友农场数据
            DataPort.farm.LoadFriendFarm(data["friend_farm"]);
        }
        if (data.Contains("user_wish"))
        {//获取用户可以帮助数据
            DataPort.farm.LoadWish(data["user_wish"]);
        }
        // The bare key friend is loaded only into the farm store.
        if (data.Contains("friend"))
        {//获取好友可以帮助数据
            DataPort.farm.LoadFriend(data["friend"]);
        }
        if (data.Contains("openServerTime"))
        {
            DataPort.openServerTime = int.Parse(data["openServerTime"].ToString());
        }
        if (data.Contains("user_social_visit"))
        {//访客记录
            DataPort.farm.LoadSocialVisit(data["user_social_visit"]);
        }
        #endregion
        #region 社交
        if (data.Contains("user_social"))
        {//社交信息
            DataPort.social.LoadUserSocial(data["user_social"]);
        }
        #endregion
        if (data.Contains("user_ladder"))
        {//天梯榜
            DataPort.ladder.Load(data["user_ladder"]);
        }
        // Built once from the JSON text of firstCharge. Later replies do not replace it.
        if (DataPort.firstCharge == null && data.Contains("firstCharge"))
        {//首充
            DataPort.firstCharge = new PortFirstChargeAward(data["firstCharge"].ToString());
        }


        // user_note replaces notes through Load. activeCodeInfo above, and in Chat pushes, adds
        // single notes through AddNote.
        if (data.Contains("user_note"))       //通知
            DataPort.note.Load(data["user_note"]);


        //爬塔
        if (data.Contains("user_copyActivity_tower"))
            DataPort.tower.Load(data["user_copyActivity_tower"]);
        if (data.Contains("user_tower"))
            DataPort.tower.LoadTower(data["user_tower"]);

        //公会谜题
        if (data.Contains("user_puzzle"))
            DataPort.puzzle.Load(data["user_puzzle"]);
        //回购
        if (data.Contains("user_buyback"))
            DataPort.bugBack.Load(data["user_buyback"]);
        //公会
        if (data.Contains("user_guild"))
            DataPort.guild.LoadUserGuild(data["user_guild"]);
        if (data.Contains("user_guild_member"))
            DataPort.guild.LoadUserMember(data["user_guild_member"]);
        if (data.Contains("guildlist"))
            DataPort.guild.LoadGuildList(data["guildlist"]);
        if (data.Contains("user_guild_apply"))       //用户公会申请列表
            DataPort.guild.LoadUserApply(data["user_guild_apply"]);
        if (data.Contains("user_guild_log"))       //公会日志
            DataPort.guild.LoadUserGuildLog(data["user_guild_log"]);
        //免战牌
        if (data.Contains("user_guild_manito"))
            DataPort.manito.LoadManitoUser(data["user_guild_manito"]);
        if (data.Contains("manitoList"))
            DataPort.manito.LoadManitoList(data["manitoList"]);
        //公会活动
        if (data.Contains("user_noticeAct"))
            DataPort.noticeAct.LoadNoticeActUser(data["user_noticeAct"]);
        if (data.Contains("NoticeActList"))
            DataPort.noticeAct.LoadNoticeActList(data["NoticeActList"]);
        // Rune changes refresh the hero red dot directly, apart from the keyword path above.
        if (data.Contains("user_rune"))       //用户符文
        {
            DataPort.rune.Load(data["user_rune"]);
            DataPort.redMessage.UpdateMessageByName("hero", null);
        }
        if (data.Contains("user_chest"))      
        {
            DataPort.chest.LoadUserChest(data["user_chest"]);
        }
        if (data.Contains("uboss"))       //公会BOSS战报
            DataPort.guild.LoadUserGuildBoss(data["uboss"]);
        if (data.Contains("guildbosslist"))       //公会BOSS用户伤害列表
            DataPort.guild.LoadUserGuildBossList(data["guildbosslist"]);

        if (data.Contains("user_craps"))
            DataPort.guessGame.Load(data["user_craps"]);
        if (data.Contains("user_mission_addup"))
            DataPort.artifact.LoadAddup(data["user_mission_addup"]);

        // The snatch, snatch-log and shop keys below load sub-stores of activityYY, separate from
        // the activity stores loaded under similar keys earlier.
        if (data.Contains("user_snatch"))       //抢夺活动
            DataPort.activityYY.planSnatch.LoadUserSnatch(data["user_snatch"]);
        if (data.Contains("user_plan_snatch"))       //抢夺活动
            DataPort.activityYY.planSnatch.Load(data["user_plan_snatch"]);
        if (data.Contains("user_plan_snatch_log"))       //我的幸运记录
            DataPort.activityYY.planSnatchLog.Load(data["user_plan_snatch_log"]);
        if (data.Contains("my_plan_snatch_log"))       //大家的幸运记录
            DataPort.activityYY.planSnatchLog.LoadMy(data["my_plan_snatch_log"]);
        if (data.Contains("base_plan_shop"))
            DataPort.activityYY.planShop.LoadShopBase(data["base_plan_shop"]);
        if (data.Contains("user_plan_shop"))
            DataPort.activityYY.planShop.LoadActivityShop(data["user_plan_shop"]);
        // Only the key's presence matters: any value sets the flag to true. Nothing in this method
        // sets it back to false.
        if (data.Contains("inSignActivity"))
            DataPort.activity.inSignActivity = true;
        if (data.Contains("base_charge"))        //入口限制配置信息
            DataPort.charge.Load(data["base_charge"]);




        //七日活动
        if (data.Contains("base_seven"))
            DataPort.seven.LoadBaseSeven(data["base_seven"]);
        if (data.Contains("user_seven"))
            DataPort.seven.Load(data["user_seven"]);
        if (data.Contains("user_seven_games_shop"))
            DataPort.seven.LoadShop(data["user_seven_games_shop"]);
        // Both seven-day times are parsed from the value's text. A string or a number works, but a
        // value outside the int range throws.
        if (data.Contains("sevenActEndTime"))
            DataPort.seven.sevenActEndTime = int.Parse(data["sevenActEndTime"].ToString());
        if (data.Contains("sevenActAwardTime"))
            DataPort.seven.sevenActAwardTime = int.Parse(data["sevenActAwardTime"].ToString());
        //每日排行
        if (data.Contains("user_newRank"))
            DataPort.newRank.Load(data["user_newRank"]);
        //组合活动
        if (data.Contains("user_plan_treasure"))
            DataPort.activityYY.planTreasure.Load(data["user_plan_treasure"]);
        // The treasure log loads separately from the user_plan_treasure state, and either key can
        // appear without the other.
        if (data.Contains("user_plan_treasure_log"))
            DataPort.activityYY.planTreasureLog.Load(data["user_plan_treasure_log"]);
        
        //开彩蛋
        if (data.Contains("EggFreshTime"))        //活动时间
            DataPort.activityYY.gameEgg.LoadRefreshTime(data["EggFreshTime"]);
        if (data.Contains("base_plan_egg"))        //活动基础数据
            DataPort.activityYY.gameEgg.LoadBaseData(data["base_plan_egg"]);
        if (data.Contains("user_plan_egg_item"))        //活动用记数据
            DataPort.activityYY.gameEgg.LoadUserEggItem(data["user_plan_egg_item"]);
        if (data.Contains("user_plan_egg"))
            DataPort.activityYY.gameEgg.LoadUserData(data["user_plan_egg"]);
        //公会聊天记录
        if (data.Contains("user_chat_guild"))
            DataPort.chat.LoadGuildChatData(data["user_chat_guild"]);
        //世界BOSS战报
        if (data.Contains("user_worldboss"))
            DataPort.worldBoss.LoadLog(data["user_worldboss"]);
        //世界BOSS伤害总览
        if (data.Contains("user_worldboss_ranking"))
            DataPort.worldBoss.LoadUser(data["user_worldboss_ranking"]);
        //世界BOSS挑战排行列表
        if (data.Contains("user_worldboss_ranking_list"))
            DataPort.worldBoss.Load(data["user_worldboss_ranking_list"]);
        //世界BOSS邀请回战报
        if (data.Contains("user_worldboss_invite"))
            DataPort.worldBoss.LoadInviteLog(data["user_worldboss_invite"]);
        //世界BOSS今日第几个BOSS
        if (data.Contains("user_worldboss_boss"))
            DataPort.worldBoss.LoadBossToday(int.Parse(data["user_worldboss_boss"].ToString()));
        // Clears the queued keywords at the end of every reply that reaches this point, including
        // replies that queued none. Error returns and set-aside replies leave before this line.
        DataPort.pet.KeyWordClear();
        return true;
    }


    /// <summary>
    /// Closes the connection; before() calls it on a system error.
    /// </summary>
    public static void Close()
    {
        SocketServer.Close();
    }
    //出错
    public void onAPIErr()
    {
    }

    /// <summary>
    /// Accepts every reply without further work after before().
    /// </summary>
    public bool after(JsonData data)
    {
        return true;
    }
    /// <summary>
    /// Chooses the LoaderHant prefab only for LanguageType.TW. Every other language, SIMP included,
    /// uses the Loader prefab.
    /// </summary>
    private static void CreateLoader()
    {
        if (LanguageConfig.ID == LanguageType.SIMP)
            loader = Resources.Load<GameObject>("Load/Loader");
        else if (LanguageConfig.ID == LanguageType.TW)
            loader = Resources.Load<GameObject>("Load/LoaderHant");
        else
            loader = Resources.Load<GameObject>("Load/Loader");
        // At this point loader holds the prefab asset. It is then reassigned to the live copy, so
        // from here on the field refers to the scene object.
        loader = UnityEngine.Object.Instantiate(loader);
        loader.GetComponent<Loader>().setAfterTimeShow();
        // Marked to survive scene loads, so one overlay serves every scene, including after
        // QuitGame's scene change.
        UnityEngine.Object.DontDestroyOnLoad(loader);
    }
    /// <summary>
    /// 连接
    /// </summary>
    /// <param name="onConnect"></param>
    public static void connect(Action<JsonData> onConnect)
    {
        // The one-shot handlers are registered on every call. Both route to
        // SocketServer.ReConnect(false).
        SocketServer.AddHandleOnce("local_notconnect", SendNoConnect);
        SocketServer.AddHandleOnce("local_timeout", SendTimeout);
        // The same steps as connectWorld, except that it does not check stopAll and it writes a
        // log line.
        UnityEngine.Debug.Log("SocketServer.connect ");
        SocketServer.Init();
        SocketServer.setAPIFlow(getInstance());
        SocketServer.Connect(GameVO.WorldIP, GameVO.WorldPort, onConnect);
    }

    public static void ensureHost(string ip, int port)
    {
        SocketServer.ensureHost(ip, port);
    }
    /// <summary>
    /// Once set, this blocks every connect and API call. Reset() is the only method that
    /// clears it.
    /// </summary>
    static bool stopAll = false;
    static Queue sigQ = new Queue(20);
    /// <summary>
    /// 连接
    /// </summary>
    /// <param name="onConnect"></param>
    public static void connectWorld(Action<JsonData> onConnect)
    {
        // When stopped, the method returns silently and onConnect is never invoked.
        if (stopAll)
            return;
        SocketServer.AddHandleOnce("local_notconnect", SendNoConnect);
        SocketServer.AddHandleOnce("local_timeout", SendTimeout);
        SocketServer.Init();
        SocketServer.setAPIFlow(getInstance());
        SocketServer.Connect(GameVO.WorldIP, GameVO.WorldPort, onConnect);
    }
    public static void RemoveHandle(string sig, Action<JsonData> cb)
    {
        SocketServer.RemoveHandle(sig, cb);
    }
    /// <summary>
    /// 连接
    /// </summary>
    /// <param name="onConnect"></param>
    public static void connectGame(Action<JsonData> onConnect)
    {
        // The game connection uses GameVO.IP and GameVO.Port, not the world address. It also
        // registers SendBoUser for server-pushed sig_boUser messages.
        if (stopAll)
            return;
        SocketServer.AddHandleOnce("sig_boUser", SendBoUser);
        SocketServer.AddHandleOnce("local_notconnect", SendNoConnect);
        SocketServer.AddHandleOnce("local_timeout", SendTimeout);
        SocketServer.Init();
        SocketServer.setAPIFlow(getInstance());
        SocketServer.Connect(GameVO.IP, GameVO.Port, onConnect);
    }
    /// <summary>
    /// Hides the overlay outright with SetActive(false), whereas hideLoading goes through the
    /// Loader component.
    /// </summary>
    private static void OnConnect(JsonData jsondata)
    {
        if (loader != null) loader.SetActive(false);
    }

    /// <summary>
    /// The first call creates the overlay, which calls setAfterTimeShow during creation. Later
    /// calls reactivate it and call setAfterTimeShow again.
    /// </summary>
    public static void showLoading()
    {
        if (loader == null)
        {
            CreateLoader();
        }
        else
        {
            // Any exception from reactivating is swallowed. The request then goes out with no
            // visible overlay.
            try
            {
                loader.SetActive(true);
                loader.GetComponent<Loader>().setAfterTimeShow();
            }
            catch (Exception)
            {
            }
        }
    }

    public static void hideLoading()
    {
        if (loader != null)
            loader.GetComponent<Loader>().setLoaderHide();
    }

    /// <summary>
    /// Call only after showLoading has created the overlay, because loader is used here without a
    /// null check.
    /// </summary>
    public static bool loadingStatus()
    {
        return loader.GetComponent<Loader>().isloading;
    }
    //添加需要更新的对象到对象到接受数据中
    static List<string> getDbs = new List<string>();
    /// <summary>
    /// Queued names go out on the next api call as a single getDbs field, joined with a comma, and
    /// the queue is then cleared. Duplicates are dropped, so adding a, b, a queues a then b.
    /// </summary>
    public static void AddGetDbData(string db)
    {
        if (!getDbs.Contains(db))
            getDbs.Add(db);
    }

    /// <summary>
    /// Each name goes through the single-name overload, so the duplicate check still applies.
    /// </summary>
    public static void AddGetDbData(List<string> dbs)
    {
        int I = dbs.Count;
        for (int i = 0; i < I; i++)
        {
            AddGetDbData(dbs[i]);
        }
    }
    /// <summary>
    /// The same as the list overload, for arrays.
    /// </summary>
    public static void AddGetDbData(string[] dbs)
    {
        int I = dbs.Length;
        for (int i = 0; i < I; i++)
        {
            AddGetDbData(dbs[i]);
        }
    }

    /// <summary>
    /// Adds the session fields to every request and overwrites any keys the caller set with the
    /// same names. A null parms is replaced with a new object, so the caller's reference is left
    /// untouched in that case. With show set, the loading overlay is shown until a reply comes in
    /// (before() hides it).
    /// </summary>
    public static void api(string api, JsonData parms, Action<JsonData> callback, bool show = true)
    {
        if (stopAll)
            return;
        if (parms == null)
            parms = new JsonData();
        // uid is sent as a string and RSize carries TimerGlobal.SEVER_TIME. Both feed the
        // Main.test signature below.
        parms["uid"] = UserVO.uid.ToString();
        parms["openid"] = UserVO.openid;
        parms["channelid"] = UserVO.channelid;
        parms["sessionkey"] = UserVO.sessionkey;
        parms["zoneid"] = UserVO.zoneid;
        parms["dsessionkey"] = UserVO.dsessionkey;
        parms["RSize"] = TimerGlobal.SEVER_TIME;
        parms["acid"] = VelvaRaSDK.SDKConnect.ACID;
        parms["clientVersion"] = com.pelsalio.starutil.StarUtil.GetVersionCode();
        parms["currency"] = com.pelsalio.starutil.StarUtil.GetLocaleCoinMark();
        
        
        // The queue is emptied only when a request is actually built. Calls blocked by stopAll
        // leave the queued names for a later request.
        if (getDbs.Count > 0)
        {
            parms["getDbs"] = StringExtensions.ToString(getDbs.ToArray(), ",");
            getDbs.Clear();
        }
        // Only Main.test is signed. The signature is taken over uid, openid and RSize joined as
        // text in that order, with no separator.
        if (api == "Main.test")
        {
            string tb = parms["uid"].ToString() + parms["openid"].ToString() + parms["RSize"].ToString();
            parms["_sign"] = com.pelsalio.starutil.StarUtil.Sign(tb);
        }
        // show defaults to true, so a caller must pass false to send without the overlay.
        if (show)
            showLoading();
        SocketServer.Call(api, parms, callback);
    }
    /// <summary>
    /// API流程，跟API一样会等待，但不会弹出正在连接
    /// </summary>
    /// <param name="api"></param>
    /// <param name="parms"></param>
    /// <param name="callback"></param>
    public static void api2(string api, JsonData parms, Action<JsonData> callback, bool show = true)
    {
        if (stopAll)
            return;
        if (parms == null)
            parms = new JsonData();
        parms["1"] = 1;
        SocketServer.Call(api, parms, callback);
    }
    /// <summary>
    /// 处理sig具体操作
    /// </summary>
    /// <param name="jsondata"></param>
    private static void SendBoUser(JsonData jsondata)
    {
        if (!jsondata.Contains("sigType")) return;
        switch (jsondata["sigType"].ToString())
        {
            case "Chat":
                DataPort.chat.Received((string)jsondata["ChatType"], jsondata); //聊天
                if (jsondata.Contains("activeCodeInfo"))
                    DataPort.note.AddNote(jsondata["activeCodeInfo"]);
                break;
            case "evict":
                // An evict push passes null to LoadOutGuild, so the guild store is updated without
                // any data from the message.
                DataPort.guild.LoadOutGuild(null); break; //驱的处理   
            case "GuildFight":
                DataPort.guildFight.LoadRadioData(jsondata); break; //公会战广播
            case "remindBoss":      //提示打世界boss
                // A remindBoss push reads updateUser without checking for it, so the push must
                // carry that key.
                DataPort.user.Load(jsondata["updateUser"]); break;
            case "Wheel":
                // The wheel log entry is inserted with true as the second argument.
                DataPort.activityYY.planLuckGameLog.InsertData(jsondata["wheel_log"], true); break;       //组合活动-大富翁


            case "flower999":
                DataPort.social.CreateFlower999Tip(jsondata); break;//赠送999朵花
        }
    }
    /// <summary>
    /// 处理没有连接异常
    /// </summary>
    /// <param name="jsondata"></param>
    private static void SendNoConnect(JsonData jsondata)
    {
        // Not-connected, timeout and showNetError all go through ReConnect(false).
        SocketServer.ReConnect(false);
    }
    /// <summary> 
    /// 处理超时异常
    /// </summary>
    /// <param name="jsondata"></param>
    private static void SendTimeout(JsonData jsondata)
    {
        SocketServer.ReConnect(false);
    }

    public static void showNetError()
    {
        SocketServer.ReConnect(false);
    }
    public static bool connected()
    {
        return SocketServer.connected;
    }
    /// <summary>
    /// Calls SocketServer.Reset without clearing stopAll, unlike the public Reset.
    /// </summary>
    private static void Reconnect()
    {
        SocketServer.Reset();
    }
    /// <summary>
    /// Reads base_loadInfo from the database on the first call only and caches it in listLoadInfo,
    /// so Singleton.Instance.DBH must be set by then. Later calls reuse the cached list.
    /// </summary>
    public static void initLoadTip()
    {
        if (listLoadInfo == null)
            listLoadInfo = Singleton.Instance.DBH.SelectDB<Base_loadInfo>("base_loadInfo", "1");
        List<string> tipStrings = new List<string>();
        int tipCount = listLoadInfo.Count;
        // With no user data loaded, the level counts as 1, so only tips with openLv 1 or below are
        // kept. A level-10 player gets every tip with openLv 10 or below.
        int roleLv = DataPort.user.data != null ? DataPort.user.data.lv : 1;
        for (int i = 0; i < tipCount; i++)
        {
            if (roleLv >= listLoadInfo[i].openLv)
            {
                // A tip that contains this fixed phrase is kept with the phrase removed. Every
                // other tip is kept unchanged.
                if (listLoadInfo[i].info.Contains("来到圣剑守护的世界"))
                {
                    tipStrings.Add(listLoadInfo[i].info.Replace("来到圣剑守护的世界", ""));
                }
                else
                {
                    tipStrings.Add(listLoadInfo[i].info);
                }

            }
        }
        // Replaces the whole tip array on each call instead of appending to it.
        LoadProgressUI.loadTip = tipStrings.ToArray();
    }
    private static Dictionary<string, int> auv;
    /// <summary>
    /// The cache filled by initLoadTip; it stays null until that method's first call.
    /// </summary>
    static List<Base_loadInfo> listLoadInfo = null;

}
