/*
 * Tracks red-dot badges as a tree of slash-separated node names. Each node is computed from data
 * ports, the user's red flag list and PlayerPrefs records, and the result is pushed to that node's
 * Action<bool, int> delegate in a RedMessageAction. Leaf methods write 1, 0 or -1 into dicHasRed,
 * and event-driven one-shot flags live in dicOneHasRed. Parent nodes scan dicHasRed keys for their
 * prefix, so children must be refreshed before their parents. The constructor hooks data-port
 * events, init seeds records and arms a daily timer that reruns a batch of refreshes, and Destroy
 * unhooks everything and cancels that timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

//红点接口
public class Port_RedMessage : IPort
{
    public const int RED_HAS = 1;
    public const int RED_NON_HAS = 0;

    public Dictionary<string, Dictionary<string, int>> dicTotal;
    /// <summary>
    /// Master switch. While false, UpdateMessageByName and UpdateAll return before any node is
    /// touched.
    /// </summary>
    public bool isOpen = true;
    /// <summary>
    /// Computed state per node name: 1 shows the badge, and 0 or -1 hides it. Parent aggregators
    /// find their children with IndexOf on a prefix string and count only the value 1. A child must
    /// therefore be written here before its parent is recomputed.
    /// </summary>
    public Dictionary<string, int> dicHasRed = new Dictionary<string, int>();
    /// <summary>
    /// One-shot flags raised by events, clicks, init and the user's red list. They are written with
    /// HandlerNewDic type 1, SetPointerDownActive or SetDicOneHasRed. Leaves such as chat/sys,
    /// shop/silver and guild/chat/gline read these flags and carry their effect into dicHasRed.
    /// </summary>
    public Dictionary<string, int> dicOneHasRed = new Dictionary<string, int>();
    public List<ReadMessageNode> listReadMessageNode = new List<ReadMessageNode>();

    /// <summary>
    /// Silver-shop refresh slots, stored as offsets from Singleton.Instance.dayZero in the units of
    /// curServerTime. UpdateShopSilverReadMessage raises the badge when the current offset lies
    /// within 1 of a slot. ResumeListener looks up the first slot after a pause.
    /// </summary>
    int[] SilverRefresh = new int[] { 32400, 43200, 54000, 64800, 75600 };
    /// <summary>
    /// Ladder-shop slots in the same layout. UpdateShopLadderReadMessage tests them with the same
    /// window of 1.
    /// </summary>
    int[] LadderRefresh = new int[] { 32400, 43200, 54000, 64800, 75600 };
    int[] ActivityCopyRefresh = new int[] { 1 };
    int[] ActivityActionRefresh = new int[] { 1 };
    int[] maidRefresh = new int[] { 1 };
    int[] rideRefresh = new int[] { 1 };
    /// <summary>
    /// Slot list that GetLeastTargetTime uses for the RedMessage_Total timer. With the single entry
    /// 1, the delay is the time left until one unit past the next dayZero.
    /// </summary>
    int[] totalRefresh = new int[] { 1 };
    /// <summary>
    /// Slot list for activity/new/rankList. With the entry 1, offsets 0, 1 and 2 from dayZero fall
    /// inside the window of 1.
    /// </summary>
    int[] activityNewRankListRefresh = new int[] { 1 };
    /// <summary>
    /// Two slots filled from the user's red list by SetFirstActive. Index 0 is
    /// copyAct/worldBoss/apply/battle and index 1 is copyAct/worldBoss/apply/record. OnRedNodeClick
    /// zeroes the slot matching the tapped name.
    /// </summary>
    int[] worldBoss = new int[2];
    /// <summary>
    /// Remainder of the current maid trip. UpdateMaidOutGetAwardsRedMessage sets it to spanTime
    /// modulo the trip length, or to -1 once the trips have ended.
    /// </summary>
    int overTime = -1;
    int[] equipLvRange = new int[] { 20, 30, 40, GameConfig.PET_LV_MAX };
    int[] equipNeedRange = new int[] { 6, 12, 18, 24 };

	/// <summary>
	/// Set at the end of init. Until then, UpdateMessageByName drops every request. The same flag
	/// keeps init from running twice on one instance.
	/// </summary>
	bool isInit = false;

	/// <summary>
	/// Holds one Action&lt;bool, int&gt; per node. HandlerNodeListener adds and removes listeners
	/// on it, and each update method invokes the matching delegate.
	/// </summary>
	RedMessageAction rma;

	/// <summary>
	/// Builds the delegate holder and hooks data-port events right away. Ports that are null at
	/// this point are skipped, and the constructor does not retry them. Events on the user object
	/// and chat.onReceivedGuild are hooked later, in init.
	/// </summary>
	public Port_RedMessage()
	{
		rma = new RedMessageAction();
		rma.Init();
		initAction();
	}

    public static int i = -1;
    /// <summary>
    /// Snapshots the server clock and the day boundary when Pause is called, so ResumeListener can
    /// measure the gap. BeforeNextDayZeroTime is dayZero plus 24*60*60.
    /// </summary>
    public void Pause()
    {
        BeforeFightGameTime = Singleton.Instance.curServerTime;
        BeforeDayZeroTime = Singleton.Instance.dayZero;
        BeforeNextDayZeroTime = BeforeDayZeroTime + 24*60*60;
    }
    bool isListener=false;
    /// <summary>
    /// isListener only records that Resume has run at least once. Every call still goes through
    /// ResumeListener.
    /// </summary>
    public void Resume()
    {        
        if (!isListener)
        {
            isListener = true;
        }
        ResumeListener();
    }

    /// <summary>
    /// Measures how long the pause lasted and finds the first silver-shop slot at or after the time
    /// of day the pause began. Example: a pause at offset 40000 from dayZero and a resume 5000
    /// later give spanTime 5000 and timer 43200. A pause after the last slot, 75600, leaves timer
    /// at -1.
    /// </summary>
    void ResumeListener()
    {
        int curTime = Singleton.Instance.curServerTime;

            int spanTime = curTime - BeforeFightGameTime;
            int timer = -1;
            for (int i = 0; i < SilverRefresh.Length; i++)
            {
                int stamp = SilverRefresh[i];
                if (stamp >= (BeforeFightGameTime - BeforeDayZeroTime))
                {
                    timer = stamp;
                    break;
                }
            }

            if (spanTime >= timer)
            {
            }
        
    }

    /// <summary>
    /// Each hook is guarded by a null check on its port, and the matching unhook is in Destroy.
    /// Chat gets three separate handlers: notices, flowers and private messages.
    /// </summary>
    void initAction()
    {
        if (DataPort.chat != null)
        {
            DataPort.chat.MyReceived += onReceiveChatNotice;
        }
        if (DataPort.title != null)
        {
            DataPort.title.OnReceiveTitle += onUpdateTitleRec;
        }
		if(DataPort.mail!=null)
		{
			DataPort.mail.actionGetMailPrize += OnReceiveMail;
		}
		if (DataPort.equip != null)
		{
			DataPort.equip.OnValueChange += onUpdateEquip;
		}
		if(DataPort.pet!=null)
		{
			DataPort.pet.onValueChanged += OnUpdateRole;
			DataPort.pet.onUpdateUserFightPower+=onUpdateUserFightPower;
		}
        if (DataPort.chat != null)
        {
            DataPort.chat.onReceivedFlower += onUpdateReceiveFlower;
        }
        if (DataPort.chat != null)
        {
            DataPort.chat.onReceivedPrivate += onUpdateReceiveChatPrivate;
        }
        if (DataPort.user != null)
        {
            DataPort.user.onValueChanged += onUpdateChatGuild;
        }
        if (DataPort.newRank != null)
        {
            DataPort.newRank.OnValueChange += OnUpdateNewRank;
        }
    }

    /// <summary>
    /// A rank change refreshes the rank list, then activity/new, then activity. The child goes
    /// first so each parent scan reads the new child value.
    /// </summary>
    void OnUpdateNewRank(User_newRank obj)
    {
        UpdateMessageByName("activity/new/rankList");
        UpdateMessageByName("activity/new");
        UpdateMessageByName("activity");
    }
    /// <summary>
    /// A fight power change only affects guideStrengthen, whose grade lookup uses the user level.
    /// </summary>
    void onUpdateUserFightPower()
    {
        UpdateMessageByName("guideStrengthen");
    }

    /// <summary>
    /// A daily mission change refreshes the leaf first, then the mission aggregate that scans
    /// mission/ keys.
    /// </summary>
    void OnUpdateMissionDaily()
    {
        UpdateMessageByName("mission/today");
        UpdateMessageByName("mission");
    }

    /// <summary>
    /// Any user value change rereads hitBoss for chat/guildBoss, then rebuilds chat, which scans
    /// every key containing chat/.
    /// </summary>
    void onUpdateChatGuild(User obj)
    {
        UpdateMessageByName("chat/guildBoss");
        UpdateMessageByName("chat");
    }

    /// <summary>
    /// Only the values 1 and 99 are handled. Each raises its page's one-shot flag, then refreshes
    /// flowerRecord, social and menu in that order. Any other value is ignored.
    /// </summary>
    void onUpdateReceiveFlower(string value)
    {
        if (value == "1")
        {
            HandlerNewDic("menu/social/flowerRecord/page1", 1, 1);
            UpdateMessageByName("menu/social/flowerRecord");
            UpdateMessageByName("menu/social");
            UpdateMessageByName("menu");
        }
        else if (value == "99")
        {
            HandlerNewDic("menu/social/flowerRecord/page99", 1, 1);
            UpdateMessageByName("menu/social/flowerRecord");
            UpdateMessageByName("menu/social");
            UpdateMessageByName("menu");
        }
    }
    /// <summary>
    /// Changes to pets for which IsRole is false are ignored here. The leaves are refreshed before
    /// role/property, role/equip and role, so those aggregates read current values.
    /// </summary>
    void OnUpdateRole(User_pet up)
    {
        if (up.IsRole())
        {
            UpdateMessageByName("role/property/title");
            UpdateMessageByName("role/upgradeSkill/study");
            UpdateMessageByName("role/upgradeSkill/time");
            UpdateMessageByName("role/upgradeSkill");
            UpdateMessageByName("role/property/grow");
            UpdateMessageByName("role/property");
            UpdateMessageByName("role/equip");
            DataPort.redMessage.UpdateMessageByName("role/equip/strengthen");
            DataPort.redMessage.UpdateMessageByName("role/equip/refine");
            DataPort.redMessage.UpdateMessageByName("role/equip/stone");
            DataPort.redMessage.UpdateMessageByName("role");
        }
    }
    /// <summary>
    /// Public entry point for skill changes. It refreshes the two skill leaves, then their parent,
    /// then role.
    /// </summary>
    public void OnSkillUpdate()
    {
        UpdateMessageByName("role/upgradeSkill/study");
        UpdateMessageByName("role/upgradeSkill/time");
        UpdateMessageByName("role/upgradeSkill");
        UpdateMessageByName("role");
    }

    /// <summary>
    /// After a mail prize is taken, the mail leaf rereads the Mail flag and menu rescans.
    /// </summary>
    void OnReceiveMail()
    {
        UpdateMessageByName("menu/mail");
        UpdateMessageByName("menu");
    }
    /// <summary>
    /// Looks up the base title by id. A type 1 title stores value under the role title record and a
    /// type 2 title under the flower title record, with the title id as the data part of the key.
    /// An unknown id or any other type stores nothing.
    /// </summary>
    public void onUpdateTitle(int id, int value = 0)
    {
        Base_title bt = DataPort.title.GetBaseTitle.Find((Base_title d) => { return d.id == id; });

        if (bt != null)
        {
            if (bt.type == 1)
            {
                int uid = DataPort.user.GetUser().uid;
                this.SaveRedRecord(uid.ToString(), "role/property/title", id.ToString(), value);
            }
            else if (bt.type == 2)
            {
                int uid = DataPort.user.GetUser().uid;
                this.SaveRedRecord(uid.ToString(), "menu/title/flower", id.ToString(), value);
            }
        }
    }
    /// <summary>
    /// Stores value under the given record type with string.Empty as data. That is the key layout
    /// that init and the title update methods read.
    /// </summary>
    public void onUpdateTitleRec(string type = "role/property/title", int value = 0)
    {
        int uid = DataPort.user.GetUser().uid;
        this.SaveRedRecord(uid.ToString(), type, string.Empty, value);
    }
    /// <summary>
    /// For sysChat or privateChat, the node's delegate fires at once with true and its one-shot
    /// flag is set. The leaf then recomputes from that flag. Chat is rebuilt afterwards for every
    /// type, including types not handled above.
    /// </summary>
    void onReceiveChatNotice(string type)
    {
        if (type == "sysChat")
        {
            SetPointerDownActive("chat/sys", true);
            UpdateChatSysRedMessage();
        }
        else if (type == "privateChat")
        {
            SetPointerDownActive("chat/private", true);
            UpdateChatPrivateRedMessage();
        }
        UpdateChatReadMessage();
    }
    /// <summary>
    /// The badge is on when the one-shot flag is positive. The delegate receives the computed value
    /// directly instead of reading dicHasRed back.
    /// </summary>
    void UpdateChatPrivateRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.l聊天)) return;
        string name = "chat/private";
        bool HasNew = false;
        if (dicOneHasRed.ContainsKey(name) && dicOneHasRed[name] > 0)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onChatPrivateNew != null)
        {
            rma.onChatPrivateNew(HasNew, -1);
        }
    }
    /// <summary>
    /// Unlike the private chat node, only a flag of exactly 1 counts here. The delegate is fed from
    /// dicHasRed after the write.
    /// </summary>
    void UpdateChatSysRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.l聊天)) return;
        int RedIndex = -1;
        string name = "chat/sys";
        if (dicOneHasRed.ContainsKey(name) && dicOneHasRed[name] == 1)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onChatSysNew != null)
        {
            rma.onChatSysNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Pushes v straight to the named node's delegate without recomputing, then records v as that
    /// node's one-shot flag. Names outside the switch still get a flag.
    /// </summary>
    public void SetPointerDownActive(string name, bool v)
    {
        switch (name)
        {
            case "menu/mail":
                if (rma.onMailNew != null) rma.onMailNew(v, -1);
                break;
            case "card/equip":
                if (rma.onCardEquipNew != null) rma.onCardEquipNew(v, -1);
                break;
            case "card/hero":
                if (rma.onCardHeroNew != null) rma.onCardHeroNew(v, -1);
                break;
            case "ladder/record":
                if (rma.onLadderRecordNew != null) rma.onLadderRecordNew(v, -1);
                break;
            case "activity/new/luckMoney":
                if (rma.onActivityNewLuckMoneyNew != null) rma.onActivityNewLuckMoneyNew(v, -1);
                break;
            case "chat/sys":
                if (rma.onChatSysNew != null) rma.onChatSysNew(v, -1);
                break;
            case "chat/private":
                if (rma.onChatPrivateNew != null) rma.onChatPrivateNew(v, -1);
                break;
            case "activity/new/powerGift":
                if (rma.onActivityNewPowerGiftNew != null) rma.onActivityNewPowerGiftNew(v, -1);
                break;
            case "maid/out/record":
                if (rma.onMaidOutRecordNew != null) rma.onMaidOutRecordNew(v, -1);
                break;
            case "menu/social/flowerRecord/page99":
                if (rma.onMenuSocialFlowerRecordPage99New != null) rma.onMenuSocialFlowerRecordPage99New(v, -1);
                break;
            case "guild/game/guess":
                if (rma.onGuildGameGuessNew != null) rma.onGuildGameGuessNew(v, -1);
                break;
            // No delegate fires for this node. Only the flag below is stored, and
            // UpdateActivityNewRankListRedMessage reads it later.
            case "activity/new/rankList":
                if (rma.onActivityNewLimitTimeActivityNew != null) { }
                break;
        }
        // The flag is written for every name, so a later leaf recompute sees the same state the UI
        // was just given.
        dicOneHasRed[name] = v ? 1 : 0;
    }

    /// <summary>
    /// Refreshes every activity/new leaf before activity/new, then the plan and first-charge leaves
    /// before activity. This order lets the top node see all current children.
    /// </summary>
    internal void UpdateActivityPanel()
    {
        DataPort.redMessage.UpdateMessageByName("activity/new/limitTimeActivity");
        DataPort.redMessage.UpdateMessageByName("activity/new/serverSign");
        DataPort.redMessage.UpdateMessageByName("activity/new/addCharge");
        DataPort.redMessage.UpdateMessageByName("activity/new/addCost");
        DataPort.redMessage.UpdateMessageByName("activity/new/luckMoney");
        DataPort.redMessage.UpdateMessageByName("activity/new/powerGift");
        DataPort.redMessage.UpdateMessageByName("activity/new/limitBuy");
        DataPort.redMessage.UpdateMessageByName("activity/new/onePieceBuy");
        DataPort.redMessage.UpdateMessageByName("activity/new/moneyBowl");
        DataPort.redMessage.UpdateMessageByName("activity/new");

        DataPort.redMessage.UpdateMessageByName("activity/plan/daySign");
        DataPort.redMessage.UpdateMessageByName("activity/new/rankList");
        DataPort.redMessage.UpdateMessageByName("activity/new/puzzle");
        DataPort.redMessage.UpdateMessageByName("activity/plan");
        DataPort.redMessage.UpdateMessageByName("activity/firstCharge");
        DataPort.redMessage.UpdateMessageByName("activity");
    }

    /// <summary>
    /// Changes a one-shot flag only if it already exists. A name that was never flagged stays
    /// absent, and the leaf methods treat an absent name as no flag.
    /// </summary>
    public void SetDicOneHasRed(string name, int value)
    {
        if (dicOneHasRed.ContainsKey(name))
        {
            dicOneHasRed[name] = value;
        }
    }
    /// <summary>
    /// Pushes v to the node and saves 0 into its persisted record so init will not restore the
    /// badge. menu/title/flower fires its delegate but leaves its record alone. Afterwards v is
    /// written into dicHasRed, not into the one-shot flags.
    /// </summary>
    public void SetPointerDownOneActive(string name, bool v)
    {
        switch (name)
        {
            case "shop/ladder":
                if (rma.onShopLadderNew != null) rma.onShopLadderNew(v, -1);
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "shop/ladder", string.Empty, 0);
                break;
            case "shop/silver":
                if (rma.onShopSilverNew != null) rma.onShopSilverNew(v, -1);
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "shop/silver", string.Empty, 0);
                break;
            case "activity/new/powerGift":
                if (rma.onActivityNewPowerGiftNew != null) rma.onActivityNewPowerGiftNew(v, -1);
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "activity/new/powerGift", string.Empty, 0);
                break;
            case "copyAct":
                if (rma.onCopyActNew != null) rma.onCopyActNew(v, -1);
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "copyAct", string.Empty, 0);
                break;
            case "menu/title/flower":
                if (rma.onMenuTitleFlowerNew != null) rma.onMenuTitleFlowerNew(v, -1);
                break;
            case "activity/firstCharge":
                if (rma.onFirstChargeNew != null) rma.onFirstChargeNew(v, -1);
                // This record is keyed by today's dayZero, so only today's record is cleared. A
                // new day uses a fresh key, which init creates as 1 when it is missing.
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "activity/firstCharge", Singleton.Instance.dayZero.ToString(), 0);
                break;
            case "actSeven":
                if (rma.OnActSevenNew != null) rma.OnActSevenNew(v, -1);
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "actSeven", Singleton.Instance.dayZero.ToString(), 0);
                break;
        }
        // Writes the computed map directly. A later recompute of the node can overwrite this value
        // from its own sources.
        dicHasRed[name]= v ? 1 : 0;
    }

    /// <summary>
    /// Handles a tap on a badge. Persisted daily records are set to 0 before the node is
    /// recomputed, and parents are refreshed after the leaf. Names outside the switch do nothing.
    /// </summary>
    public void OnRedNodeClick(string name,string data="")
    {
        switch (name)
        {
            case "activity/firstCharge":
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "activity/firstCharge", Singleton.Instance.dayZero.ToString(), 0);
                UpdateMessageByName("activity/firstCharge");
                UpdateMessageByName("activity");
                break;
            case "actSeven":
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "actSeven", Singleton.Instance.dayZero.ToString(), 0);
                UpdateMessageByName("actSeven");
                break;
            case "guild/chat/gline":
            case "chat/guild":
            case "guild/chat":
                // The three guild chat names share one badge. Both one-shot flags are cleared,
                // then the line node, chat, guild chat and guild are recomputed.
                HandlerNewDic("guild/chat/gline", 0, 1);
                HandlerNewDic("chat/guild", 0, 1);
                UpdateMessageByName("guild/chat/gline");
                UpdateMessageByName("chat");
                UpdateMessageByName("guild/chat");
                UpdateMessageByName("guild");
                break;
            case "mission/buyBack":
                SaveRedRecord(DataPort.user.GetUser().uid.ToString(), "mission/buyBack", Singleton.Instance.dayZero.ToString(), 0);
                UpdateMessageByName("mission/buyBack");
                UpdateMessageByName("mission");
                break;
            case "copyAct/worldBoss/apply/battle":
            case "copyAct/worldBoss/apply/record":
                // Clears the world boss slot for the tapped name. The leaf is then recomputed,
                // followed by the apply, worldBoss, times and copyAct nodes.
                if (name == "copyAct/worldBoss/apply/battle")
                {
                    worldBoss[0] = 0;
                }
                else if (name == "copyAct/worldBoss/apply/record")
                {
                    worldBoss[1] = 0;
                }
                UpdateMessageByName(name);
                UpdateMessageByName("copyAct/worldBoss/apply");
                UpdateMessageByName("copyAct/worldBoss");
                UpdateMessageByName("copyAct/worldBoss/times");
                UpdateMessageByName("copyAct");
                break;
        }
    }
	/// <summary>
	/// Runs once per instance. It seeds one-shot flags from PlayerPrefs records, creates today's
	/// daily records, starts the timer, hooks the user and guild chat events, and applies the
	/// user's red list. Gates that are closed now get none of their seeding from init.
	/// </summary>
	public void init()
	{
		if(!isInit)
		{
			int uid = DataPort.user.GetUser().uid;

			// A record of 1 becomes flag 1. A record of 0, or a missing record (-1), becomes 0
			// through GetRed.
			if(IsEnoughLvOpen(BtnFuncCellType.j竞技商店))
			{
				int shopLadder = ReadRedRecord(uid.ToString(),"shop/ladder",string.Empty);
				HandlerNewDic("shop/ladder",GetRed(shopLadder),1);
			}
			//////////////////////////////////////初始化晶石商店的状态/////////////////////////
			if (IsEnoughLvOpen(BtnFuncCellType.j晶石商店))
			{
				int shopSilver = ReadRedRecord(uid.ToString(),"shop/silver",string.Empty);
				HandlerNewDic("shop/silver",GetRed(shopSilver),1);
			}
			if (IsEnoughLvOpen(BtnFuncCellType.s首充))
			{
            // This daily record is keyed by today's dayZero. When missing, it is created as 1, so
            // the badge shows once per day until OnRedNodeClick or SetPointerDownOneActive saves
            // 0.
            int firstChargeSign = ReadRedRecord(uid.ToString(), "activity/firstCharge", Singleton.Instance.dayZero.ToString());
            if (firstChargeSign == -1)
            {
               SaveRedRecord(uid.ToString(), "activity/firstCharge", Singleton.Instance.dayZero.ToString(), 1);
            }
			}

			// Same daily pattern for the buy-back record, with no function gate.
			int missionSign = ReadRedRecord(uid.ToString(), "mission/buyBack", Singleton.Instance.dayZero.ToString());
			if (missionSign == -1)
			{
				SaveRedRecord(uid.ToString(), "mission/buyBack", Singleton.Instance.dayZero.ToString(), 1);
			}

			int actSeven = ReadRedRecord(uid.ToString(), "actSeven", Singleton.Instance.dayZero.ToString());
			if (actSeven == -1)
			{
				SaveRedRecord(uid.ToString(), "actSeven", Singleton.Instance.dayZero.ToString(), 1);
			}

			// Read before the gate check. The value is only used when the gate is open.
			int copyAct = ReadRedRecord(uid.ToString(), "copyAct", string.Empty);
			if (IsEnoughLvOpen(BtnFuncCellType.t特惠))
			{
				HandlerNewDic("copyAct",GetRed(copyAct),1);
			}

			// Runs the whole timer batch now and arms the timer. isInit is still false, so the
			// ride and activity parts, which go through UpdateMessageByName, return early. The
			// shop, copy and maid parts call their methods directly and do run.
			initAllUpdateTimerData();
			
			//初始化称号红点
			int title = ReadRedRecord(uid.ToString(), "role/property/title", string.Empty);
			// A stored 1 marks role/property/title in dicHasRed. A missing record is created as 0
			// so later reads find a value. Any other stored value leaves both the map and the
			// record untouched.
			if( title == 1) 
            {
				if(IsEnoughLvOpen(BtnFuncCellType.c称号))
				{
					HandlerNewDic("role/property/title",GetRed(title),0);
				}
            }
			else if (title == -1)
			{
				if(IsEnoughLvOpen(BtnFuncCellType.c称号))
				{
					SaveRedRecord(uid.ToString(), "role/property/title", string.Empty, 0);
				}
			}

			//初始化花魁称号红点
			int titleFlower = ReadRedRecord(uid.ToString(), "menu/title/flower", string.Empty);
			// Same handling for the flower title record and the menu/title/flower node.
			if (titleFlower == 1)
			{
				if(IsEnoughLvOpen(BtnFuncCellType.c称号))
				{
					HandlerNewDic("menu/title/flower",GetRed(titleFlower),0);
				}
			}
			else if (titleFlower == -1)
			{
				if(IsEnoughLvOpen(BtnFuncCellType.c称号))
				{
					SaveRedRecord(uid.ToString(), "menu/title/flower", string.Empty, 0);
				}
			}

            //初始化工会聊天线红点
            if (IsEnoughLvOpen(BtnFuncCellType.g公会) && DataPort.chat.guildChat != null && DataPort.chat.guildChat.Count > 0)
            {
                // Existing guild chat history raises the shared guild chat line flag.
                HandlerNewDic("guild/chat/gline", 1, 1);
            }
            // These events live on the user object, which init already dereferences above. Destroy
            // removes the same three handlers.
            DataPort.user.GetUser().OnRedNew += SetFirstRedActive;
            DataPort.user.GetUser().OnMissionDailyNew += OnUpdateMissionDaily;
            DataPort.user.GetUser().OnRMBNew += OnUserRMBNew;
            DataPort.chat.onReceivedGuild += onReceiveGuild;
            // Applies the user's current red list through SetFirstRedActive before isInit turns
            // true. Only its direct one-shot flag writes and world boss slots take effect. The
            // UpdateMessageByName calls it makes return early.
            FirstRequest();

			isInit = true;
		}
	}

    /// <summary>
    /// A new guild chat message raises the shared line flag and recomputes the nodes from the leaf
    /// up to guild and chat.
    /// </summary>
    void onReceiveGuild(string v1, string v2, int v3)
    {
        HandlerNewDic("guild/chat/gline", 1, 1);
        UpdateMessageByName("guild/chat/gline");
        UpdateMessageByName("guild/chat");
        UpdateMessageByName("chat/guild");
        UpdateMessageByName("chat");
        UpdateMessageByName("guild");
    }

    /// <summary>
    /// A currency change rechecks only the first-charge leaf.
    /// </summary>
    void OnUserRMBNew()
    {
        UpdateMessageByName("activity/firstCharge");
    }
    /// <summary>
    /// 初始化第一次请求红点
    /// </summary>
    void FirstRequest()
    {
        // Does nothing when GetUser returns null. Otherwise it passes ListReds, the same list
        // GetRedStatus indexes.
        if (DataPort.user.GetUser() != null)
        {
            SetFirstRedActive(DataPort.user.GetUser().ListReds);
        }
    }

    /// <summary>
    /// Maid leaves run first, then the maid aggregates, then role and menu. Role and menu pick up
    /// role/maid and menu/maid through their substring scans.
    /// </summary>
    private void TimerUpdateMaid(float obj)
    {
        UpdateMaidOutGetAwardsRedMessage();
        UpdateMaidOutRedMessage();
        UpdateMaidReadMessage();
        UpdateRoleReadMessage();
        UpdateMenuReadMessage();
    }
    /// <summary>
    /// Turns a stored record into a flag. 0 and -1 (missing) give 0, 1 gives 1, and any other value
    /// falls to the default of 1. Example: a stored 2 returns 1.
    /// </summary>
    int GetRed(int value)//默认是可以打开的红点
    {
        int v = 1;
        switch (value)
        {
            case 0:
                v = 0;
                break;
            case 1:
                v = 1;
                break;
            case -1:
                v = 0;
                break;
        }
        return v;
    }
    //红点记录功能
    public int ReadRedRecord(string uid, string type,string data)
    {
        // The key joins uid, type and data with colons. Example: uid 123, type actSeven and data
        // 86400 give 123:actSeven:86400. A missing key returns -1, which callers read as never
        // recorded.
        return PlayerPrefs.GetInt(uid + ":" + type + ":"+data, -1);
    }

    public void SaveRedRecord(string uid, string type, string data, int value)
    {
        // Writes under the same key layout that ReadRedRecord reads.
        PlayerPrefs.SetInt(uid + ":" + type + ":"+data, value);
    }
    /// <summary>
    /// Ride refresh from the timer. It goes through UpdateMessageByName, so it is skipped while
    /// isInit is false.
    /// </summary>
    void TimerUpdateRide(float time)
    {
        UpdateMessageByName("menu/ride/hatch");
        UpdateMessageByName("menu/ride");
        UpdateMessageByName("menu");
    }

    /// <summary>
    /// Clock snapshot taken by Pause and read by ResumeListener. All three stay -1 until the first
    /// Pause.
    /// </summary>
    int BeforeDayZeroTime = -1;
    int BeforeFightGameTime=-1;
    int BeforeNextDayZeroTime=-1;
    /// <summary>
    /// 游戏初始化时间（包括重新登录退和游戏后台退出再回来）
    /// </summary>
    void initAllUpdateTimerData(object sender=null,object e=null)
    {
        // Runs the timer batch immediately, then arms RedMessage_Total to fire after the delay
        // GetLeastTargetTime computes from totalRefresh. The sender and e parameters let this
        // method also serve as the timer's end-event handler, so each expiry reruns the batch and
        // arms the timer again.
        TimerUpdateAll(0, "RedMessage_Total");
        int time = GetLeastTargetTime(totalRefresh);
        // When AddTimer returns false, the existing timer under this key gets this method on its
        // end event. Removing the handler before adding it keeps a single subscription however
        // often this runs.
        if (!Singleton.Instance.globalTimer.AddTimer("RedMessage_Total", time, TimerUpdateAll))
        {
            Singleton.Instance.globalTimer.GetTimer("RedMessage_Total").TimeAfterEndEvent -= initAllUpdateTimerData;
            Singleton.Instance.globalTimer.GetTimer("RedMessage_Total").TimeAfterEndEvent += initAllUpdateTimerData;
        }
    }

    /// <summary>
    /// Runs in this order: ride, shop, copy, activity, maid. time and key match the timer callback
    /// signature and are passed through.
    /// </summary>
    void TimerUpdateAll(float time,string key="")
    {
        TimerUpdateRide(time);
        TimerUpdateShop(time);
        TimerUpdateCopy(time);
        TimerUpdateActivity(time);
        TimerUpdateMaid(time);
    }

    private void TimerUpdateSkill(float obj)
    {
        OnSkillUpdate();
    }
    /// <summary>
    /// 获取时间数组中即将到达的时间
    /// </summary>
    /// <param name="times"></param>
    /// <returns></returns>
    private int GetLeastTargetTime(int[] times)
    {
        // Returns the time until the next slot in times, which must be ascending and measured from
        // dayZero. Example with SilverRefresh and offset 40000: the first slot above it is 43200,
        // so the result is 3200. For offset 80000, past the last slot 75600, max is 4400 and the
        // result is 32400 + 86400 - 75600 - 4400 = 38800, the wait until the first slot of the
        // next day.
        int zeroTime = Singleton.Instance.dayZero;
        int n24 = 24 * 60 * 60;
        int curTime = Singleton.Instance.curServerTime;
        int v = 0;

        for (int i = 0; i < times.Length; i++)
        {
            int cur = curTime - zeroTime;
            if (cur < times[i])
            {
                v = times[i] - cur;
                break;
            }
            // This check runs on each pass, but is only reached when the offset is not below
            // times[i]. An offset past the last slot wraps around to the first slot of the next
            // day.
            int maxIndex = times.Length - 1;
            if (cur > times[maxIndex])
            {
                int max = Math.Abs(times[maxIndex] - (curTime - zeroTime));
                // Example with totalRefresh {1} and offset 50000: max is 49999 and v is 1 + 86400
                // - 1 - 49999 = 36401.
                v = times[0] + n24 - times[maxIndex] - max;
                break;
            }
        }
        return v;
    }

    /// <summary>
    /// Shop leaves run before the shop aggregate. The ladder call passes false for forceRed.
    /// </summary>
    void TimerUpdateShop(float obj)
    {
        UpdateShopLadderReadMessage(false);
        UpdateShopSilverReadMessage();
        UpdateShopReadMessage();
    }

    /// <summary>
    /// Only the luck money leaf and its parents are timed. Its bankTime test depends on the clock.
    /// </summary>
    void TimerUpdateActivity(float obj)
    {
		DataPort.redMessage.UpdateMessageByName("activity/new/luckMoney");
		DataPort.redMessage.UpdateMessageByName("activity/new");
		DataPort.redMessage.UpdateMessageByName("activity");
    }

    void TimerUpdateCopy(float obj)
    {
        UpdateCopyActReadMessage();
    }

	/// <summary>
	/// 首次请求的红点  SetFirstActive 
	/// </summary>
	public void SetFirstActive(string name, bool v)
	{
		// Mirrors one entry of the user's red list into the tree; value is v as 1 or 0. Some cases
		// store it as a one-shot flag or a world boss slot, and others only recompute because
		// their leaf reads GetRedStatus. Each case refreshes the leaf first, then its ancestors.
		// Names outside the switch do nothing.
		int value = v ? 1 : 0;
        switch (name)
        {
            case "actionGet":
                UpdateMessageByName("actionGet");
                break;
            case "menu/mail":
                UpdateMessageByName("menu/mail");
                UpdateMessageByName("menu");
                break;
            // makeFriend, oneKeySend and num refresh only the social and menu aggregates, not the
            // leaf itself.
            case "menu/social/makeFriend":
                UpdateMessageByName("menu/social");
                UpdateMessageByName("menu");
                break;
            case "menu/social/oneKeySend":
                UpdateMessageByName("menu/social");
                UpdateMessageByName("menu");
                break;
            case "menu/social/request":
                UpdateMessageByName("menu/social/request");
                UpdateMessageByName("menu/social");
                UpdateMessageByName("menu");
                break;
            case "menu/social/num":
                UpdateMessageByName("menu/social");
                UpdateMessageByName("menu");
                break;
            case "ladder/record":
                HandlerNewDic("ladder/record", value, 1);
                UpdateMessageByName("ladder/record");
                UpdateMessageByName("copyAct/ladder");
                break;
            case "activity/new/addCharge":
                HandlerNewDic("activity/new/addCharge", value, 1);
                UpdateMessageByName("activity/new/addCharge");
                UpdateMessageByName("activity/new");
                UpdateMessageByName("activity");
                break;
            case "activity/new/addCost":
                HandlerNewDic("activity/new/addCost", value, 1);
                UpdateMessageByName("activity/new/addCost");
                UpdateMessageByName("activity/new");
                UpdateMessageByName("activity");
                break;
            case "activity/new/serverSign":
                HandlerNewDic("activity/new/serverSign", value, 1);
                UpdateMessageByName("activity/new/serverSign");
                UpdateMessageByName("activity/new");
                UpdateMessageByName("activity");
                break;
            case "activity/plan/daySign":
                UpdateMessageByName("activity/plan/daySign");
                UpdateMessageByName("activity/new");
                UpdateMessageByName("activity");
                break;
            case "activity/new/luckMoney":
                HandlerNewDic("activity/new/luckMoney", value, 1);
                UpdateMessageByName("activity/new/luckMoney");
                UpdateMessageByName("activity/new");
                UpdateMessageByName("activity");
                break;
            case "maid/out/record":
                HandlerNewDic("maid/out/record", value, 1);
                UpdateMessageByName("maid/out/record");
                UpdateMessageByName("maid/out");
                UpdateMessageByName("menu/maid");
                break;
            case "menu/social/flowerRecord/page1":
                HandlerNewDic("menu/social/flowerRecord/page1", value, 1);
                UpdateMessageByName("menu/social/flowerRecord/page1");
                UpdateMessageByName("menu/social/flowerRecord");
                UpdateMessageByName("menu/social");
                UpdateMessageByName("menu");
                break;
            case "menu/social/flowerRecord/page99":
                HandlerNewDic("menu/social/flowerRecord/page99", value, 1);
                UpdateMessageByName("menu/social/flowerRecord/page99");
                UpdateMessageByName("menu/social/flowerRecord");
                UpdateMessageByName("menu/social");
                UpdateMessageByName("menu");
                break;
            case "guild/game/guess":
                UpdateMessageByName("guild/game/guess");
                UpdateMessageByName("guild/game");
                UpdateMessageByName("guild");
                break;
            case "guild/game/mantio":
                UpdateMessageByName("guild/game/mantio");
                UpdateMessageByName("guild/game");
                UpdateMessageByName("guild");
                break;
            case "guild/game/worldBoss":
                UpdateMessageByName("guild/game/worldBoss");
                UpdateMessageByName("guild/game");
                UpdateMessageByName("guild");
                break;
            case "guild/info/box":
                UpdateMessageByName("guild/info/box");
                UpdateMessageByName("guild/info");
                UpdateMessageByName("guild");
                break;
            case "guild/info/sign":
                HandlerNewDic("guild/info/sign", value, 1);
                UpdateMessageByName("guild/info/sign");
                UpdateMessageByName("guild/info");
                UpdateMessageByName("guild");
                break;
            case "guild/member/apply":
                HandlerNewDic("guild/member/apply", value, 1);
                UpdateMessageByName("guild/member/apply");
                UpdateMessageByName("guild/member");
                UpdateMessageByName("guild");
                break;
            case "guild":
                HandlerNewDic("guild", value, 1);
                UpdateMessageByName("guild");
                break;
            case "guild/science":
                UpdateMessageByName("guild/science");
                UpdateMessageByName("guild");
                break;
            case "activity/plan":
                UpdateMessageByName("activity/plan");
                UpdateMessageByName("activity");
                break;
            case "actSeven":
                UpdateMessageByName("actSeven");
                break;
            case "copyAct/worldBoss/times":
                UpdateMessageByName("copyAct/worldBoss/times");
                UpdateMessageByName("copyAct/worldBoss");
                UpdateMessageByName("copyAct");
                break;
            // Stores v in worldBoss[0]. The leaf recomputes from the WorldBossInvite flag, and the
            // chain climbs to copyAct.
            case "copyAct/worldBoss/apply/battle":
                worldBoss[0] = value;
                UpdateMessageByName("copyAct/worldBoss/apply/battle");
                UpdateMessageByName("copyAct/worldBoss/apply");
                UpdateMessageByName("copyAct/worldBoss/times");
                UpdateMessageByName("copyAct/worldBoss");
                UpdateMessageByName("copyAct");
                break;
            case "copyAct/worldBoss/apply/record":
                worldBoss[1] = value;
                UpdateMessageByName("copyAct/worldBoss/apply/record");
                UpdateMessageByName("copyAct/worldBoss/apply");
                UpdateMessageByName("copyAct/worldBoss/times");
                UpdateMessageByName("copyAct/worldBoss");
                UpdateMessageByName("copyAct");
                break;
            case "guild/game/battle/empty":
                UpdateMessageByName("guild/game/battle/empty");
                UpdateMessageByName("guild/game/battle");
                UpdateMessageByName("guild/game");
                UpdateMessageByName("guild");
                break;
            case "guild/game/battle/bating":
                UpdateMessageByName("guild/game/battle/bating");
                UpdateMessageByName("guild/game/battle");
                UpdateMessageByName("guild/game");
                UpdateMessageByName("guild");
                break;
            case "card/time":
                UpdateMessageByName("card/time");
                UpdateMessageByName("card");
                break;
        }
	}


	/// <summary>
	/// operatorNode 1 adds onNewUpdate, -1 removes it, and any other value does nothing. listen is
	/// passed by ref because Delegate.Combine and Delegate.Remove return new delegate instances,
	/// which must be written back into the RedMessageAction field.
	/// </summary>
	public void OperatorNode(ref Action<bool, int> listen,  Action<bool, int> onNewUpdate, int operatorNode)
	{
	    if(operatorNode==1)
	    {
	        listen = (Action<bool, int>)Delegate.Combine(listen, onNewUpdate);
	    }
	    else if(operatorNode == -1)
	    {
	        listen = (Action<bool, int>)Delegate.Remove(listen, onNewUpdate);
	    }
	}
    /// <summary>
    /// Dispatches a node name to its update method. Unknown names fall through the switch silently,
    /// and the default name all runs UpdateAll. Callers that need current parents must request the
    /// leaf first, then each ancestor.
    /// </summary>
    public void UpdateMessageByName(string noteName = "all", object data = null)
    {
        // Requests are dropped, not queued, when the name is empty, before init, or while isOpen
        // is false.
        if (noteName == string.Empty || !isInit||!isOpen)
        {
            return;
        }

        switch (noteName)
        {

            case "menu":
                UpdateMenuReadMessage();
                break;
            case "menu/mail":
                UpdateMenuMailReadMessage();
                break;
            case "menu/ride":
                UpdateMenuRideReadMessage();
                break;
            case "menu/ride/hatch":
                UpdateMenuRideHatchReadMessage();
                break;
            case "vip":
                UpdateVipReadMessage();
                break;
            case "farm":
                UpdateFarmReadMessage();
                break;
            case "menu/social":
                UpdateMenuSocialReadMessage();
                break;
            case "menu/social/makeFriend":
                UpdateMenuSocialMakeFriendReadMessage();
                break;
            case "menu/social/oneKeySend":
                UpdateMenuSocialOneKeySendReadMessage();
                break;
            case "menu/social/request":
                UpdateMenuSocialRequestRedMessage();
                break;
            case "menu/social/num":
                UpdateMenuSocialNoticeNumReadMessage();
                break;
            case "menu/social/flowerRecord":
                UpdateMenuSocialFlowerRecord();
                break;
            case "menu/social/flowerRecord/page1":
                UpdateMenuSocialFlowerRecordPage1RedMessage();
                break;
            case "menu/social/flowerRecord/page99":
                UpdateMenuSocialFlowerRecordPage99RedMessage();
                break;
            case "menu/social/flowerRecord/weekAward":
                UpdateMenuSocialFlowerRecordWeekAwardRedMessage();
                break;
            case "menu/social/flowerRecord/weekAward/get":
                UpdateMenuSocialFlowerRecordWeekAwardGetRedMessage();
                break;
            case "copyAct/ladder":
                UpdateCopyActLadderReadMessage();
                break;
            case "copyAct/boar":
                UpdateCopyActBoarRedMessage();
                break;
            case "copyAct/goblin":
                UpdateCopyActGoblinRedMessage();
                break;
            case "copyAct":
                UpdateCopyActReadMessage();
                break;
            case "copyAct/moster":
                UpdateCopyActMosterRedMessage();
                break;
            case "copyAct/magic":
                UpdateCopyActMagicRedMessage();
                break;
            case "copyAct/tower":
                UpdateCopyActTowerReadMessage();
                break;
            case "copyAct/tower/sweep":
                UpdateCopyActTowerSweepReadMessage();
                break;
            case "copyAct/tower/getWeek":
                UpdateCopyActTowerGetWeeksReadMessage();
                break;
            case "copyAct/tower/getWeek/awards":
                UpdateCopyActTowerGetWeeksAwardsReadMessage();
                break;
            case "copyAct/chest":
                UpdateCopyActChestRedMessage();
                break;
            case "copyAct/therest":
                UpdateCopyActTherestRedMessage();
                break;
            case "ladder/record":
                UpdateCopyActLadderRecordReadMessage();
                break;
            case "mission":
                UpdateMissionReadMessage();
                break;
            case "mission/normal":
                UpdateMissionNormalReadMessage();
                break;
            case "mission/today":
                UpdateMissionTodayReadMessage();
                break;
            case "mission/buyBack":
                UpdateMissionReBuyReadMessage();
                break;
            case "card":
                UpdateCardsReadMessage();
                break;
            case "card/hero":
                UpdateCardHeroReadMessage();
                break;
            case "card/equip":
                UpdateCardEquipReadMessage();
                break;
            case "role/ride":
                UpdateMenuRideReadMessage();
                break;
            case "menu/ride/rise":
                UpdateRideCanRiseRedMessage();
                break;
            case "role":
                UpdateRoleReadMessage();
                break;
            case "role/upgradeSkill":
                UpdateRoleUpgradeSkillRedMessage();
                break;
            case "role/upgradeSkill/study":
                UpdateRoleUpgradeSkillStudyRedMessage();
                break;
            case "role/upgradeSkill/time":
                UpdateRoleUpgradeSkillTimeRedMessage();
                break;
            case "role/property/grow":
                UpdateRolePropertyGrowRedMessage();
                break;
            case "role/equip":
                UpdateRoleEquipRedMessage();
                break;
            case "role/equip/strengthen":
                UpdateRoleEquipStrengthenRedMessage();
                break;
            case "role/equip/refine":
                UpdateRoleEquipRefineRedMessage();
                break;
            case "role/equip/stone":
                UpdateRoleEquipStoneRedMessage();
                break;
            case "role/oneEquip":  //一键装备
                UpdateRoleOneEquipRedMessage();
                break;
            case "role/oneStrengthen":  //一键强化
                UpdateRoleOneStrengthenRedMessage();
                break;
            case "role/property":
                UpdateRolePropertyRedMessage();
                break;
            case "activity":
                UpdateActivityRedMessage();
                break;
            case "activity/new/limitTimeActivity":
                UpdateActivityLimitTimeActivityReadMessage();
                break;
            case "activity/new/serverSign":
                UpdateActivityNewServerSignReadMessage();
                break;
            case "activity/plan/daySign":
                UpdateActivityMthSignReadMessage();
                break;
            case "activity/plan/egg":
                UpdateActivityPlanEggRedMessage();
                break;
            case "activity/new/addCharge":
                UpdateActivityNewAddChargeReadMessage();
                break;
            case "activity/new/addCost":
                UpdateActivityNewAddCostReadMessage();
                break;
            case "activity/new/luckMoney":
                UpdateActivityNewLuckMoneyReadMessage();
                break;

            case "activity/new/powerGift":
                UpdateActivityNewPowerGiftReadMessage();
                break;
            case "activity/new/limitBuy":
                UpdateActivityNewLimitBuyReadMessage();
                break;

            case "activity/new/onePieceBuy":
                UpdateActivityNewOnePieceBuyReadMessage();
                break;
            case "activity/new/moneyBowl":
                UpdateActivityNewMoneyBowlReadMessage();
                break;
            case "activity/new/rankList":
                UpdateActivityNewRankListRedMessage();
                break;
            case "activity/new/puzzle":
                UpdateActivityNewPuzzleRedMessage();
                break;
            case "role/bag":
                UpdateRoleBagReadMessage();
                break;
            case "role/bag/card":
                UpdateRoleBagCardReadMessage();
                break;
            case "role/bag/material":
                UpdateRoleBagMaterialReadMessage();
                break;
            case "menu/title/flower":
                UpdateMenuTitleFlowerRedMessage();
                break;
            case "role/property/title":
                UpdateRoleTitleReadMessage();
                break;
            case "menu/title":
                UpdateMenuTitleRedMessage();
                break;


            case "chat/private":
                UpdateChatPrivateRedMessage();
                break;
            case "chat/sys":
                UpdateChatSysRedMessage();
                break;
            case "chat/notice":
                UpdateChatNoticeReadMessage();
                break;
            case "chat":
                UpdateChatReadMessage();
                break;
            case "chat/guildBoss":
                UpdateChatGuildBossReadMessage();
                break;
            case "role/bag/card/call":
                UpdateBagCardCallReadMessage();
                break;
            case "all":
                UpdateAll();
                break;

            case "hero":
                UpdateHeroRedMessage();
                break;
            case "hero/addFightPower":
                UpdateHeroAddFightPowerRedMessage();
                break;
            // data is cast with as, so anything that is not a User_pet arrives as null.
            case "hero/rune":
                UpdateHeroRuneRedMessage(data as User_pet);
                break;

            // Both names map to the same method, which writes both keys.
            case "menu/maid":
            case "role/maid":
                UpdateMaidReadMessage();
                break;
            case "maid/forGift":
                UpdateMaidFreeForGiftReadMessage();
                break;
            case "maid/out":
                UpdateMaidOutRedMessage();
                break;
            case "maid/out/record":
                UpdateMaidOutRecordRedMessage();
                break;
            case "maid/new":
                UpdateMaidNewRedMessage();
                break;
            case "maid/freeHighGift":
                UpdateMaidFreeHighGiftRedMessage();
                break;
            case "maid/freeSuperGift":
                UpdateMaidFreeSuperGiftRedMessage();
                break;
            case "maid/out/getAward":
                UpdateMaidOutGetAwardsRedMessage();
                break;
            case "maid/out/onekey":
                UpdateMaidOutOneKeyRedMessage();
                break;
            case "guild":
                UpdateGuildRedMessage();
                break;
            case "guild/game":
                UpdateGuildGameRedMessage();
                break;
            case "guild/game/guess":
                UpdateGuildGameGuessRedMessage();
                break;
            case "guild/game/mantio":
                UpdateGuildGameManitoRedMessage();
                break;
            case "guild/game/worldBoss":
                UpdateGuildGameWorldBossRedMessage();
                break;
            case "guild/info/sign":
                UpdateGuildInfoSignRedMessage();
                break;
            case "guild/info/box":
                UpdateGuildInfoBoxRedMessage();
                break;
            case "guild/info":
                UpdateGuildInfoRedMessage();
                break;
            case "guild/member/apply":
                UpdateGuildMemberApplyRedMessage();
                break;
            case "guild/member":
                UpdateGuildMemberRedMessage();
                break;
            case "guild/chat/gline":
                UpdateGuildChatGLineRedMessage();
                break;
            case "guild/chat":
                UpdateGuildChatRedMessage();
                break;
            case "activity/plan":
                UpdateActivityPlanRedMessage();
                break;
            case "activity/firstCharge":
                UpdateActivityFirstChargeRedMessage();
                break;
            case "actionGet":
                UpdateActionGiftRedMessage();
                break;
            case "activity/new":
                UpdateActivityNewNewRedMessage();
                break;
            case "artifact":
                UpdateArtifactRedMessage();
                break;
            case "artifact/active":
                UpdateArtifactActiveRedMessage();
                break;
            case "artifact/input":
                UpdateArtifactInputRedMessage();
                break;
            case "artifact/input/max":
                UpdateArtifactInputMaxRedMessage();
                break;
            case "artifact/input/buy":
                UpdateArtifactInputBuyRedMessage();
                break;
            case "guideStrengthen":
                UpdateGuideStrengthenRedMessage();
                break;
            case "actSeven":
                UpdateActSevenRedMessage();
                break;
            case "card/draw":
                UpdateCardDrawRedMessage();
                break;
            case "artifact/upgrade":
                UpdateArtifactUpgradeRedMessage();
                break;
            case "artifact/wish":
                UpdateArtifactWishRedMessage();
                break;
            case "copyAct/worldBoss":
                UpdateCopyActWorldBossRedMessage();
                break;
            case "copyAct/worldBoss/apply":
                UpdateCopyActWorldBossApplyRedMessage();
                break;
            case "copyAct/worldBoss/apply/battle":
                UpdateCopyActWorldBossApplyBattleRedMessage();
                break;
            case "copyAct/worldBoss/apply/record":
                UpdateCopyActWorldBossApplyRecordRedMessage();
                break;
            case "guild/game/battle":
                UpdateGuildGameBattleRedMessage();
                break;
            case "guild/game/battle/bating":
                UpdateGuildGameBattleBatingRedMessage();
                break;
            case "guild/game/battle/empty":
                UpdateGuildGameBattleEmptyRedMessage();
                break;
            case "copyAct/worldBoss/times":
                UpdateCopyActWorldBossTimesRedMessage();
                break;
            case "card/time":
                UpdateCardTimeRedMessage();
                break;
        }

       
    }

    /// <summary>
    /// The badge is on when any artifact in queueNotSort reports its disk as red. The loop stops at
    /// the first hit.
    /// </summary>
    void UpdateArtifactUpgradeRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器)) return;
        string name = "artifact/upgrade";
        bool HasNew = false;
        var v = DataPort.artifact.queueNotSort;
        for (int i = 0; i < v.Count; i++)
        {
            if (DataPort.artifact.IsArtifactDiskRed(v[i].aid))
            {
                HasNew = true;
                break;
            }
        }

        HandlerNewDic(name, HasNew ? 1 : 0,0);
        if (rma.OnArtifactUpgradeNew != null)
        {
            rma.OnArtifactUpgradeNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. The SevenAct flag wins. Otherwise today's actSeven record must be 1; init creates
    /// it for each new dayZero, and clicks reset it to 0.
    /// </summary>
    void UpdateActSevenRedMessage()
    {
        string name = "actSeven";
        var HasNew = GetRedStatus(RedType.SevenAct);
        if (!HasNew)
        {
            int actSeven = ReadRedRecord(DataPort.user.GetUser().uid.ToString(), "actSeven", Singleton.Instance.dayZero.ToString());
            if (actSeven == 1)
            {
                HasNew = true;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);

        if (rma.OnActSevenNew != null)
        {
            rma.OnActSevenNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Only while activity 19 exists; otherwise the node is written 0. There are three sources,
    /// checked in order. First, a one-shot flag equal to 1. Second, the clock being within 1 of a
    /// refresh slot, which also saves the record and sets the flag. Third, a 0 character anywhere
    /// in the user's rank status string.
    /// </summary>
    private void UpdateActivityNewRankListRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/rankList";
        bool HasNew = false;
        Base_activity ba = DataPort.activity.baseActivList.Find(p => p.id == 19);
        if (ba != null)
        {
            int index = -1;
            if (dicOneHasRed.ContainsKey(name))
            {
                index = dicOneHasRed[name];
                if (index == 1)
                {
                    HasNew = true;
                }
            }
            if (!HasNew)
            {
                for (int i = 0; i < activityNewRankListRefresh.Length; i++)
                {
                    int curTime = Singleton.Instance.curServerTime;
                    int dayZero = Singleton.Instance.dayZero;
                    int slot = activityNewRankListRefresh[i];
                    // Example: offset 2 from dayZero against slot 1 gives |2 - 1| = 1, which is
                    // inside the window. Offset 3 gives 2 and misses.
                    int spanMin = Math.Abs((curTime - dayZero) - slot);
                    if (spanMin <= 1)
                    {
                        SaveRedRecord(DataPort.user.GetUser().uid.ToString(), name, string.Empty, 1);
                        index = 1;
                        HandlerNewDic(name, index, 1);
                        HasNew = true;
                    }
                }
            }
            if (!HasNew)
            {
                // status is searched as text, so a 0 anywhere in the string counts.
                User_newRank un = DataPort.newRank.userNewRank;
                if (un != null)
                {
                    if (un.status.IndexOf("0") != -1)
                    {
                        HasNew = true;
                    }
                }
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.OnActivityNewRankListNew != null)
        {
            rma.OnActivityNewRankListNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red when the strengthen grade for the current user level is 1 or lower.
    /// </summary>
    void UpdateGuideStrengthenRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.b变强指南))
        {
            return;
        }
        string name = "guideStrengthen";

        bool HasNew = false;
        if(DataPort.guideStrengthen.GetGrade(GuideStrengthenType.strengthen, DataPort.user.data.lv) <=1)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onGuideStrengthenNew != null)
        {
            rma.onGuideStrengthenNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Aggregates every key containing activity/new/, such as addCharge or rankList. Those leaves
    /// must already be written.
    /// </summary>
    private void UpdateActivityNewNewRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onActivityNewNew != null)
        {
            rma.onActivityNewNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red only when the user's hitBoss field equals 1.
    /// </summary>
    void UpdateChatGuildBossReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "chat/guildBoss";
        bool HasNew = DataPort.user.GetUser().hitBoss == 1 ? true : false;
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onChatGuildBossNew != null)
        {
            rma.onChatGuildBossNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the GuildSignBox flag from the user's red list.
    /// </summary>
    void UpdateGuildInfoBoxRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/info/box";
        bool HasNew = false;
        HasNew = GetRedStatus(RedType.GuildSignBox);
        HandlerNewDic(name ,HasNew ? 1 : 0, 0);
        if (rma.onGuildInfoBoxNew != null)
        {
            rma.onGuildInfoBoxNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the GuildSign flag from the user's red list.
    /// </summary>
    void UpdateGuildInfoSignRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/info/sign";
        bool HasNew = false;

        HasNew = GetRedStatus(RedType.GuildSign);
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onGuildInfoSignNew != null)
        {
            rma.onGuildInfoSignNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red when the node's one-shot flag is positive. Otherwise, and only while the user is in a
    /// guild, it is red when any guild/info/ child is 1.
    /// </summary>
    void UpdateGuildInfoRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/info";
        bool HasNew = false;
        if (dicOneHasRed.ContainsKey(name))
        {
            HasNew = dicOneHasRed[name] > 0;
        }
        if (!HasNew && DataPort.guild.userGuild != null)
        {
            foreach (var item in dicHasRed.Keys)
            {
                if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
                {
                    HasNew = true;
                    break;
                }
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onGuildInfoNew != null)
        {
            rma.onGuildInfoNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Mirrors the GuildApply flag from the user's red list.
    /// </summary>
    public void UpdateGuildMemberApplyRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/member/apply";
        bool HasNew = false;
        if (!HasNew)
        {
            HasNew = GetRedStatus(RedType.GuildApply);
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onGuildMemberApplyNew != null)
        {
            rma.onGuildMemberApplyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates every key containing guild/member/.
    /// </summary>
    public void UpdateGuildMemberRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/member";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onGuildMemberNew != null)
        {
            rma.onGuildMemberNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Mirrors the GuildFightTeam flag behind the guild battle gate.
    /// </summary>
    public void UpdateGuildGameBattleEmptyRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会战))
        {
            return;
        }
        string name = "guild/game/battle/empty";
        bool HasNew = false;
        HasNew=GetRedStatus(RedType.GuildFightTeam);
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onGuildGameBattleEmptyNew != null)
        {
            rma.onGuildGameBattleEmptyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the GuildFight flag behind the same gate.
    /// </summary>
    public void UpdateGuildGameBattleBatingRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会战))
        {
            return;
        }
        string name = "guild/game/battle/bating";
        bool HasNew = false;
        HasNew = GetRedStatus(RedType.GuildFight);
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onGuildGameBattleBatingNew != null)
        {
            rma.onGuildGameBattleBatingNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Aggregates the guild/game/battle/ leaves, empty and bating.
    /// </summary>
    public void UpdateGuildGameBattleRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会战))
        {
            return;
        }
        string name = "guild/game/battle";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onGuildGameBattleNew != null)
        {
            rma.onGuildGameBattleNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }


    /// <summary>
    /// Red when the social data has a positive rankid and the week award has not been taken.
    /// </summary>
    private void UpdateMenuSocialFlowerRecordWeekAwardGetRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/flowerRecord/weekAward/get";
        bool HasNew = false;
        if (DataPort.social.uSocial.rankid > 0 && !DataPort.social.uSocial.isGet)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMenuSocialFlowerRecordWeekAwardGetNew != null)
        {
            rma.onMenuSocialFlowerRecordWeekAwardGetNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Aggregates the keys under menu/social/flowerRecord/weekAward/, which is the get leaf.
    /// </summary>
    private void UpdateMenuSocialFlowerRecordWeekAwardRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/flowerRecord/weekAward";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0,0);
        if (rma.onMenuSocialFlowerRecordWeekAwardNew != null)
        {
            rma.onMenuSocialFlowerRecordWeekAwardNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the Flower99 flag from the user's red list.
    /// </summary>
    private void UpdateMenuSocialFlowerRecordPage99RedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/flowerRecord/page99";

        bool HasNew = false;
        HasNew = GetRedStatus(RedType.Flower99);
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMenuSocialFlowerRecordPage99New != null)
        {
            rma.onMenuSocialFlowerRecordPage99New(dicHasRed[name] == 1 ? true : false, -1);
        }

    }
    /// <summary>
    /// Mirrors the Flower1 flag from the user's red list.
    /// </summary>
    private void UpdateMenuSocialFlowerRecordPage1RedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/flowerRecord/page1";
        bool HasNew = false;
        HasNew = GetRedStatus(RedType.Flower1);
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMenuSocialFlowerRecordPage1New != null)
        {
            rma.onMenuSocialFlowerRecordPage1New(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Aggregates everything under menu/social/flowerRecord/, which covers both pages and the week
    /// award nodes.
    /// </summary>
    private void UpdateMenuSocialFlowerRecord()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/flowerRecord";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMenuSocialFlowerRecordNew != null)
        {
            rma.onMenuSocialFlowerRecordNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Returns early when either the maid level gate or the travel gate is closed, as its siblings
    /// do.
    /// </summary>
    void UpdateMaidOutGetAwardsRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆)||!OpenFunc.IsOpen(BtnFuncCellType.mis女仆出游))
        {
            return;
        }
        string name = "maid/out/getAward";

        bool HasNew = false;

        // With no maid, the node is written -1. With a current maid, spanTime is the time left
        // until its end time ET. A null current maid returns before any write, so the previous
        // value stays.
        if (DataPort.maid.IsHasLeastOneMaid())
        {
            List<User_maidTravel> listData = DataPort.maid.GetDataAllTravel();
            User_maid um = DataPort.maid.GetCurrMaid();
            if (um == null)
            {
                return;
            }
            // One trip lasts 60 * 120 = 7200 units.
            int travelTime = 60 * 120;
            int spanTime = um.ET - Singleton.Instance.curServerTime;
            if (spanTime > 0)
            {
                // Counts trips finished so far out of travelMaxNum. Example: travelMaxNum 3 and
                // spanTime 10000 give (21600 - 10000) / 7200 = 1 with integer division, and
                // overTime becomes 10000 % 7200 = 2800.
                int numOver = ((travelTime * DataPort.maid.travelMaxNum) - spanTime) / travelTime;

                overTime = spanTime % travelTime;

                float pro = (float)overTime / (float)travelTime;
                if (overTime == 0)
                {
                }

                if (um == null)
                {
                    return;
                }
                // The badge depends on what getNumTravelOver returns for that finished count.
                int numo = DataPort.maid.getNumTravelOver(numOver);
                if (numo > 0)
                {
                    HasNew = true;
                }
                else { HasNew = false; }


            }
            else
            {
                // The trips are over, so any travel record means rewards are waiting.
                overTime = -1;
                if (listData.Count > 0)
                {
                    HasNew = true;
                }
                else
                {
                    HasNew = false;
                }
            }
        }
        // Writes -1 rather than 0 when off. Aggregates only count 1, so both values hide the
        // badge.
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onMaidOutGetAward != null)
        {
            rma.onMaidOutGetAward(dicHasRed[name] == 1 ? true : false, -1);
        }

    }
	
	/// <summary>
	/// Several names share one delegate, for example "menu/maid" with "role/maid", and "chat/guild"
	/// with "guild/chat/gline". A listener on one of them fires for both nodes.
	/// </summary>
	public void HandlerNodeListener(string noteName,Action<bool, int> onNewUpdate,int operatortion = 1)
	{
	    // operatortion follows OperatorNode: 1 adds the listener and -1 removes it. Names without
	    // a case are ignored, so a listener passed under such a name is never attached.
	    switch(noteName)
	    {
	        case "actionGet":
	            OperatorNode(ref rma.onActionGetNew,onNewUpdate,operatortion);
	            break;
	        case "menu/mail":
	            OperatorNode(ref rma.onMailNew, onNewUpdate, operatortion);
	            break;
	        case "menu":
	            OperatorNode(ref rma.onMenuNew, onNewUpdate, operatortion);
	            break;
            case "menu/title":
                OperatorNode(ref rma.onMenuTitleNew, onNewUpdate, operatortion);
                break;
            case "menu/title/flower":
                OperatorNode(ref rma.onMenuTitleFlowerNew, onNewUpdate, operatortion);
	            break;
	        case "farm":
	            OperatorNode(ref rma.onFarmNew, onNewUpdate, operatortion);
	            break;
	        case "menu/social":
	            OperatorNode(ref rma.onMenuSocialNew, onNewUpdate, operatortion);
	            break;
	        case "menu/social/makeFriend":
	            OperatorNode(ref rma.onMenuSocialMakeFriendNew, onNewUpdate, operatortion);
	            break;
            case "menu/social/oneKeySend":
                OperatorNode(ref rma.onMenuSocialOneKeySendNew, onNewUpdate, operatortion);
	            break;
	        case "menu/social/request":
	            OperatorNode(ref rma.onMenuSocialRequestNew, onNewUpdate, operatortion);
	            break;
            case "menu/social/num":
                OperatorNode(ref rma.onMenuSocialNumNew, onNewUpdate, operatortion);
                break;
            case "menu/social/flowerRecord":
                OperatorNode(ref rma.onMenuSocialFlowerRecordNew, onNewUpdate, operatortion);
                break;
            case "menu/social/flowerRecord/page1":
                OperatorNode(ref rma.onMenuSocialFlowerRecordPage1New, onNewUpdate, operatortion);
                break;
            case "menu/social/flowerRecord/page99":
                OperatorNode(ref rma.onMenuSocialFlowerRecordPage99New, onNewUpdate, operatortion);
	            break;
            case "menu/social/flowerRecord/weekAward":
                OperatorNode(ref rma.onMenuSocialFlowerRecordWeekAwardNew, onNewUpdate, operatortion);
                break;
            case "menu/social/flowerRecord/weekAward/get":
                OperatorNode(ref rma.onMenuSocialFlowerRecordWeekAwardGetNew, onNewUpdate, operatortion);
                break;
            case "vip":
	            OperatorNode(ref rma.onVipNew,onNewUpdate,operatortion);
	            break;
	        case "mission":
	            OperatorNode(ref rma.onMissionNew,onNewUpdate,operatortion);
	            break;
	        case "card":
	            OperatorNode(ref rma.onCardsNew,onNewUpdate,operatortion);
	            break;
            case "card/hero":
	            OperatorNode(ref rma.onCardHeroNew,onNewUpdate,operatortion);
	            break;
            case "card/equip":
	            OperatorNode(ref rma.onCardEquipNew,onNewUpdate,operatortion);
                break;
            case "card/draw":
                OperatorNode(ref rma.onCardDrawNew, onNewUpdate, operatortion);
                break;
            case "card/time":
                OperatorNode(ref rma.onCardTimeNew, onNewUpdate, operatortion);
                break;
            case "ladder/record":
	            OperatorNode(ref rma.onLadderRecordNew, onNewUpdate, operatortion);
	            break;
	        case "role":
	            OperatorNode(ref rma.onRoleNew, onNewUpdate, operatortion);
	            break;
            case "role/upgradeSkill":
	            OperatorNode(ref rma.onRoleUpgradeSkillNew, onNewUpdate, operatortion);
                break;
	        case "role/property":
	            OperatorNode(ref rma.onRolePropertyNew, onNewUpdate, operatortion);
	            break;
            case "role/property/grow":
	            OperatorNode(ref rma.onRolePropertyGrowNew, onNewUpdate, operatortion);
	            break;
            case "role/property/title":
                OperatorNode(ref rma.onRolePropertyTitleNew, onNewUpdate, operatortion);
                break;
	        case "role/equip":
	            OperatorNode(ref rma.onRoleEquipNew, onNewUpdate, operatortion);
	            break;
            case "role/equip/strengthen":
	            OperatorNode(ref rma.onRoleEquipStrengthenNew, onNewUpdate, operatortion);
	            break;
	        case "role/equip/refine":
	            OperatorNode(ref rma.onRoleEquipRefineNew, onNewUpdate, operatortion);
	            break;
            case "role/equip/stone":
	            OperatorNode(ref rma.onRoleEquipStoneNew, onNewUpdate, operatortion);
	            break;
	        case "shop/ladder":
	            OperatorNode(ref rma.onShopLadderNew,onNewUpdate,operatortion);
	            break;
            case "shop":
                OperatorNode(ref rma.onShopNew, onNewUpdate, operatortion);
	            break;
            case "shop/silver":
                OperatorNode(ref rma.onShopSilverNew, onNewUpdate, operatortion);
	            break;
            case "mission/normal":
                OperatorNode(ref rma.onMissionNormalNew, onNewUpdate, operatortion);
                break;
            case "mission/today":
                OperatorNode(ref rma.onMissionTodayNew, onNewUpdate, operatortion);
                break;
            case "mission/buyBack":
                OperatorNode(ref rma.onMissionReBuyNew, onNewUpdate, operatortion);
                break;
            case "role/bag":
                OperatorNode(ref rma.onBagNew, onNewUpdate, operatortion);
                break;
            case "role/bag/card":
                OperatorNode(ref rma.onBagCardNew, onNewUpdate, operatortion);
                break;
            case "role/bag/material":
                OperatorNode(ref rma.onBagMaterialNew, onNewUpdate, operatortion);
                break;
            case "role/bag/card/call":
                OperatorNode(ref rma.onBagCardCallNew, onNewUpdate, operatortion);
                break;
            case "activity":
                OperatorNode(ref rma.onActivityNew, onNewUpdate, operatortion);
                break;
            case "activity/new/limitTimeActivity":
                OperatorNode(ref rma.onActivityNewLimitTimeActivityNew, onNewUpdate, operatortion);
                break;
            case "activity/new/serverSign":   //初始化开服签到的状态
                OperatorNode(ref rma.onActivityNewServerSignNew, onNewUpdate, operatortion);
                break;
            case "activity/plan/daySign":   //初始化每日签到的状态
                OperatorNode(ref rma.onActivityPlanDaySignNew, onNewUpdate, operatortion);
                break;
            case "activity/new/addCharge":    //初始化充值豪礼的状态
                OperatorNode(ref rma.onActivityNewAddChargeNew, onNewUpdate, operatortion);
                break;
            case "activity/new/addCost":    //消费豪礼
                OperatorNode(ref rma.onActivityNewAddCostNew, onNewUpdate, operatortion);
                break;
            case "activity/new/luckMoney":    //初始化银行的状态
                OperatorNode(ref rma.onActivityNewLuckMoneyNew, onNewUpdate, operatortion);
                break;
            case "activity/new/powerGift":
                OperatorNode(ref rma.onActivityNewPowerGiftNew, onNewUpdate, operatortion);
                break;
            case "activity/new/limitBuy":    //限购活动
                OperatorNode(ref rma.onActivityNewLimitBuyNew, onNewUpdate, operatortion);
                break;
            case "activity/new/onePieceBuy":    //1元购
                OperatorNode(ref rma.onActivityNewOnePieceBuyNew, onNewUpdate, operatortion);
                break;
            case "activity/new/moneyBowl":    //聚金盆
                OperatorNode(ref rma.onActivityNewMoneyBowlNew, onNewUpdate, operatortion);
                break;
            case "activity/new/rankList":
                OperatorNode(ref rma.OnActivityNewRankListNew, onNewUpdate, operatortion);
                break;
            case "activity/new/puzzle":    //拼图
                OperatorNode(ref rma.OnActivityNewPuzzleNew, onNewUpdate, operatortion);
                break;
            case "copyAct":
                OperatorNode(ref rma.onCopyActNew, onNewUpdate, operatortion);
                break;
            case "copyAct/ladder":
                OperatorNode(ref rma.onCopyActLadderNew, onNewUpdate, operatortion);
                break;
            case "copyAct/goblin":
                OperatorNode(ref rma.onCopyActGoblinNew, onNewUpdate, operatortion);
                break;
            case "copyAct/magic":
                OperatorNode(ref rma.onCopyActMagicNew, onNewUpdate, operatortion);
                break;
            case "copyAct/therest":
                OperatorNode(ref rma.onCopyActTherestNew, onNewUpdate, operatortion);
                break;
            case "copyAct/boar":
                OperatorNode(ref rma.onCopyActBoarNew, onNewUpdate, operatortion);
                break;
            case "copyAct/chest":
                OperatorNode(ref rma.onCopyActChestNew, onNewUpdate, operatortion);
                break;
            case "copyAct/tower":
                OperatorNode(ref rma.onCopyActTowerNew, onNewUpdate, operatortion);
                break;
            case "copyAct/tower/getWeek":
                OperatorNode(ref rma.onCopyActTowerGetWeeksNew, onNewUpdate, operatortion);
                break;
            case "copyAct/tower/getWeek/awards":
                OperatorNode(ref rma.onCopyActTowerGetWeeksAwardsNew, onNewUpdate, operatortion);
                break;
            case "copyAct/tower/sweep":
                OperatorNode(ref rma.onCopyActTowerSweepNew, onNewUpdate, operatortion);
                break;
            case "chat":
                OperatorNode(ref rma.onChatNew, onNewUpdate, operatortion);
                break;
            case "chat/notice":
                OperatorNode(ref rma.onChatNoticeNew, onNewUpdate, operatortion);
                break;
            case "chat/private":
                OperatorNode(ref rma.onChatPrivateNew, onNewUpdate, operatortion);
                break;
            case "chat/sys":
                OperatorNode(ref rma.onChatSysNew,onNewUpdate,operatortion);
                break;
            case "chat/guildBoss":
                OperatorNode(ref rma.onChatGuildBossNew, onNewUpdate, operatortion);
                break;
            case "role/maid":
            case "menu/maid":
                OperatorNode(ref rma.onMaidNew,onNewUpdate,operatortion);
                break;
            case "maid/out":
                OperatorNode(ref rma.onMaidOutNew, onNewUpdate, operatortion);
                break;
            case "maid/out/record":
                OperatorNode(ref rma.onMaidOutRecordNew, onNewUpdate, operatortion);
                break;
            case "maid/forGift":
                OperatorNode(ref rma.onMaidFreeForGiftNew, onNewUpdate, operatortion);
                break;
            case "maid/freeHighGift":
                OperatorNode(ref rma.onMaidFreeHighGiftNew, onNewUpdate, operatortion);
                break;
            case "maid/freeSuperGift":
                OperatorNode(ref rma.onMaidFreeSuperGiftNew, onNewUpdate, operatortion);
                break;
            case "maid/new":
                OperatorNode(ref rma.onMaidNewNew, onNewUpdate, operatortion);
                break;
            case "maid/out/onekey":
                OperatorNode(ref rma.onMaidOutOneKeyNew, onNewUpdate, operatortion);
                break;
            case "maid/out/getAward":
                OperatorNode(ref rma.onMaidOutGetAward, onNewUpdate, operatortion);
                break;
            case "hero":
                OperatorNode(ref rma.onHeroNew, onNewUpdate, operatortion);
                break;
            case "hero/addFightPower":
                OperatorNode(ref rma.onHeroAddFightPowerNew, onNewUpdate, operatortion);
                break;
            case "guild/game/battle/empty":
                OperatorNode(ref rma.onGuildGameBattleEmptyNew, onNewUpdate, operatortion);
                break;
            case "guild/game/battle":
                OperatorNode(ref rma.onGuildGameBattleNew, onNewUpdate, operatortion);
                break;
            case "guild/game/battle/bating":
                OperatorNode(ref rma.onGuildGameBattleBatingNew, onNewUpdate, operatortion);
                break;
            case "guild":
                OperatorNode(ref rma.onGuildNew, onNewUpdate, operatortion);
                break;
            case "guild/game":
                OperatorNode(ref rma.onGuildGameNew, onNewUpdate, operatortion);
                break;
            case "guild/game/guess":
                OperatorNode(ref rma.onGuildGameGuessNew, onNewUpdate, operatortion);
                break;
            case "guild/info":
                OperatorNode(ref rma.onGuildInfoNew, onNewUpdate, operatortion);
                break;
            case "guild/member/apply":
                OperatorNode(ref rma.onGuildMemberApplyNew, onNewUpdate, operatortion);
                break;
            // Both names share onGuildChatGLineNew. UpdateGuildChatGLineRedMessage writes both
            // keys to match.
            case "guild/chat/gline":
            case "chat/guild":
                OperatorNode(ref rma.onGuildChatGLineNew, onNewUpdate, operatortion);
                break;
            case "guild/chat":
                OperatorNode(ref rma.onGuildChatNew, onNewUpdate, operatortion);
                break;
            case "guild/member":
                OperatorNode(ref rma.onGuildMemberNew, onNewUpdate, operatortion);
                break;
            case "guild/game/worldBoss":
                OperatorNode(ref rma.onGuildGameWorldBossNew, onNewUpdate, operatortion);
                break;
            case "guild/game/mantio":
                OperatorNode(ref rma.onGuildGameManitoNew, onNewUpdate, operatortion);
                break;
            case "guild/info/box":
                OperatorNode(ref rma.onGuildInfoBoxNew, onNewUpdate, operatortion);
                break;
            case "guild/info/sign":
                OperatorNode(ref rma.onGuildInfoSignNew, onNewUpdate, operatortion);
                break;
            case "guild/science":
                OperatorNode(ref rma.onGuildScienceNew, onNewUpdate, operatortion);
                break;
            case "activity/plan":
                OperatorNode(ref rma.onPlanNew, onNewUpdate, operatortion);
                break;
            case "activity/plan/egg":
                OperatorNode(ref rma.onActivityPlanEggNew, onNewUpdate, operatortion);
                break;
            case "menu/ride/rise":
                OperatorNode(ref rma.onMenuRideRiseNew, onNewUpdate, operatortion);
                break;
            case "menu/ride/hatch":
                OperatorNode(ref rma.onMenuRideHatchNew, onNewUpdate, operatortion);
                break;
            // role/ride shares the menu/ride delegate, and UpdateMenuRideReadMessage writes both
            // keys.
            case "menu/ride":
            case "role/ride":
                OperatorNode(ref rma.onMenuRideNew, onNewUpdate, operatortion);
                break;
            case "activity/firstCharge":
                OperatorNode(ref rma.onFirstChargeNew, onNewUpdate, operatortion);
                break;
            case "copyAct/moster":
                OperatorNode(ref rma.onCopyActMosterNew, onNewUpdate, operatortion);
                break;
            case "activity/new":
                OperatorNode(ref rma.onActivityNewNew, onNewUpdate, operatortion);
                break;
            case "artifact":
                OperatorNode(ref rma.onArtifactNew, onNewUpdate, operatortion);
                break;
            case "artifact/active":
                OperatorNode(ref rma.onArtifactActiveNew, onNewUpdate, operatortion);
                break;
            case "artifact/input":
                OperatorNode(ref rma.onArtifactInputNew, onNewUpdate, operatortion);
                break;
            case "artifact/input/max":
                OperatorNode(ref rma.onArtifactInputMaxNew, onNewUpdate, operatortion);
                break;
            case "artifact/input/buy":
                OperatorNode(ref rma.onArtifactInputBuyNew, onNewUpdate, operatortion);
                break;
            case "guideStrengthen":
                OperatorNode(ref rma.onGuideStrengthenNew, onNewUpdate, operatortion);
                break;
            case "actSeven":
                OperatorNode(ref rma.OnActSevenNew, onNewUpdate, operatortion);
                break;
            case "artifact/upgrade":
                OperatorNode(ref rma.OnArtifactUpgradeNew, onNewUpdate, operatortion);
                break;
            case "artifact/wish":
                OperatorNode(ref rma.OnArtifactWishNew, onNewUpdate, operatortion);
                break;
            case "copyAct/worldBoss/apply/battle":
                OperatorNode(ref rma.OnCopyActWorldBossApplyBattleNew, onNewUpdate, operatortion);
                break;
            case "copyAct/worldBoss/apply":
                OperatorNode(ref rma.OnCopyActWorldBossApplyNew, onNewUpdate, operatortion);
                break;
            case "copyAct/worldBoss":
                OperatorNode(ref rma.OnCopyActWorldBossNew, onNewUpdate, operatortion);
                break;
            case "copyAct/worldBoss/apply/record":
                OperatorNode(ref rma.OnCopyActWorldBossApplyRecordNew, onNewUpdate, operatortion);
                break;
            case "copyAct/worldBoss/times":
                OperatorNode(ref rma.OnCopyActWorldBossTimesNew, onNewUpdate, operatortion);
                break;
	    }
	}

    /// <summary>
    /// Each index of the list is a fixed slot. Slots 2, 7, 8, 14 and 21, and any index past 30, are
    /// not mapped and are skipped. A mapped slot passes true only for the value 1. Example:
    /// listRed[25] == 1 calls SetFirstActive for copyAct/worldBoss/apply/battle with true, which
    /// sets worldBoss[0] to 1.
    /// </summary>
    void SetFirstRedActive(List<int> listRed)
    {
        for (int i = 0; i < listRed.Count; i++)
        {
            bool v = listRed[i] == 1 ? true : false;
            switch (i)
            {
                case 0:
                    SetFirstActive("menu/mail", v);
                    break;
                case 1:
                    SetFirstActive("ladder/record", v);
                    break;
                case 10:
                    SetFirstActive("menu/social/flowerRecord/page99", v);
                    break;
                case 9:
                    SetFirstActive("menu/social/flowerRecord/page1", v);
                    break;
                case 6:
                    SetFirstActive("menu/social/makeFriend", v);
                    break;
                case 5:
                    SetFirstActive("maid/out/record", v);
                    break;
                case 12:
                    SetFirstActive("activity/new/addCost", v);
                    break;
                case 11:
                    SetFirstActive("activity/new/addCharge", v);
                    break;
                case 3:
                    SetFirstActive("activity/plan/daySign", v);
                    break;
                case 4:
                    SetFirstActive("activity/new/luckMoney", v);
                    break;
                case 13:
                    SetFirstActive("guild", v);
                    break;
                case 15:
                    SetFirstActive("guild/info", v);
                    break;
                case 16:
                    SetFirstActive("guild/member/apply", v);
                    break;
                case 17:
                    SetFirstActive("guild/science", v);
                    break;
                case 18:
                    SetFirstActive("guild/game/worldBoss", v);
                    break;
                case 19:
                    SetFirstActive("guild/game/guess", v);
                    break;
                case 20:
                    SetFirstActive("guild/game/mantio", v);
                    break;
                case 22:
                    SetFirstActive("activity/plan", v);
                    break;
                case 23:
                    SetFirstActive("actionGet", v);
                    break;
                case 24:
                    SetFirstActive("actSeven", v);
                    break;
                case 26:
                    SetFirstActive("copyAct/worldBoss/apply/record", v);
                    break;
                case 25:
                    SetFirstActive("copyAct/worldBoss/apply/battle", v);
                    break;
                case 27:
                    SetFirstActive("guild/game/battle/bating", v);
                    break;
                case 28:
                    SetFirstActive("guild/game/battle/empty", v);
                    break;
                case 29:
                    SetFirstActive("copyAct/worldBoss/times", v);
                    break;
                case 30:
                    SetFirstActive("card/time", v);
                    break;
            }
        }

    }
	/// <summary>
	/// JSON form of the same seeding. Each key that is present is read as a bool and passed to
	/// SetFirstActive, and absent keys leave their nodes untouched. LitJson's explicit bool
	/// conversion needs the value to be a JSON boolean.
	/// </summary>
	public void SetFirstRedActive(JsonData data)
	{
		if (((IDictionary)data).Contains("mailSign"))
		{
			SetFirstActive("menu/mail", (bool)data["mailSign"]);
		}
		if (((IDictionary)data).Contains("socialSign"))
		{
			SetFirstActive("menu/social/makeFriend",  (bool)data["socialSign"]);
		}
		if (((IDictionary)data).Contains("ladderSign"))
		{
            SetFirstActive("ladder/record", (bool)data["ladderSign"]);
		}
		if(((IDictionary)data).Contains("chargeSign"))
		{
			SetFirstActive("activity/new/addCharge",(bool)data["chargeSign"]);
		}
		if(((IDictionary)data).Contains("cunsumpActSign"))
		{
			SetFirstActive("activity/new/addCost",(bool)data["cunsumpActSign"]);
		}
		if(((IDictionary)data).Contains("havaWeekSign"))
		{
			SetFirstActive("activity/new/serverSign",(bool)data["havaWeekSign"]);
		}
		if(((IDictionary)data).Contains("havaDaySign"))
		{
			SetFirstActive("activity/plan/daySign",(bool)data["havaDaySign"]);
		}
		if (((IDictionary)data).Contains("bankSign"))
		{
			SetFirstActive("activity/new/luckMoney",(bool)data["bankSign"]);
		}
		if (((IDictionary)data).Contains("maidLogSign"))
		{
			SetFirstActive("maid/out/record",(bool)data["maidLogSign"]);
		}
        
        if (((IDictionary)data).Contains("haveFriAct"))
		{
		}
        if (((IDictionary)data).Contains("giveActSign"))
        {
        }
        if (((IDictionary)data).Contains("flowerSign99"))
        {
            SetFirstActive("menu/social/flowerRecord/page99", (bool)data["flowerSign99"]);
        }
        if (((IDictionary)data).Contains("flowerSign1"))
        {
            SetFirstActive("menu/social/flowerRecord/page1", (bool)data["flowerSign1"]);
        }
	}

    /// <summary>
    /// Recomputes every node, grouped by feature with leaves before their aggregates, so each
    /// prefix scan reads values written earlier in the same pass. It calls the update methods
    /// directly, so it runs even before isInit is set, but not while isOpen is false.
    /// </summary>
    public void UpdateAll()
    {
        if (!isOpen) { return; }
        UpdateActivityFirstChargeRedMessage();
        UpdateRideCanRiseRedMessage();
        UpdateMaidFreeForGiftReadMessage();
        UpdateMaidFreeHighGiftRedMessage();
        UpdateMaidFreeSuperGiftRedMessage();
        UpdateMaidNewRedMessage();
        UpdateMaidOutRecordRedMessage();
        UpdateMaidOutOneKeyRedMessage();
        UpdateMaidOutGetAwardsRedMessage();
        UpdateMaidOutRedMessage();
        // Runs after all maid leaves, so the maid/ scan sees this pass's values.
        UpdateMaidReadMessage();
        UpdateActionGiftRedMessage();

        UpdateFarmReadMessage();

        UpdateVipReadMessage();

        UpdateMissionNormalReadMessage();
        UpdateMissionTodayReadMessage();
        UpdateMissionReBuyReadMessage();
        // mission scans mission/ after its three leaves.
        UpdateMissionReadMessage();

        UpdateCardDrawRedMessage();
        UpdateCardTimeRedMessage();
        UpdateCardHeroReadMessage();
        UpdateCardEquipReadMessage();
        // card scans the four card/ leaves written just above.
        UpdateCardsReadMessage();

        UpdateArtifactUpgradeRedMessage();
        UpdateArtifactActiveRedMessage();
        UpdateArtifactWishRedMessage();
        UpdateArtifactInputRedMessage();
        UpdateArtifactRedMessage();

        UpdateShopSilverReadMessage();
        UpdateShopLadderReadMessage(false);
        UpdateShopReadMessage();

        UpdateRoleBagMaterialReadMessage();
        UpdateRoleBagCardReadMessage();
        UpdateRoleBagReadMessage();

        UpdateRoleUpgradeSkillStudyRedMessage();
        UpdateRoleUpgradeSkillTimeRedMessage();
        UpdateRoleUpgradeSkillRedMessage();

        UpdateRolePropertyGrowRedMessage();
        UpdateRoleTitleReadMessage();
        UpdateRolePropertyRedMessage();

        UpdateRoleEquipStrengthenRedMessage();
        UpdateRoleEquipRefineRedMessage();
        UpdateRoleEquipStoneRedMessage();
        UpdateRoleEquipRedMessage();

        // role reads the role/bag, role/equip, role/property, role/upgradeSkill and role/maid keys
        // written earlier in this pass.
        UpdateRoleReadMessage();

        UpdateHeroAddFightPowerRedMessage();
        UpdateHeroRuneRedMessage();
        UpdateHeroRedMessage();

        UpdateActivityLimitTimeActivityReadMessage();
        UpdateActivityNewServerSignReadMessage();
        UpdateActivityMthSignReadMessage();
        UpdateActivityNewAddChargeReadMessage();
        UpdateActivityNewAddCostReadMessage();
        UpdateActivityNewLuckMoneyReadMessage();
        UpdateActivityNewPowerGiftReadMessage();
        UpdateActivityNewLimitBuyReadMessage();
        UpdateActivityNewRankListRedMessage();
        UpdateActivityNewOnePieceBuyReadMessage();
        UpdateActivityNewMoneyBowlReadMessage();
        UpdateActivityPlanEggRedMessage();
        UpdateActivityPlanRedMessage();    //活动计划红点
        UpdateActivityNewNewRedMessage();
        UpdateActivityNewPuzzleRedMessage();
        // activity aggregates the activity/new, activity/plan and activity/firstCharge keys, all
        // written above.
        UpdateActivityRedMessage();

        UpdateCopyActWorldBossApplyRecordRedMessage();
        UpdateCopyActWorldBossApplyBattleRedMessage();
        UpdateCopyActWorldBossTimesRedMessage();
        UpdateCopyActWorldBossApplyRedMessage();
        UpdateCopyActWorldBossRedMessage();

        UpdateCopyActGoblinRedMessage();
        UpdateCopyActMagicRedMessage();
        UpdateCopyActMosterRedMessage();
        UpdateCopyActTherestRedMessage();
        UpdateCopyActBoarRedMessage();
        UpdateCopyActChestRedMessage();
        UpdateCopyActTowerGetWeeksReadMessage();
        UpdateCopyActTowerGetWeeksAwardsReadMessage();
        UpdateCopyActTowerSweepReadMessage();
        UpdateCopyActTowerReadMessage();
        UpdateCopyActLadderRecordReadMessage();
        UpdateCopyActLadderReadMessage();
        // copyAct comes after every copyAct/ leaf and the worldBoss group.
        UpdateCopyActReadMessage();
        UpdateMenuTitleFlowerRedMessage();
        UpdateMenuTitleRedMessage();
        UpdateMenuMailReadMessage();

        UpdateMenuSocialFlowerRecordWeekAwardGetRedMessage();
        UpdateMenuSocialFlowerRecordWeekAwardRedMessage();
        UpdateMenuSocialFlowerRecordPage99RedMessage();
        UpdateMenuSocialFlowerRecordPage1RedMessage();
        UpdateMenuSocialFlowerRecord();
        UpdateMenuSocialNoticeNumReadMessage();
        UpdateMenuSocialMakeFriendReadMessage();
        UpdateMenuSocialOneKeySendReadMessage();
        UpdateMenuSocialRequestRedMessage();
        UpdateMenuSocialReadMessage();

        UpdateMenuRideHatchReadMessage();
        UpdateMenuRideReadMessage();
        // menu scans any key containing menu, so it runs after the mail, title, social, ride and
        // maid nodes.
        UpdateMenuReadMessage();
        UpdateChatGuildBossReadMessage();
        UpdateChatNoticeReadMessage();
        UpdateChatSysRedMessage();
        UpdateGuildChatGLineRedMessage();
        UpdateGuildChatRedMessage();
        UpdateChatReadMessage();
        UpdateGuildScienceRedMessage();

        UpdateGuildGameBattleBatingRedMessage();
        UpdateGuildGameBattleEmptyRedMessage();
        UpdateGuildGameBattleRedMessage();

        UpdateGuildGameManitoRedMessage();
        UpdateGuildGameWorldBossRedMessage();
        UpdateGuildGameGuessRedMessage();
        UpdateGuildGameRedMessage();
        UpdateGuildMemberApplyRedMessage();
        UpdateGuildMemberRedMessage();
        UpdateGuildInfoSignRedMessage();
        UpdateGuildInfoBoxRedMessage();
        UpdateGuildInfoRedMessage();

        // guild comes after every guild/ node so its prefix scan is complete.
        UpdateGuildRedMessage();

        UpdateGuideStrengthenRedMessage();

        UpdateActSevenRedMessage();
    }
    void UpdateActivityPlanEggRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.y运营计划))
        {
            return;
        }
    }

    /// <summary>
    /// 活动计划红点
    /// </summary>
    void UpdateActivityPlanRedMessage()
    {
        // Red from the Plan flag, or from any key containing activity/plan/, such as daySign. The
        // delegate receives HasNew directly.
        if (!OpenFunc.IsOpen(BtnFuncCellType.y运营计划))
        {
            return;
        }
        string name = "activity/plan";
        bool HasNew = false;
        HasNew=GetRedStatus(RedType.Plan);
        if (!HasNew)
        {
            foreach (var item in dicHasRed.Keys)
            {
                if (item.IndexOf("activity/plan/") != -1 && dicHasRed[item] == 1)
                {
                    HasNew = true;
                    break;
                }
            }
        }

        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onPlanNew != null)
        {
            rma.onPlanNew(HasNew, -1);
        }
    }

    void UpdateGuildScienceRedMessage()
    {
    }

    public void UpdateMenuSocialNotice()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/notice";
    }

    /// <summary>
    /// Needs at least one maid and one that can level up. It is then red when an unlocked maid (lv
    /// above 0) has a gift cost no higher than the user's gift stock. It writes -1 when off.
    /// </summary>
    void UpdateMaidFreeForGiftReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆))
        {
            return;
        }
        string name = "maid/forGift";

        bool HasNew = false;

        if (DataPort.maid.IsHasLeastOneMaid()
               && DataPort.maid.IsHasLeastOneCanLvUpMaid())
        {

            List<User_maid> listData = DataPort.maid.GetDataAll();

            foreach (User_maid item in listData)
            {
                if (item.lv > 0)
                {
                    if (item.baseData.giftNum <= DataPort.user.data.gift)
                    {
                        HasNew = true;
                        break;
                    }
                    else
                    {
                        HasNew = false;
                    }
                }
            }
        }
        
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onMaidFreeForGiftNew != null)
        {
            rma.onMaidFreeForGiftNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// The base_maid_other row from SelectFirstDB gates this by VIP level through openCon. The
    /// user's VIP row must then have conNum above the user's conNum. Example: 5 against 3 leaves 2,
    /// so the badge shows.
    /// </summary>
    void UpdateMaidFreeSuperGiftRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆))
        {
            return;
        }
        string name = "maid/freeSuperGift";
        bool HasNew = false;
        if (DataPort.maid.IsHasLeastOneMaid()
            && DataPort.maid.IsHasLeastOneCanLvUpMaid())
        {
            Base_maidOther bm = Singleton.Instance.DBH.SelectFirstDB<Base_maidOther>("base_maid_other", "1", string.Empty);
            User u = DataPort.user.GetUser();
            if (u != null)
            {
                int vLv = DataPort.user.GetUser().vip;
                if (bm.openCon <= vLv)
                {
                    Base_vip bv = DataPort.vip.SelectFirstBase(vLv);
                    if (bv.conNum - u.conNum > 0)
                    {
                        HasNew = true;
                    }
                }
            }
        }
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onMaidFreeSuperGiftNew != null)
        {
            rma.onMaidFreeSuperGiftNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Same pattern with openHigh, and with highLv compared against the user's highNum, using the
    /// VIP row found by level.
    /// </summary>
    void UpdateMaidFreeHighGiftRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆))
        {
            return;
        }
        string name = "maid/freeHighGift";
        bool HasNew = false;
        if (DataPort.maid.IsHasLeastOneMaid()
            && DataPort.maid.IsHasLeastOneCanLvUpMaid())
        {
            Base_maidOther bm = Singleton.Instance.DBH.SelectFirstDB<Base_maidOther>("base_maid_other", "1", string.Empty);
            User u = DataPort.user.GetUser();
            if (u != null)
            {
                if (bm.openHigh <= u.vip)
                {
                    Base_vip bv = DataPort.vip.ListBase.Find((Base_vip d) =>
                    {
                        return d.lv == u.vip;
                    });
                    if (bv.highLv - u.highNum > 0)
                    {
                        HasNew = true;
                    }
                }
            }
        }
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onMaidFreeHighGiftNew != null)
        {
            rma.onMaidFreeHighGiftNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red when any owned maid record has lv below 1.
    /// </summary>
    void UpdateMaidNewRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆))
        {
            return;
        }
        string name = "maid/new";
        bool HasNew = false;
        List<User_maid> listData = DataPort.maid.GetDataAll();
        for (int i = 0; i < listData.Count; i++)
        {
            User_maid vm = listData[i];
            if (vm.lv < 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onMaidNewNew != null)
        {
            rma.onMaidNewNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates the maid/out/ children, then forces the node off when the user has no maid.
    /// </summary>
    void UpdateMaidOutRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆) || !OpenFunc.IsOpen(BtnFuncCellType.mis女仆出游))
        {
            return;
        }
        string name = "maid/out";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (!DataPort.maid.IsHasLeastOneMaid())
        {
            HasNew = false;
        }
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onMaidOutNew != null)
        {
            rma.onMaidOutNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Driven only by the one-shot flag set by SetFirstActive and SetPointerDownActive. The flag
    /// must be exactly 1.
    /// </summary>
    void UpdateMaidOutRecordRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆) || !OpenFunc.IsOpen(BtnFuncCellType.mis女仆出游))
        {
            return;
        }
        int RedIndex = -1;
        string name = "maid/out/record";
        if (dicOneHasRed.ContainsKey(name) && dicOneHasRed[name] == 1)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onMaidOutRecordNew != null)
        {
            rma.onMaidOutRecordNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Starts on, and turns off only when the user has a maid and maidNum has reached travelMaxNum.
    /// Example: maidNum 3 with travelMaxNum 3 is off, and having no maid at all leaves it on.
    /// </summary>
    void UpdateMaidOutOneKeyRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆) || !OpenFunc.IsOpen(BtnFuncCellType.mis女仆出游))
        {
            return;
        }
        string name = "maid/out/onekey";
        bool HasNew = true;
        if (DataPort.maid.IsHasLeastOneMaid())
        {
            if (DataPort.user.data.maidNum >= DataPort.maid.travelMaxNum)
            {
                HasNew = false;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMaidOutOneKeyNew != null)
        {
            rma.onMaidOutOneKeyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Scans keys containing maid/ and writes the result to both role/maid and menu/maid. Neither
    /// of those keys contains maid/, so they never count themselves. The role and menu scans pick
    /// them up later.
    /// </summary>
    void UpdateMaidReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.n女仆))
        {
            return;
        }
        string name = "role/maid";
        string name2 = "menu/maid";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("maid/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        HandlerNewDic(name2, HasNew ? 1 : 0, 0);
        if (rma.onMaidNew != null)
        {
            rma.onMaidNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Fires its delegate without writing dicHasRed. It is red when any role/equip/ child is 1.
    /// Otherwise it walks equipment types 1 to 6 in the list from GetUserEquipList(1) and stops at
    /// the first hit.
    /// </summary>
    void UpdateRoleEquipRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.z主角装备标签页))
        {
            return;
        }
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("role/equip/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (!HasNew)
        {
            List<User_equip> listData = DataPort.equip.GetUserEquipList(1);
            for (int i = 1; i <= 6; i++)
            {
                User_equip ue = listData.Find((User_equip d) =>
                {
                    return d.BaseEquip.type == i;
                });
                if (ue == null)
                {
                    // An empty type is red when the role's career owns any item of that type.
                    if (DataPort.equip.GetUserEquipList(DataPort.user.Role.BasePet.career, i, false).Count > 0)
                    {
                        HasNew = true;
                        break;
                    }
                }
                else
                {
                    // A filled type is red when a stronger item can be worn. Each pass overwrites
                    // HasNew until one is true.
                    HasNew=DataPort.equip.IsHasMostPowerEquipCanDress(ue);
                    if (HasNew)
                    {
                        break;
                    }
                }
            }

        }
        if (rma.onRoleEquipNew != null)
        {
            rma.onRoleEquipNew(HasNew, -1);
        }
    }

    /// <summary>
    /// Only checked when the user owns gems. For each equipped item, a free slot is red when
    /// nothing is socketed, or when an owned gem with num above 0 has a type not yet in that item.
    /// Any socketed gem that IsEquipSlotCanUpgrade accepts is also red. The walk stops at the first
    /// hit.
    /// </summary>
    void UpdateRoleEquipStoneRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z主角宝石))
        {
            return;
        }
        string name = "role/equip/stone";
        int RedIndex = -1;
        List<User_equip> listEquipData = DataPort.equip.GetUserEquipList(1);
        List<User_gem> gemData = DataPort.gem.GetAllUserGem();
        if (gemData.Count != 0)
        {
            for (int i = 0; i < listEquipData.Count; i++)
            {
                User_equip ue = listEquipData[i];
                if (DataPort.equip.IsEquipHasSlotEmpty(ue))
                {
                    if (ue.Gems.Count == 0)
                    {
                        RedIndex = 1;
                        break;
                    }
                    else
                    {
                        List<int> checkType = new List<int>();
                        foreach (var item in ue.Gems.Values)
                        {
                            checkType.Add(item.BaseGem.type);
                        }
                        // Bag gems whose type differs from every type already socketed in this
                        // item.
                        List<User_gem> empty = gemData.FindAll(d => { return d.num > 0 && checkType.IndexOf(d.BaseGem.type) == -1; });
                        if (empty.Count > 0)
                        {
                            RedIndex = 1;
                            break;
                        }
                    }
                }
                // The upgrade check runs for every item, whether or not it has a free slot.
                foreach (User_gem item in ue.Gems.Values)
                {
                    if (DataPort.equip.IsEquipSlotCanUpgrade(ue, item))
                    {
                        RedIndex = 1;
                        break;
                    }
                }
                if (RedIndex == 1)
                {
                    break;
                }
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onRoleEquipStoneNew != null)
        {
            rma.onRoleEquipStoneNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Invokes act only when it has listeners. The update methods mostly inline the same null
    /// check.
    /// </summary>
    void HandlerActionInvoke(Action<bool, int> act, bool red, int redIndex = -1)
    {
        if (act != null)
        {
            act(red, redIndex);
        }
    }

    /// <summary>
    /// Needs refine dust with num above 0. An item qualifies when a refine row exists for its next
    /// rank at its quality, and its current rank is at most the role level divided by 10.
    /// </summary>
    void UpdateRoleEquipRefineRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z主角精炼))
        {
            return;
        }
        string name = "role/equip/refine";
        int RedIndex = -1;
        List<User_equip> list = DataPort.equip.GetUserEquipList(1);
        List<User_item> dust = DataPort.item.GetAllEquipRefineDust().FindAll((User_item d) =>
        {
            return d.num > 0;
        });
        if (dust.Count > 0)
        {
            int lv = DataPort.user.Role.lv;
            for (int i = 0; i < list.Count; i++)
            {
                User_equip ue = list[i];
                Base_equip_refine be = DataPort.equip.ListBaseEquipRefine.Find((Base_equip_refine d) =>
                {
                    return d.rank == ue.rank + 1 && d.quality == ue.BaseEquip.quality;
                });
                if (be != null)
                {
                    int rank = ue.rank;
                    // Example: role level 35 gives 35 / 10 = 3, so a rank 3 item with a rank 4 row
                    // is red and a rank 4 item is not.
                    if (rank <= lv / 10)
                    {
                        RedIndex = 1;
                        break;
                    }
                }
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onRoleEquipRefineNew != null)
        {
            rma.onRoleEquipRefineNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Items whose next level would pass 120 count as capped and are skipped. Any other item that
    /// can rise and has all its materials makes the node red at once. Failing that, and unless
    /// every item is capped, the second pass below decides.
    /// </summary>
    void UpdateRoleEquipStrengthenRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z装备强化))
        {
            return;
        }
        string name = "role/equip/strengthen";
        int RedIndex = -1;
        List<User_equip> listData = DataPort.equip.GetUserEquipList(1);
        bool isInitEl = false;
        bool isHasConsume = false;
        int lvLimitCount = 0;
        int total = listData.Count;
        int notUp = 0;
        for (int i = 0; i < listData.Count; i++)
        {
            User_equip ue = listData[i];
            if (ue.lv + 1 > 120)
            {
                lvLimitCount++;
                continue;
            }
            if (DataPort.equip.IsCanRiseEquip(ue)
               && DataPort.equip.IsEquipMaterialAllEnough(ue))
            {
                RedIndex = 1;
                break;
            }
            // IsEquipStrengthenMatEnough takes no item, so it is asked once, on the first uncapped
            // item.
            if (!isInitEl)
            {
                isInitEl = true;
                if (DataPort.equip.IsEquipStrengthenMatEnough())
                {
                    isHasConsume = true;
                }
            }
        }
        // Example: 6 items, none capped, shared materials enough, and 4 passing IsCanRiseEquip.
        // Some item is below 120 and notUp 4 differs from total 6, so the node is red.
        if (lvLimitCount != total)
        {
            if (RedIndex == -1)
            {
                bool isCanUp = true;
                for (int i = 0; i < listData.Count; i++)
                {
                    if (DataPort.equip.IsCanRiseEquip(listData[i]))
                    {
                        notUp++;
                    }
                    if (listData[i].lv < 120)
                    {
                        isCanUp = false;
                    }
                }
                if (!isCanUp)
                {
                    if (isHasConsume)
                    {
                        if (notUp != total)
                        {
                            RedIndex = 1;
                        }
                    }
                }
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onRoleEquipStrengthenNew != null)
        {
            rma.onRoleEquipStrengthenNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates the role/property/ children, grow and title. It fires the delegate without
    /// writing its own key.
    /// </summary>
    void UpdateRolePropertyRedMessage()
    {
        bool HasNew = false;
        string name = "role/property";
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onRolePropertyNew != null)
        {
            rma.onRolePropertyNew(HasNew, -1);
        }
    }

    /// <summary>
    /// Scans keys containing menu/title, which includes menu/title/flower. It only fires the
    /// delegate and writes nothing.
    /// </summary>
    void UpdateMenuTitleRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.c称号))
        {
            return;
        }
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("menu/title") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onMenuTitleNew != null)
        {
            rma.onMenuTitleNew(HasNew ? true : false, -1);
        }
    }

    /// <summary>
    /// Driven by the PlayerPrefs flower title record: 1 shows the badge, and 0 or a missing record
    /// hides it. init and the title handlers write that record.
    /// </summary>
    void UpdateMenuTitleFlowerRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.c称号))
        {
            return;
        }
        string name = "menu/title/flower";
        int uid = DataPort.user.GetUser().uid;
        int RedIndex = -1;
        int value = -1;
        value = ReadRedRecord(uid.ToString(), "menu/title/flower", string.Empty);
        if (value == 1)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onMenuTitleFlowerNew != null)
        {
            rma.onMenuTitleFlowerNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Same record-driven rule for the role title node, read with string.Empty as data.
    /// </summary>
    void UpdateRoleTitleReadMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.c称号))
        {
            return;
        }
        string name = "role/property/title";
        int RedIndex = -1;
        int uid = DataPort.user.GetUser().uid;
        int value = -1;
        value = ReadRedRecord(uid.ToString(), "role/property/title", string.Empty);
        if (value == 1)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onRolePropertyTitleNew != null)
        {
            rma.onRolePropertyTitleNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. Red while the social notice count is positive.
    /// </summary>
    void UpdateMenuSocialNoticeNumReadMessage()
    {
        string name = "menu/social/num";
        int num = DataPort.social.GetSocialNoticeNum();
        HandlerNewDic(name, num > 0 ? 1 : 0, 0);
        if (rma.onMenuSocialNumNew != null)
        {
            rma.onMenuSocialNumNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// No gate. Mirrors isShowRed from the chat port.
    /// </summary>
    void UpdateChatNoticeReadMessage()
    {
        string name = "chat/notice";
        int RedIndex = DataPort.chat.isShowRed() ? 1 : -1;
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onChatNoticeNew != null)
        {
            rma.onChatNoticeNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Scans every key containing chat/, which also matches guild/chat/gline and chat/guild. It
    /// then fires true or false and writes nothing.
    /// </summary>
    void UpdateChatReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.l聊天))
        {
            return;
        }
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("chat/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                if (rma.onChatNew != null)
                {
                    rma.onChatNew(true, -1);
                }
                break;
            }
        }
        if (HasNew)
        {
            return;
        }
        if (rma.onChatNew != null)
        {
            rma.onChatNew(false, -1);
        }
    }

    /// <summary>
    /// No gate and no write. Fires the delegate from any copyAct/ child that is 1.
    /// </summary>
    public void UpdateCopyActReadMessage()
    {
        string name = "copyAct";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onCopyActNew != null)
        {
            rma.onCopyActNew(HasNew, -1);
        }
    }

    /// <summary>
    /// Mirrors Red_HasActiv from the monster port.
    /// </summary>
    void UpdateCopyActMosterRedMessage()
    {
        if(!OpenFunc.IsOpen(BtnFuncCellType.m魔物图鉴))
        {
            return;
        }
        string name = "copyAct/moster";
        bool HasNew = false;
        HasNew = DataPort.monsterC.Red_HasActiv();
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCopyActMosterNew != null)
        {
            rma.onCopyActMosterNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red while userChest exists and its num is below 50, that is, while 50 - num is positive.
    /// </summary>
    void UpdateCopyActChestRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.c藏宝海湾))
        {
            return;
        }
        string name = "copyAct/chest";
        int RedIndex = -1;
        User_chest ua = DataPort.chest.userChest;
        if (ua != null && 50 - DataPort.chest.userChest.num > 0)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onCopyActChestNew != null)
        {
            rma.onCopyActChestNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red while the count from GetCopyNumBuyChapter(4) is above 0. The three methods below use
    /// chapters 2, 1 and 3 with the same rule.
    /// </summary>
    void UpdateCopyActBoarRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.y野猪大作战))
        {
            return;
        }
        string name = "copyAct/boar";
        User_copyActNum uca = DataPort.copyAct.GetCopyNumBuyChapter(4);
        int RedIndex = -1;
        if (uca.num > 0)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onCopyActBoarNew != null)
        {
            rma.onCopyActBoarNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    void UpdateCopyActTherestRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.j剿灭余党))
        {
            return;
        }
        string name = "copyAct/therest";
        User_copyActNum uca = DataPort.copyAct.GetCopyNumBuyChapter(2);
        int RedIndex = -1;
        if (uca.num > 0)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onCopyActTherestNew != null)
        {
            rma.onCopyActTherestNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    void UpdateCopyActMagicRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.m魔法森林))
        {
            return;
        }
        string name = "copyAct/magic";
        User_copyActNum uca = DataPort.copyAct.GetCopyNumBuyChapter(1);
        int RedIndex = -1;
        if (uca.num > 0)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onCopyActMagicNew != null)
        {
            rma.onCopyActMagicNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    void UpdateCopyActGoblinRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.x小偷哥布林))
        {
            return;
        }
        string name = "copyAct/goblin";
        User_copyActNum uca = DataPort.copyAct.GetCopyNumBuyChapter(3);
        int RedIndex = -1;
        if (uca.num > 0)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onCopyActGoblinNew != null)
        {
            rma.onCopyActGoblinNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. Aggregates the copyAct/worldBoss/ keys: times, apply and both apply leaves.
    /// </summary>
    public void UpdateCopyActWorldBossRedMessage()
    {
        string name = "copyAct/worldBoss";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.OnCopyActWorldBossNew != null)
        {
            rma.OnCopyActWorldBossNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the WorldBossNum flag from the user's red list.
    /// </summary>
    public void UpdateCopyActWorldBossTimesRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.s世界Boss))
        {
            return;
        }
        string name = "copyAct/worldBoss/times";
        bool HasNew=GetRedStatus(RedType.WorldBossNum);
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.OnCopyActWorldBossTimesNew != null)
        {
            rma.OnCopyActWorldBossTimesNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates apply/battle and apply/record.
    /// </summary>
    public void UpdateCopyActWorldBossApplyRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.s世界Boss))
        {
            return;
        }
        string name = "copyAct/worldBoss/apply";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.OnCopyActWorldBossApplyNew != null)
        {
            rma.OnCopyActWorldBossApplyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the WorldBossInvite flag from the user's red list.
    /// </summary>
    public void UpdateCopyActWorldBossApplyBattleRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.s世界Boss))
        {
            return;
        }
        string name = "copyAct/worldBoss/apply/battle";
        int RedIndex = -1;

        RedIndex = GetRedStatus(RedType.WorldBossInvite) ? 1 : -1;

        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.OnCopyActWorldBossApplyBattleNew != null)
        {
            rma.OnCopyActWorldBossApplyBattleNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the WorldBossAccept flag from the user's red list.
    /// </summary>
    public void UpdateCopyActWorldBossApplyRecordRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.s世界Boss))
        {
            return;
        }
        string name = "copyAct/worldBoss/apply/record";
        bool value=GetRedStatus(RedType.WorldBossAccept);
        int RedIndex = value ? 1 : -1;
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.OnCopyActWorldBossApplyRecordNew != null)
        {
            rma.OnCopyActWorldBossApplyRecordNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// One-way latch: the first call sets the flag, and later calls leave it true.
    /// </summary>
    public void InitWorldBossHasData()
    {
        if (!firstWorldBossHasData)
        {
            firstWorldBossHasData = true;
        }
    }

    /// <summary>
    /// One-way latch for firstWorldBossInit.
    /// </summary>
    public void InitWorldBossRedMessage()
    {
        if (!firstWorldBossInit)
        {
            firstWorldBossInit = true;
        }
    }

    public bool firstWorldBossInit;
    public bool firstWorldBossHasData;

    /// <summary>
    /// Writes role/recommonEquip without firing any delegate. For each pet in the normal formation,
    /// it asks CommonAPI for a recommended item for each equipment type 1 to 6. The break only
    /// leaves the type loop, but once RedIndex is 1 later pets cannot reset it.
    /// </summary>
    void UpdateRoleRecommonEquip()
    {
        string name = "role/recommonEquip";
        int RedIndex = -1;
        List<User_pet> listData = DataPort.pet.GetUserPetsInPosition(FormationType.NORMAL);
        foreach (User_pet up in listData)
        {
            int career = up.BasePet.career;
            int position = up.position;
            for (int i = 0; i < 6; i++)
            {
                int type = i + 1;
                List<User_equip> equipsDonning = DataPort.equip.GetUserEquipListOrderByFightPower(career, type);
                Base_equip be = CommonAPI.GetRecommendBaseEquip(equipsDonning, career, type, position);
                if (be != null)
                {
                    RedIndex = 1;
                    break;
                }
            }
        }

        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
    }

    /// <summary>
    /// Red when any item on any normal-formation pet has a level below twice the role level.
    /// Example: role level 30 puts the limit at 60, so a level 58 item is red.
    /// </summary>
    void UpdateRoleOneStrengthenRedMessage()
    {
        string name = "role/oneStrengthen";
        int RedIndex = -1;
        List<User_pet> listData = DataPort.pet.GetUserPetsInPosition(FormationType.NORMAL);
        foreach (User_pet up in listData)
        {
            List<User_equip> upeList = DataPort.equip.GetUserEquipList(up.position);
            int lv = DataPort.user.Role.lv * 2;
            foreach (User_equip ue in upeList)
            {
                Base_equip bc = ue.BaseEquip;
                if (ue.lv < lv)
                {
                    RedIndex = 1;
                    break;
                }
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onRoleOneStrengthenNew != null)
        {
            rma.onRoleOneStrengthenNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// For each normal-formation pet and each type 1 to 6, compares the most powerful candidate
    /// with the worn item by SortOrder. A higher candidate, or any candidate for an empty type, is
    /// red.
    /// </summary>
    void UpdateRoleOneEquipRedMessage()
    {
        string name = "role/oneEquip";
        int RedIndex = -1;
        List<User_pet> listData = DataPort.pet.GetUserPetsInPosition(FormationType.NORMAL);
        foreach (User_pet up in listData)
        {
            int upCareer = up.BasePet.career;
            for (int i = 0; i < 6; i++)
            {
                int type = i + 1;
                User_equip ue = DataPort.equip.GetMostPowerfulEquip(upCareer, type, false);
                User_equip inUpEquip = up.Equips.Find((User_equip d) =>
                {
                    return d.BaseEquip.type == type;
                });
                if (ue != null)
                {
                    if (inUpEquip != null)
                    {
                        if (ue.SortOrder > inUpEquip.SortOrder)
                        {
                            RedIndex = 1;
                            break;
                        }
                    }
                    else
                    {
                        RedIndex = 1;
                        break;
                    }
                }
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onRoleOneEquipNew != null)
        {
            rma.onRoleOneEquipNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// RedIndex stays -1, so while the gate is open the node is written 0 and listeners hear false.
    /// </summary>
    void UpdateActivityNewMoneyBowlReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/moneyBowl";
        int RedIndex = -1;
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onActivityNewMoneyBowlNew != null)
        {
            rma.onActivityNewMoneyBowlNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Same fixed result as the money bowl node.
    /// </summary>
    void UpdateActivityNewOnePieceBuyReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/onePieceBuy";
        int RedIndex = -1;
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onActivityNewOnePieceBuyNew != null)
        {
            rma.onActivityNewOnePieceBuyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Same fixed result as the money bowl node.
    /// </summary>
    void UpdateActivityNewLimitBuyReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/limitBuy";
        int RedIndex = -1;
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onActivityNewLimitBuyNew != null)
        {
            rma.onActivityNewLimitBuyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Starts at 0 and becomes 1 when GetActionStatus is true. RedIndex is passed directly instead
    /// of through the 1-or-0 mapping used elsewhere.
    /// </summary>
    void UpdateActivityNewPowerGiftReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/powerGift";
        int RedIndex = 0;

        if (DataPort.activity.GetActionStatus())
        {
            RedIndex =1;
        }
        HandlerNewDic(name, RedIndex);
        if (rma.onActivityNewPowerGiftNew != null)
        {
            rma.onActivityNewPowerGiftNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// The Bank flag wins. Failing that, bankTime decides: 0 or -1 means no time is set, and a
    /// bankTime at or before the server clock turns the badge on. Example: bankTime 1000 with
    /// curServerTime 1200 is red, and 900 would not be. TimerUpdateActivity reruns this on each
    /// timer expiry.
    /// </summary>
    void UpdateActivityNewLuckMoneyReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/luckMoney";
        int RedIndex = -1;
        RedIndex = GetRedStatus(RedType.Bank) ? 1 : -1;
        if (RedIndex == -1)
        {
            if (bankTime == 0 || bankTime == -1)
            {
                RedIndex = -1;
            }
            else if (bankTime <= Singleton.Instance.curServerTime)
            {
                RedIndex = 1;
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onActivityNewLuckMoneyNew != null)
        {
            rma.onActivityNewLuckMoneyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Public so other code can set it. -1 means no bank time, and Destroy resets it to -1.
    /// </summary>
    public int bankTime=-1;
    /// <summary>
    /// Mirrors the Consumption flag from the user's red list.
    /// </summary>
    void UpdateActivityNewAddCostReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/addCost";
        int RedIndex = -1;
        bool red = GetRedStatus(RedType.Consumption);
        if (red)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onActivityNewAddCostNew != null)
        {
            rma.onActivityNewAddCostNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Red while activity 18 exists and the puzzle port reports IsRedTip.
    /// </summary>
    void UpdateActivityNewPuzzleRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/puzzle";
        int RedIndex = -1;
        Base_activity ba = DataPort.activity.baseActivList.Find(p => p.id == 18);
        if (ba != null)
        {
            if (DataPort.puzzle.IsRedTip)
            {
                RedIndex = 1;
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.OnActivityNewPuzzleNew != null)
        {
            rma.OnActivityNewPuzzleNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Mirrors the Charge flag from the user's red list.
    /// </summary>
    void UpdateActivityNewAddChargeReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/addCharge";
        int RedIndex = -1;
        bool red = GetRedStatus(RedType.Charge);
        if (red)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onActivityNewAddChargeNew != null)
        {
            rma.onActivityNewAddChargeNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Checks the type-1 sign rows against the first sign record. A status of 3 is red at once. A
    /// status of 0 is red when the stored sign date is earlier than today and this row is the day
    /// right after the last signed day.
    /// </summary>
    void UpdateActivityDaySignReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/plan/daySign";
        int RedIndex = -1;
        List<Base_sign> _list = DataPort.sign.BaseListBuyType(1);
        foreach (Base_sign bs in _list)
        {
            int days = bs.day;
            bool isWeek = bs.type == 1 ? false : true;
            string[] bsPrize = bs.prize.ToArray(',', true, true);
            // isWeek selects weekStatus, weekTime and weekSignNum instead of the day fields.
            // GetDataAll()[0] must exist, and the status array needs at least days entries.
            string[] dayStatus = isWeek ? DataPort.sign.GetDataAll()[0].weekStatus : DataPort.sign.GetDataAll()[0].daysStatus;
            int dayTime = isWeek ? DataPort.sign.GetDataAll()[0].weekTime : DataPort.sign.GetDataAll()[0].daysTime;
            int daysSignNum = isWeek ? DataPort.sign.GetDataAll()[0].weekSignNum : DataPort.sign.GetDataAll()[0].daysSignNum;
            string curStatus = dayStatus[days - 1];
            int status = int.Parse(curStatus);

            if (status == 0)
            {
                DateTime dt = Func.GetTime(GameVO.TIME_SERVER_TIMESTAMP.ToString());
                // Month and day are padded to two digits so the date joins into a fixed-width
                // number. Example: month 3 and day 5 become 03 and 05, so the int is the year
                // followed by 0305. It then orders correctly against a dayTime stored in the same
                // layout.
                string Month = dt.Month.ToString().Length == 1 ? "0" + dt.Month : dt.Month.ToString();
                string Day = dt.Day.ToString().Length == 1 ? "0" + dt.Day : dt.Day.ToString();

                int curTime = dayTime;
                int nowTime = int.Parse(dt.Year.ToString() + Month + Day);

                // Example: daysSignNum 4 means days 1 to 4 are signed, so only the row for day 5
                // can be red.
                if (curTime < nowTime && daysSignNum + 1 == days && status == 0)
                {
                    RedIndex = 1;
                    break;
                }
            }
            else if (status == 3)   //补签状态
            {
                RedIndex = 1;
                break;
            }
        }

        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onActivityPlanDaySignNew != null)
        {
            rma.onActivityPlanDaySignNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Writes activity/plan/daySign from the MonthSign flag. This is the method that
    /// UpdateMessageByName and UpdateAll use for that node.
    /// </summary>
    void UpdateActivityMthSignReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/plan/daySign";
        int RedIndex = -1;
        bool red = GetRedStatus(RedType.MonthSign);
        if (red)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onActivityPlanDaySignNew != null)
        {
            rma.onActivityPlanDaySignNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the WeekSign flag from the user's red list.
    /// </summary>
    void UpdateActivityNewServerSignReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/serverSign";
        int RedIndex = -1;
        bool red = GetRedStatus(RedType.WeekSign);
        if (red)
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onActivityNewServerSignNew != null)
        {
            rma.onActivityNewServerSignNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. Red when any pet passes IsPetCanCallUp. FindIndex gives -1 when no pet passes or
    /// the list is empty.
    /// </summary>
    public void UpdateRoleBagCardReadMessage()
    {
        string name = "role/bag/card";
        int RedIndex = -1;
        int[] type = new int[] { 3 };
        List<User_pet> listPetData = DataPort.pet.GetAllUserPet();
        if (listPetData != null)
        {
            RedIndex = listPetData.FindIndex((User_pet d) =>
            {
                return DataPort.pet.IsPetCanCallUp(d);
            });
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onBagCardNew != null)
        {
            rma.onBagCardNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
	
	/// <summary>
	/// Checks items of type 3. Red when an item's count reaches the num field in its base
	/// propertyData. Example: 12 owned against a required 10 is red. That JSON field must be
	/// present and integer-valued for the cast to succeed.
	/// </summary>
	public void UpdateRoleBagMaterialReadMessage()
	{
	    string name = "role/bag/material";
		int RedIndex = -1;
		List<User_item> listData = DataPort.item.GetAllUserByType(new int[]{3});
	    RedIndex = listData.FindIndex(d =>
	        {
	            JsonData json = d.BaseItem.propertyData;
	           return d.num >= (int)json["num"];
	        });
		HandlerNewDic(name,RedIndex != -1 ? 1 : 0, 0);
		if(rma.onBagMaterialNew!=null)
	    {
	        rma.onBagMaterialNew(dicHasRed[name] == 1 ? true : false, -1);
	    }
	}
	
    /// <summary>
    /// Aggregates the role/bag/ keys and fires true or false without writing its own key.
    /// </summary>
    public void UpdateRoleBagReadMessage()
    {
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("role/bag/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                if (rma.onBagNew != null)
                {
                    rma.onBagNew(true, -1);
                }
                break;
            }
        }
        if (HasNew)
        {
            return;
        }
        if (rma.onBagNew != null)
        {
            rma.onBagNew(false, -1);
        }
    }

    /// <summary>
    /// Red when any daily mission has status 1, with HasGetBox as the fallback.
    /// </summary>
    public void UpdateMissionTodayReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.r日常任务))
        {
            return;
        }
        string name = "mission/today";
        int RedIndex = DataPort.missionDaily.GetAllUserMission().FindIndex(d =>
        {
            return d.status == 1;
        });
        if (RedIndex == -1)
        {
            RedIndex = DataPort.missionDaily.HasGetBox() ? 1 : -1;
        }

        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onMissionTodayNew != null)
        {
            rma.onMissionTodayNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// Red when a mission with base data is not yet received, has status 1 and has progress of at
    /// least c_num. Missions without BaseMission never count.
    /// </summary>
    public void UpdateMissionNormalReadMessage()
    {
        string name = "mission/normal";
        int RedIndex = DataPort.mission.GetAllUserMission().FindIndex(d =>
        {
            if (d.BaseMission != null)
            {
                return !d.isReceive && d.status == 1 && d.progress >= d.BaseMission.c_num;
            }
            return false;
        });

        HandlerNewDic(name, RedIndex != -1 ? 1 : 0, 0);
        if (rma.onMissionNormalNew != null)
        {
            rma.onMissionNormalNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }


    /// <summary>
    /// Aggregates the shop/ keys and fires without writing.
    /// </summary>
    public void UpdateShopReadMessage()
    {
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("shop/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                if (rma.onShopNew != null)
                {
                    rma.onShopNew(true, -1);
                }
                break;
            }
        }
        if (HasNew)
        {
            return;
        }
        if (rma.onShopNew != null)
        {
            rma.onShopNew(false, -1);
        }
    }
    /// <summary>
    /// 晶石商店
    /// </summary>
    public void UpdateShopSilverReadMessage()
    {
        // index comes from the shop/silver one-shot flag. With no flag, isNew stays true and the
        // node is written 0 without a slot check. With flag 1, the node is written 1. With flag 0,
        // the clock is tested against every slot.
        if (!IsEnoughLvOpen(BtnFuncCellType.j晶石商店))
        {
            return;
        }
        string name = "shop/silver";
        int index = 0;
        bool isNew =true;
        if (dicOneHasRed.ContainsKey(name))
        {
            index = dicOneHasRed[name];
            if (index == 0)
            {
                isNew = false;
            }
        }
        if (!isNew)
        {
            for (int i = 0; i < SilverRefresh.Length; i++)
            {
                int curTime = Singleton.Instance.curServerTime;
                int dayZero = Singleton.Instance.dayZero;
                int slot = SilverRefresh[i];
                // Example: offset 43201 from dayZero gives |43201 - 43200| = 1, which is inside
                // the window. 43203 gives 3 and misses.
                int spanMin = Math.Abs((curTime - dayZero) - slot);
                if (spanMin <= 1)
                {
                    // Saving 1 lets init restore the badge later through GetRed, and the flag
                    // keeps it up until something clears it.
                    SaveRedRecord(DataPort.user.GetUser().uid.ToString(), name, string.Empty, 1);
                    index = 1;
                    HandlerNewDic(name, index, 1);
                }
            }
        }
        // The final write uses whatever index ended as: the flag value, or 1 after a slot hit.
        HandlerNewDic(name, index, 0);
        if (rma.onShopSilverNew != null)
        {
            rma.onShopSilverNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// 竞技商店
    /// </summary>
    public void UpdateShopLadderReadMessage(bool forceRed = false)
    {
        // Same logic as the silver shop, using LadderRefresh, the shop/ladder flag and its record.
        // forceRed does not enter the computation.
        if (!IsEnoughLvOpen(BtnFuncCellType.j竞技商店))
        {
            return;
        }
        string name = "shop/ladder";
        int index = 0;
        bool isNew = true;
        if (dicOneHasRed.ContainsKey(name))
        {
            index = dicOneHasRed[name];
            if (index == 0)
            {
                isNew = false;
            }
        }
        if (!isNew)
        {
            for (int i = 0; i < LadderRefresh.Length; i++)
            {
                int curTime = Singleton.Instance.curServerTime;
                int dayZero = Singleton.Instance.dayZero;
                int slot = LadderRefresh[i];
                int spanMin = Math.Abs((curTime - dayZero) - slot);
                if (spanMin <= 1)
                {
                    SaveRedRecord(DataPort.user.GetUser().uid.ToString(), name, string.Empty, 1);
                    index = 1;
                    HandlerNewDic(name, index, 1);
                }
            }
        }
        HandlerNewDic(name, index, 0);
        if (rma.onShopLadderNew != null)
        {
            rma.onShopLadderNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. Red only while the user's firstCall is set and a hero can be called. It writes -1
    /// when off.
    /// </summary>
    void UpdateBagCardCallReadMessage()
    {
        string name = "role/bag/card/call";
        bool HasNew = DataPort.user.GetUser().firstCall && DataPort.pet.IsHasCanCallHero();
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onBagCardCallNew != null)
        {
            rma.onBagCardCallNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Writes -1 rather than 0 when activity 9 is missing or has ended.
    /// </summary>
    void UpdateActivityLimitTimeActivityReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t特惠))
        {
            return;
        }
        string name = "activity/new/limitTimeActivity";
        int RedIndex = -1;
        // Activity 9 shows its badge while not ended.
        Base_activity ba = DataPort.activity.baseActivList.Find((Base_activity p) =>
        {
            return p.id == 9;
        });
        if (ba != null)
        {
            if (!ba.IsEnd)
            {
                RedIndex = 1;
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : -1, 0);
        if (rma.onActivityNewLimitTimeActivityNew != null)
        {
            rma.onActivityNewLimitTimeActivityNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates every key containing activity/, including activity/new, activity/plan/daySign and
    /// activity/firstCharge. It fires without writing.
    /// </summary>
    public void UpdateActivityRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h活动总按钮))
        {
            return;
        }
        string name = "activity";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onActivityNew != null)
        {
            rma.onActivityNew(HasNew ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the Ladder flag from the user's red list.
    /// </summary>
    public void UpdateCopyActLadderRecordReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.j竞技场))
        {
            return;
        }

        int RedIndex = -1;
        string name = "ladder/record";
        if (GetRedStatus(RedType.Ladder))
        {
            RedIndex = 1;
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : 0);
        if (rma.onLadderRecordNew != null)
        {
            rma.onLadderRecordNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates the copyAct/tower/ keys: sweep, getWeek and getWeek/awards.
    /// </summary>
    public void UpdateCopyActTowerReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t通天魔塔))
        {
            return;
        }
        string name = "copyAct/tower";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("copyAct/tower/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCopyActTowerNew != null)
        {
            rma.onCopyActTowerNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// Red when the main tower has positive oldpart and num and the current layer is above 5.
    /// Missing tower or layer data leaves it off.
    /// </summary>
    public void UpdateCopyActTowerSweepReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t通天魔塔))
        {
            return;
        }
        string name = "copyAct/tower/sweep";
        bool HasNew = false;
        User_tower ut = DataPort.tower.GetMainTower();
        User_copyActTower currLayer = DataPort.tower.getCurrLayer();
        if(ut!=null && currLayer!=null)
        {
            if (ut.oldpart > 0 && ut.num > 0 && currLayer.layer > 5)
            {
                HasNew = true;
            }
        }
        

        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onCopyActTowerSweepNew != null)
        {
            rma.onCopyActTowerSweepNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates getWeek/awards.
    /// </summary>
    public void UpdateCopyActTowerGetWeeksReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t通天魔塔))
        {
            return;
        }
        string name = "copyAct/tower/getWeek";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onCopyActTowerGetWeeksNew != null)
        {
            rma.onCopyActTowerGetWeeksNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red when the main tower has a box and isGet is 0.
    /// </summary>
    public void UpdateCopyActTowerGetWeeksAwardsReadMessage()
    {

        if (!IsEnoughLvOpen(BtnFuncCellType.t通天魔塔))
        {
            return;
        }
        string name = "copyAct/tower/getWeek/awards";
        bool HasNew = false;
        User_tower utt = DataPort.tower.GetMainTower();
        if (utt.box > 0 && utt.isGet == 0)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onCopyActTowerGetWeeksAwardsNew != null)
        {
            rma.onCopyActTowerGetWeeksAwardsNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Red while the user's ladder count is positive; missing ladder data leaves it off. Unlike
    /// most leaves, the delegate receives HasNew directly.
    /// </summary>
    public void UpdateCopyActLadderReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.j竞技场))
        {
            return;
        }
        bool HasNew = false;
        string name = "copyAct/ladder";

        if (DataPort.ladder.userLadder != null)
        {
            HasNew = DataPort.ladder.userLadder.count > 0 ? true : false;
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCopyActLadderNew != null)
        {
            rma.onCopyActLadderNew(HasNew ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. The TW language reads IsHeroFreeTW, and every other language reads IsHeroFree.
    /// </summary>
    public void UpdateCardHeroReadMessage()
    {
        string name = "card/hero";
        bool HasNew = LanguageConfig.ID == LanguageType.TW ? DataPort.box.IsHeroFreeTW : DataPort.box.IsHeroFree;
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCardHeroNew != null)
        {
            rma.onCardHeroNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Needs both the BoxPump flag and the TW language. Other languages keep it off.
    /// </summary>
    public void UpdateCardTimeRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z限时召唤))
        {
            return;
        }
        string name = "card/time";
        bool HasNew = GetRedStatus(RedType.BoxPump) && LanguageConfig.ID == LanguageType.TW;
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCardTimeNew != null)
        {
            rma.onCardTimeNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors IsDrawFree from the box port.
    /// </summary>
    public void UpdateCardDrawRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.t图鉴抽卡))
        {
            return;
        }
        string name = "card/draw";
        bool HasNew = DataPort.box.IsDrawFree;
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCardDrawNew != null)
        {
            rma.onCardDrawNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors IsEquipFree from the box port.
    /// </summary>
    public void UpdateCardEquipReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.c抽卡装备))
        {
            return;
        }
        string name = "card/equip";
        bool HasNew = DataPort.box.IsEquipFree;
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onCardEquipNew != null)
        {
            rma.onCardEquipNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Scans any key containing card/ and fires without writing.
    /// </summary>
    public void UpdateCardsReadMessage()
    {
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("card/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onCardsNew != null)
        {
            rma.onCardsNew(HasNew ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates keys containing menu/ride/, which are hatch and rise. It writes the result to
    /// both menu/ride and role/ride, so the menu scan and the role scan each see it.
    /// </summary>
    public void UpdateMenuRideReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z坐骑))
        {
            return;
        }
        string name = "menu/ride";
        string name2 = "role/ride";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        HandlerNewDic(name2, HasNew ? 1 : 0, 0);
        if (rma.onMenuRideNew != null)
        {
            rma.onMenuRideNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red when an unhatched ride (lv 0) has a positive hatchTime that has been reached. Example:
    /// hatchTime 500 with curServerTime 600 counts, and at 450 it does not.
    /// </summary>
    public void UpdateMenuRideHatchReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z坐骑))
        {
            return;
        }
        string name = "menu/ride/hatch";
        bool HasNew = false;
        int curTime = Singleton.Instance.curServerTime;
        User_ride ur = DataPort.ride.GetUserRides(true).Find((User_ride d) =>
        {
            return d.lv == 0 && d.hatchTime > 0 && !(curTime - d.hatchTime < 0);
        });
        if (ur != null)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMenuRideHatchNew != null)
        {
            rma.onMenuRideHatchNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Scans any key containing menu, not only menu/ children. That covers menu/mail,
    /// menu/title/flower, the menu/social nodes, menu/ride and menu/maid. It only fires the
    /// delegate.
    /// </summary>
    public void UpdateMenuReadMessage()
    {
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("menu") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onMenuNew != null)
        {
            rma.onMenuNew(HasNew ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the Mail flag from the user's red list.
    /// </summary>
    public void UpdateMenuMailReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.y邮件))
        {
            return;
        }
        string name = "menu/mail";
        bool HasNew = false;

        if (GetRedStatus(RedType.Mail))
        {
            HasNew = true;
        }

        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMailNew != null)
        {
            rma.onMailNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// No gate. Red when CanReceiveAwards is true.
    /// </summary>
    public void UpdateVipReadMessage()
    {
        string name = "vip";
        bool HasNew = DataPort.vip.CanReceiveAwards();
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onVipNew != null)
        {
            rma.onVipNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates the mission/ keys and fires without writing.
    /// </summary>
    public void UpdateMissionReadMessage()
    {
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("mission/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                if (rma.onMissionNew != null)
                {
                    rma.onMissionNew(true, -1);
                }
                break;
            }
        }
        if (HasNew)
        {
            return;
        }
        if (rma.onMissionNew != null)
        {
            rma.onMissionNew(false, -1);
        }
    }

    /// <summary>
    /// Red when the farm port reports something ready to gather.
    /// </summary>
    public void UpdateFarmReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.z庄园种植))
        {
            return;
        }
        string name = "farm";
        bool HasNew = DataPort.farm.isCanGather();
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onFarmNew != null)
        {
            rma.onFarmNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Red from its own one-shot flag equal to 1, or from any menu/social/ child. It writes with
    /// the default type 0.
    /// </summary>
    public void UpdateMenuSocialReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social";
        bool HasNew = false;
        if (dicOneHasRed.ContainsKey(name) && dicOneHasRed[name] == 1)
        {
            HasNew = true;
        }
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("menu/social/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onMenuSocialNew != null)
        {
            rma.onMenuSocialNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the FriendApply flag from the user's red list.
    /// </summary>
    public void UpdateMenuSocialMakeFriendReadMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/makeFriend";
        bool HasNew = GetRedStatus(RedType.FriendApply);
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMenuSocialMakeFriendNew != null)
        {
            rma.onMenuSocialMakeFriendNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    public void UpdateMenuSocialOneKeySendReadMessage()
    {
    }

    /// <summary>
    /// Mirrors the FriendAction flag from the user's red list.
    /// </summary>
    public void UpdateMenuSocialRequestRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.h好友))
        {
            return;
        }
        string name = "menu/social/request";
        bool HasNew=GetRedStatus(RedType.FriendAction);
        HandlerNewDic(name, HasNew? 1 : 0, 0);
        if (rma.onMenuSocialRequestNew != null)
        {
            rma.onMenuSocialRequestNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Compares total hero fight power with the fight value in the base_power_award row for the
    /// next fight level.
    /// </summary>
    void UpdateHeroAddFightPowerRedMessage()
    {
        string name = "hero/addFightPower";
        bool HasNew = false;
        int num = DataPort.pet.GetAllHeroPetFight();
        Base_power_award bp = Singleton.Instance.DBH.SelectFirstDB<Base_power_award>("base_power_award", "lv = " + (DataPort.user.data.fightlv + 1), string.Empty);
        // Example: 9000 against 10000 gives 0.9, so no badge. 10000 or more gives 1 or above. With
        // no row for that level, the ratio is taken as 1 and the badge shows.
        float red = bp == null ? 1f : (float)num / (float)bp.fight;
        if (red >= 1)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onHeroAddFightPowerNew != null)
        {
            rma.onHeroAddFightPowerNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }
    /// <summary>
    /// Works over non-role pets. Red if any can be called up. Otherwise, among pets with lv above
    /// 0, red if any can rise a star, equip a rune, upgrade a god, fill a gem slot or level a
    /// skill, each behind its own open check.
    /// </summary>
    void UpdateHeroRedMessage()
    {
        string name = "hero";
        bool HasNew = false;
        List<User_pet> listData = DataPort.pet.GetAllUserPet().FindAll((User_pet d) =>
        {
            return !d.IsRole();
        });

        int index = listData.FindIndex((User_pet d) =>
        {
            return DataPort.pet.IsPetCanCallUp(d);
        });
        if (index != -1)
        {
            HasNew = true;
        }

        if (!HasNew)
        {
            List<User_pet> listData2 = listData.FindAll((User_pet d) =>
            {
                return d.lv > 0 && !d.IsRole();
            });
            User_pet up;
            for (int i = 0; i < listData2.Count; i++)
            {
                up = listData2[i];
                if (OpenFunc.IsOpen(BtnFuncCellType.y英雄升星)
                    && DataPort.pet.IsPetCanRiseUp(up))
                {
                    HasNew = true;
                    break;
                }
                if (OpenFunc.IsOpen(BtnFuncCellType.y英雄符文)
                    && DataPort.pet.IsCanEquipRune(up))
                {
                    HasNew = true;
                    break;
                }
                if(OpenFunc.IsOpen(BtnFuncCellType.y英雄神灵))
                {
                    if(DataPort.pet.IsGodCanUpgrade(up) || DataPort.pet.IsPetGodCanUpgrade(up))
                    {
                        HasNew = true;
                        break;
                    }
                }
                if (CheckForHeroGemRedMessage(up))
                {
                    HasNew = true;
                    break;
                }
                if (CheckHeroSkillRedMessage(up))
                {
                    HasNew = true;
                    break;
                }

            }
            // Last fallback: a positioned pet at least 5 levels below the role, with exp bottles
            // in the bag and leveling open. Example: role level 40 and a pet at 35 give a gap of
            // 5, which qualifies.
            if (!HasNew)
            {
                List<User_pet> listUpData = listData2.FindAll((User_pet d) =>
                {
                    return d.position > 0 && DataPort.user.Role.lv - d.lv >= 5;
                });
                List<User_item> listExpBottle = DataPort.item.GetAllExpBottle();
                if (OpenFunc.IsOpen(BtnFuncCellType.y英雄升级)
                    && listExpBottle.Count > 0 && listUpData.Count > 0)
                {
                    HasNew = true;
                }
            }
        }

        // Runs even when HasNew is already true. It can only turn the badge on.
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("hero/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onHeroNew != null)
        {
            rma.onHeroNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// Checks every god entry in godGem and returns true at the first god with a gem slot that
    /// would show a badge.
    /// </summary>
    public bool CheckForHeroGemRedMessage(User_pet up)
    {
        string[] godGem = up.godGem;
        for (int i = 0; i < godGem.Length; i++)
        {
            if (CheckForHeroGemRedMessage(up, i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each god has three gem slots, indexes 0 to 2.
    /// </summary>
    public bool CheckForHeroGemRedMessage(User_pet up, int godIndex)
    {
        string[] godGem = up.godGem;
        for (int i = 0; i < 3; i++)
        {
            if (CheckForHeroGemRedMessage(godGem[godIndex], godIndex, i, up.upgrade))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Decides one slot. godGemStr is a comma list of gem ids for this god, and it must hold an
    /// entry at godGemIndex. The slot is off when its OpenNeed exceeds upgrade, or when its id is
    /// -1. Id 0 marks an empty slot, and any other id is a socketed gem.
    /// </summary>
    public bool CheckForHeroGemRedMessage(string godGemStr, int godIndex, int godGemIndex,int upgrade)
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.y英雄宝石))
        {
            return false;
        }
        string[] godGems = godGemStr.ToArray(',', true, true);
        int godGemCount = godGems.Length;
        {
            bool reTemp = false;
            string gemid = godGems[godGemIndex];
            List<int> type = new List<int>();
            // Collects the types of gems already socketed in this god, for the one-per-type rule
            // below.
            for (int i = 0; i < godGems.Length; i++)
            {
                Base_gem bg2 = DataPort.gem.ListBaseGem.Find((Base_gem d) =>
                {
                    return d.id.ToString() == godGems[i];
                });
                if (bg2 != null)
                {
                    type.Add(bg2.type);
                }
            }
            Base_god baseGod = DataPort.pet.ListBaseGod.Find((Base_god d) =>
            {
                return d.id == godIndex + 1;
            });
            if (baseGod != null)
            {
                if (int.Parse(baseGod.OpenNeed[godGemIndex]) > upgrade)
                {
                    return false;
                }
                // Candidates are owned gems with num above 0 whose type number appears as a
                // substring of the god's gem string.
                List<User_gem> listUgData = DataPort.gem.GetAllUserGem().FindAll((User_gem d) =>
                {
                    return baseGod.gem.IndexOf(d.BaseGem.type.ToString()) != -1 && d.num > 0;
                });
                if (gemid == "-1")
                {
                    return false;
                }
                // Empty slot: red when nothing is socketed yet and a candidate exists, or when a
                // candidate is absent from the list and has a type not yet socketed.
                if (gemid == "0")
                {
                    if (type.Count == 0 && listUgData.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        List<User_gem> list = listUgData.FindAll((User_gem d) =>
                        {
                            return godGemStr.IndexOf(d.gid.ToString()) == -1 && type.FindIndex((int dd) =>
                            {
                                return dd == d.BaseGem.type;
                            }) == -1;
                        });
                        if (list.Count > 0)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    Base_gem bg = DataPort.gem.ListBaseGem.Find((Base_gem d) =>
                    {
                        return d.id.ToString() == gemid;
                    });
                    if (bg != null)
                    {
                        // A gem with no next stone ends the check for this slot with false.
                        if (bg.nextStoneID == 0)
                        {
                            return false;
                        }
                        // Owning two or more of the same gem is enough to show the badge.
                        User_gem ug = DataPort.gem.GetUserGemByGid(bg.id);
                        if (ug != null)
                        {
                            if (ug.num >= 2)
                            {
                                return true;
                            }
                        }
                        // Otherwise, a candidate of a higher level that is owned and not already
                        // in the list turns the badge on. With no owned higher gem, the slot is
                        // off.
                        List<User_gem> list = listUgData.FindAll((User_gem d) =>
                        {
                            return d.BaseGem.lv > bg.lv;
                        });
                        List<User_gem> listNum = list.FindAll((User_gem d) =>
                        {
                            return d.num > 0;
                        });
                        if (listNum.Count<= 0)
                        {
                            return false;
                        }
                        else
                        {
                            listNum = listNum.FindAll((User_gem d) =>
                            {
                                return godGemStr.IndexOf(d.BaseGem.id.ToString()) == -1;
                            });
                            if (listNum.Count > 0)
                            {
                                return true;
                            }
                        }
                    }
                    // Reached when the socketed gem is not in ListBaseGem, or when the higher gems
                    // are all already in the list. The empty-slot rules then apply.
                    if (type.Count == 0 && listUgData.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        List<User_gem> list = listUgData.FindAll((User_gem d) =>
                        {
                            return godGemStr.IndexOf(d.gid.ToString()) == -1 && type.FindIndex((int dd) =>
                            {
                                return dd == d.BaseGem.type;
                            }) == -1;
                        });
                        if (list.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True for a positioned hero when the user's skillCount has reached maxHeroSkill and some
    /// skill has a level above 0, below 60 and below the hero's level.
    /// </summary>
    public bool CheckHeroSkillRedMessage(User_pet up)
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.y英雄技能))
        {
            return false;
        }
        if (up.position > 0)
        {
            int cn = DataPort.user.GetUser().skillCount;
            if (cn >= DataPort.BaseInit.maxHeroSkill)
            {
                List<User_skill> us = up.Skills.FindAll((User_skill d) =>
                {
                    return up.lv > d.lv && d.lv > 0 && d.lv < 60;
                });
                if (us.Count > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// HasNew is fixed at false, so once the gate is open the node is written 0 and listeners hear
    /// false. up is not read.
    /// </summary>
    public void UpdateHeroRuneRedMessage(User_pet up=null)
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.y英雄符文))
        {
            return;
        }
        string name = "hero/rune";
        bool HasNew = false;

        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onHeroRuneNew != null)
        {
            rma.onHeroRuneNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// Needs the first-charge function and charging enabled. Charged but not claimed is red, and
    /// claimed is off. Never charged falls back to today's record, which init creates as 1 and
    /// clicks set to 0.
    /// </summary>
    public void UpdateActivityFirstChargeRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.s首充)||!GameConfig.canCharge)
        {
            return;
        }
        bool HasNew = false;
        string name = "activity/firstCharge";
        if (DataPort.user.data.totalCharge > 0 && !DataPort.user.data.getFirst)
        {
            HasNew = true;
        }
        else if (DataPort.user.data.getFirst)
        {
            HasNew = false;
        }
        else
        {
            int firstChargeSign = ReadRedRecord(DataPort.user.GetUser().uid.ToString(), "activity/firstCharge", Singleton.Instance.dayZero.ToString());
            if (firstChargeSign == 1)
            {
                HasNew = true;
            }
        }

        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onFirstChargeNew != null)
        {
            rma.onFirstChargeNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }
    /// <summary>
    /// 买回
    /// </summary>
    public void UpdateMissionReBuyReadMessage()
    {
        // Red only when today's buy-back record is 1 and HasBuyBack is true.
        if (!OpenFunc.IsOpen(BtnFuncCellType.r日常任务))
        {
            return;
        }
        bool HasNew = false;
        string name = "mission/buyBack";
        int value = ReadRedRecord(DataPort.user.GetUser().uid.ToString(), "mission/buyBack", Singleton.Instance.dayZero.ToString());
        if (value == 1 && DataPort.bugBack.HasBuyBack())
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0, 0);
        if (rma.onMissionReBuyNew != null)
        {
            rma.onMissionReBuyNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    public void UpdateHeroGodRedMessage(User_pet up=null)
    {
    }

    /// <summary>
    /// Aggregates the role/upgradeSkill/ keys and fires without writing.
    /// </summary>
    public void UpdateRoleUpgradeSkillRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.z主角技能))
        {
            return;
        }
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("role/upgradeSkill/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onRoleUpgradeSkillNew != null)
        {
            rma.onRoleUpgradeSkillNew(HasNew ? true : false, -1);
        }

    }

    /// <summary>
    /// roleCanStudy is refreshed by the study update. When roleAllSkillTop is true, it suppresses
    /// the study badge.
    /// </summary>
    bool roleCanStudy = false;
    bool roleAllSkillTop = false;

    /// <summary>
    /// Red when the role can study or upgrade a skill and roleAllSkillTop is false. The 1 or 0 goes
    /// straight to HandlerNewDic.
    /// </summary>
    private void UpdateRoleUpgradeSkillStudyRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.z主角技能))
        {
            return;
        }
        string name = "role/upgradeSkill/study";
        User_pet up = DataPort.user.Role;
        roleCanStudy = DataPort.pet.IsPetCanStudySkill(up);
        var roleCanUp = DataPort.pet.IsPetCanUpgradeSkills(up);
        int HasNew = (roleCanStudy || roleCanUp) && !roleAllSkillTop ? 1 : 0;
        
        HandlerNewDic(name, HasNew);
        if (rma.onRoleUpgradeSkillStudyNew != null)
        {
            rma.onRoleUpgradeSkillStudyNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }
    private void UpdateRoleUpgradeSkillTimeRedMessage()
    {
    }

    /// <summary>
    /// Red when the role's ride is below lvMax and the user has both the gold and the food the next
    /// level costs. Example: a cost of 500 gold and 20 food with 600 gold and 20 food owned is red,
    /// and 19 food is not.
    /// </summary>
    public void UpdateRideCanRiseRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.z坐骑))
        {
            return;
        }
        string name = "menu/ride/rise";
        bool HasNew = false;
        User_ride ur = DataPort.user.Role.UserRide;
        if (ur != null)
        {
            if (ur.lv < ur.BaseRide.lvMax)
            {
                int coin = DataPort.ride.GetRideNextCostCoin(ur.BaseRide, ur.lv + 1);
                int food = DataPort.ride.GetRideNextCostFood(ur.BaseRide, ur.lv + 1);
                if (DataPort.user.GetUser().gold >= coin && DataPort.user.GetUser().food >= food)
                    HasNew = true;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onMenuRideRiseNew != null)
        {
            rma.onMenuRideRiseNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// 英雄升星和等级数据更新
    /// </summary>
    public void UpdateRolePropertyGrowRedMessage()
    {
        // Red when the role pet can rise a star.
        if (!OpenFunc.IsOpen(BtnFuncCellType.z主角升星))
        {
            return;
        }
        string name = "role/property/grow";
        bool HasNew = DataPort.pet.IsPetCanRiseUp(DataPort.user.Role);
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onRolePropertyGrowNew != null)
        {
            rma.onRolePropertyGrowNew(dicHasRed[name] == 1 ? true : false, -1);
        }

    }

    /// <summary>
    /// Scans every key containing role/, including role/maid, role/ride, role/bag/... and
    /// role/property/.... It fires without writing.
    /// </summary>
    private void UpdateRoleReadMessage()
    {
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf("role/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onRoleNew != null)
        {
            rma.onRoleNew(HasNew ? true : false, -1);
        }
    }

    /// <summary>
    /// 公会战中公会按钮上的红点 ===BaseTongue_Red
    /// </summary>
    public void UpdateGuildGameRedMessage()
    {
        // Aggregates the guild/game/ keys, including the battle nodes, and fires without writing.
        if (!OpenFunc.IsOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/game";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (rma.onGuildGameNew != null)
        {
            rma.onGuildGameNew(HasNew, -1);
        }
    }

    /// <summary>
    /// =========================公会所有红点
    /// </summary>
    public void UpdateGuildRedMessage()
    {
        // Red from any guild/ child or, failing that, the GuildJoine flag. It writes guild and
        // fires with HasNew.
        if (!OpenFunc.IsOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        if (!HasNew)
        {
                if (GetRedStatus(RedType.GuildJoine))
                {
                    HasNew = true;
                }
        }
        
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onGuildNew != null)
        {
            rma.onGuildNew(HasNew, -1);
        }

    }

    /// <summary>
    /// =========================公会 BaseTongue_GuessonRed
    /// </summary>
    public void UpdateGuildGameGuessRedMessage()
    {
        // The GuildGuess flag comes first. Otherwise, while inside a guild and with a guess game
        // port, the node is red while guesses remain.
        if (!OpenFunc.IsOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/game/guess";
        bool HasNew = false;
        if (GetRedStatus(RedType.GuildGuess))
        {
            HasNew = true;
        }
        if (!HasNew)
        {
            if (DataPort.guild.userGuild != null)
            {
                if (DataPort.guessGame != null)
                {
                    HasNew = DataPort.guessGame.IsHasTimes();//竞猜次数
                }
            }
        }

        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onGuildGameGuessNew != null)
        {
            rma.onGuildGameGuessNew(HasNew, -1);
        }
    }
    /// <summary>
    /// =========================公会 世界首领按钮红点 == BaseTongue_BossEnterRed
    /// </summary>
    public void UpdateGuildGameWorldBossRedMessage()
    {
        // Mirrors the GuildBoss flag. The delegate receives HasNew directly.
        if (!OpenFunc.IsOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/game/worldBoss";
        bool HasNew = GetRedStatus(RedType.GuildBoss);
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onGuildGameWorldBossNew != null)
        {
            rma.onGuildGameWorldBossNew(HasNew, -1);
        }
    }

    /// <summary>
    /// Mirrors the GuildWorship flag and writes -1 when off.
    /// </summary>
    void UpdateGuildGameManitoRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/game/mantio";
        bool HasNew = GetRedStatus(RedType.GuildWorship);
        HandlerNewDic(name, HasNew ? 1 : -1);
        if (rma.onGuildGameManitoNew != null)
        {
            rma.onGuildGameManitoNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Aggregates the guild/chat/ keys and writes -1 when off.
    /// </summary>
    void UpdateGuildChatRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/chat";
        bool HasNew = false;
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : -1);
        if (rma.onGuildChatNew != null)
        {
            rma.onGuildChatNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// Red when the shared guild chat flag is positive. It writes both guild/chat/gline and
    /// chat/guild, so the chat scan and the guild chat scan both see it. The delegate receives
    /// RedIndex == 1 directly.
    /// </summary>
    void UpdateGuildChatGLineRedMessage()
    {
        if (!IsEnoughLvOpen(BtnFuncCellType.g公会))
        {
            return;
        }
        string name = "guild/chat/gline";
        string name2 = "chat/guild";
        int RedIndex = -1;
        if (dicOneHasRed.ContainsKey(name))
        {
            if (dicOneHasRed[name] > 0)
            {
                RedIndex = 1;
            }
        }
        HandlerNewDic(name, RedIndex != -1 ? 1 : -1, 0);
        HandlerNewDic(name2, RedIndex != -1 ? 1 : -1, 0);
        if (rma.onGuildChatGLineNew != null)
        {
            rma.onGuildChatGLineNew(RedIndex == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// Mirrors the ActionGet flag and writes -1 when off.
    /// </summary>
    void UpdateActionGiftRedMessage()
    {
        string name = "actionGet";
        bool HasNew = GetRedStatus(RedType.ActionGet);
        HandlerNewDic(name, HasNew ? 1 : -1, 0);
        if (rma.onActionGetNew != null)
        {
            rma.onActionGetNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }


    /// <summary>
    /// Aggregates the artifact/ leaves, writes the node and fires with HasNew.
    /// </summary>
    void UpdateArtifactRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器))
        {
            return;
        }
        bool HasNew = false;
        string name = "artifact";
        foreach (var item in dicHasRed.Keys)
        {
            if (item.IndexOf(name + "/") != -1 && dicHasRed[item] == 1)
            {
                HasNew = true;
                break;
            }
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onArtifactNew != null)
        {
            rma.onArtifactNew(HasNew, -1);
        }
    }

    /// <summary>
    /// Red when an artifact can be activated or any artifact disk is red.
    /// </summary>
    void UpdateArtifactActiveRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器))
        {
            return;
        }
        bool HasNew = DataPort.artifact.IsCheckArtifactActivity() || DataPort.artifact.IsArtifactDiskRed();
        string name = "artifact/active";
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onArtifactActiveNew != null)
        {
            rma.onArtifactActiveNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// First requires one of souls 1 to 4 to be at max level and activated. It is then red when
    /// IsCheckSoulMax(50) or IsCheckSoulSave holds. &amp;&amp; binds tighter than ||, so the
    /// expression is had &amp;&amp; (max || save).
    /// </summary>
    void UpdateArtifactInputRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器))
        {
            return;
        }
        bool HasNew = false;
        string name = "artifact/input";
        bool had = false;

        for (int i = 1; i <= 4; i++)
        {
            bool fu = DataPort.artifact.IsSoulLvMax(i) && DataPort.artifact.IsSoulActived(i);
            if (fu)
            {
                had = true;
                break;
            }
        }

        HasNew = DataPort.artifact.IsCheckSoulMax(50) && had || DataPort.artifact.IsCheckSoulSave()&&had;

        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onArtifactInputNew != null)
        {
            rma.onArtifactInputNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }

    /// <summary>
    /// IsCheckSoulMax(50) alone decides this node.
    /// </summary>
    void UpdateArtifactInputMaxRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器))
        {
            return;
        }
        bool HasNew = false;
        string name = "artifact/input/max";
        HasNew = DataPort.artifact.IsCheckSoulMax(50);
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onArtifactInputMaxNew != null)
        {
            rma.onArtifactInputMaxNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }


    /// <summary>
    /// With no wish running, a finished wish shows the badge. With neither running nor finished
    /// wishes, it shows when a wish record exists and any artifact passes IsCanWish. A running wish
    /// alongside a finished one also shows it, but a running wish alone does not.
    /// </summary>
    void UpdateArtifactWishRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器))
        {
            return;
        }
        string name = "artifact/wish";
        bool HasNew = false;
        User_artifact_wish uaw = DataPort.artifact.userWish;
        User_artifact_wish_log uawWish = DataPort.artifact.GetUserArtifactWishOnWishing();
        User_artifact_wish_log uawed = DataPort.artifact.GetUserArtifactWishOnWished();
        if (uawWish == null)
        {
            if (uawed == null)
            {
                if (uaw != null)
                {
                    List<User_artifact> list = DataPort.artifact.queueNotSort;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (DataPort.artifact.IsCanWish(list[i]))
                        {
                            HasNew = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                HasNew = true;
            }
        }
        else if (uawed != null)
        {
            HasNew = true;
        }
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.OnArtifactWishNew != null)
        {
            rma.OnArtifactWishNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }
    /// <summary>
    /// IsCheckSoulSave alone decides this node.
    /// </summary>
    void UpdateArtifactInputBuyRedMessage()
    {
        if (!OpenFunc.IsOpen(BtnFuncCellType.mis神器))
        {
            return;
        }
        bool HasNew = false;
        string name = "artifact/input/buy";
        HasNew = DataPort.artifact.IsCheckSoulSave();
        HandlerNewDic(name, HasNew ? 1 : 0);
        if (rma.onArtifactInputBuyNew != null)
        {
            rma.onArtifactInputBuyNew(dicHasRed[name] == 1 ? true : false, -1);
        }
    }


    /// <summary>
    /// type 0 writes dicHasRed and type 1 writes dicOneHasRed. Any other type leaves dic null, and
    /// the ContainsKey call throws.
    /// </summary>
    public void HandlerNewDic(string name, int value, int type = 0)
    {
        Dictionary<string, int> dic = null;
        if (type == 0)
        {
            dic = this.dicHasRed;
        }
        else if (type == 1)
        {
            dic = this.dicOneHasRed;
        }
        if (!dic.ContainsKey(name))
        {
            dic.Add(name, 0);
        }
        dic[name] = value;
    }

    /// <summary>
    /// Returns OpenFunc.IsOpen for the button type. No separate level test is made here.
    /// </summary>
    public bool IsEnoughLvOpen(BtnFuncCellType bfct)
    {
        return OpenFunc.IsOpen(bfct);
    }
    void DestroyEvent()
    {
        rma.Destroy();
    }
    /// <summary>
    /// Tears down in order: the delegate holder, bankTime, the user events hooked in init, the port
    /// events hooked in the constructor, then the dictionaries and the RedMessage_Total timer. The
    /// dictionaries end up null, so this instance must not run update methods afterwards. isInit
    /// stays true, so init will not run again on it either.
    /// </summary>
    public void Destroy()
    {
        DestroyEvent();
        bankTime = -1;
        if (DataPort.user.GetUser() != null)
        {
            DataPort.user.GetUser().OnRedNew -= SetFirstRedActive;
            DataPort.user.GetUser().OnMissionDailyNew -= OnUpdateMissionDaily;
            DataPort.user.GetUser().OnRMBNew -= OnUserRMBNew;
        }
        if (DataPort.user != null)
        {
            DataPort.user.onValueChanged -= onUpdateChatGuild;
        }
        if (HeroSkillReNew.instance != null)
        {
            // Clears the whole callback on HeroSkillReNew, not only a handler this class added.
            HeroSkillReNew.instance.OnActionCall = null;
        }

        // Each removal is skipped when the event currently has no handlers.
        if (DataPort.chat.MyReceived != null)
        {
            DataPort.chat.MyReceived -= onReceiveChatNotice;
        }
        if (DataPort.title.OnReceiveTitle != null)
        {
            DataPort.title.OnReceiveTitle -= onUpdateTitleRec;
        }

        if (DataPort.mail.actionGetMailPrize != null)
        {
            DataPort.mail.actionGetMailPrize -= OnReceiveMail;
        }
        if (DataPort.equip.OnValueChange != null)
        {
            DataPort.equip.OnValueChange -= onUpdateEquip;
        }

        if (DataPort.chat.onReceivedFlower != null)
        {
            DataPort.chat.onReceivedFlower -= onUpdateReceiveFlower;
        }
        if (DataPort.chat.onReceivedPrivate != null)
        {
            DataPort.chat.onReceivedPrivate -= onUpdateReceiveChatPrivate;
        }
        if (DataPort.pet != null)
        {
            DataPort.pet.onValueChanged -= OnUpdateRole;
            DataPort.pet.onUpdateUserFightPower -= onUpdateUserFightPower;
        }
        if (DataPort.newRank != null)
        {
            DataPort.newRank.OnValueChange -= OnUpdateNewRank;
        }
        if (DataPort.chat != null)
        {
            DataPort.chat.onReceivedGuild -= onReceiveGuild;
        }

        dicHasRed.Clear();
        dicOneHasRed.Clear();
        // The timer is cancelled only while the Singleton and its globalTimer are available.
        if (Singleton.isValue && Singleton.Instance.globalTimer != null)
        {
            Singleton.Instance.globalTimer.CancelTimer("RedMessage_Total");
        }
        dicHasRed = null;
        dicOneHasRed = null;
    }

    /// <summary>
    /// Any private message raises the one-shot flag under the plain chat key, then rebuilds chat.
    /// </summary>
    void onUpdateReceiveChatPrivate(string arg1, string arg2, string arg3)
    {
        HandlerNewDic("chat", 1, 1);
        UpdateMessageByName("chat");
    }

    /// <summary>
    /// An equipment change refreshes the three equipment leaves, then role/equip, role/property and
    /// role, leaf first.
    /// </summary>
    void onUpdateEquip()
    {
        DataPort.redMessage.UpdateMessageByName("role/equip/strengthen");
        DataPort.redMessage.UpdateMessageByName("role/equip/stone");
        DataPort.redMessage.UpdateMessageByName("role/equip/refine");
        DataPort.redMessage.UpdateMessageByName("role/equip");
        DataPort.redMessage.UpdateMessageByName("role/property");
        DataPort.redMessage.UpdateMessageByName("role");
    }
    /// <summary>
    /// ListReds is indexed by the RedType value. An index past the end of the list, or no user,
    /// gives false. Example: a RedType value of 5 reads ListReds[5], and any positive entry counts.
    /// </summary>
    public bool GetRedStatus(RedType type)
    {
        User u = DataPort.user.GetUser();
        if (u != null)
        {
            int id = (int)type;
            if (id < u.ListReds.Count)
            {
                return u.ListReds[id] > 0 ? true : false;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps an activity id to its activity/new node and reports whether that node's dicHasRed value
    /// is 1. Ids outside the switch fall through with no node name.
    /// </summary>
    public bool IsActivityNewRed(int id)
    {
        bool RedIndex = false;
        string name = string.Empty;
        switch (id)
        {
            case 1:
                name = "activity/new/addCharge";
                break;
            case 2:
                name = "activity/new/addCost";
                break;
            case 3:
                name = "activity/new/luckMoney";
                break;
            case 4:
                name = "activity/new/serverSign";
                break;
            case 7:
                name = "activity/new/onePieceBuy";
                break;
            case 9:
                name = "activity/new/limitTimeActivity";
                break;
            case 11:
                name = "activity/new/limitBuy";
                break;
            case 13:
                name = "activity/new/moneyBowl";
                break;
            case 18:
                name = "activity/new/puzzle";
                break;
            case 19:
                name = "activity/new/rankList";
                break;
        }
        if (dicHasRed.ContainsKey(name))
        {
            RedIndex = dicHasRed[name] == 1 ? true : false;
        }
        return RedIndex;
    }
}
