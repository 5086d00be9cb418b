/*
 * Persistent singleton MonoBehaviour that bridges the game to a platform SDK through an
 * SDKConnector on the same GameObject. Awake keeps one instance across scenes, reads the channel
 * ID and starts init. The connector reports results by calling handler methods of this component,
 * whose names are passed as strings (InitSucceed, LoginSucceed, PurchaseSucceed, PurchaseCanceled,
 * LogoutSucceed, doExit). Static flags record the SDK state, and login does nothing until
 * InitSucceed has set inited. init, login and pay all write one shared callBack field, which the
 * handlers then invoke.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.pelsalio.starsdk;
using com.pelsalio.starutil;
using com.pelsalio.util;
using UnityEngine.SceneManagement;
using LitJson;

public class VelvaRaSDK : MonoBehaviour {

    /// <summary>
    /// Read by LogoutSucceed to decide whether to load the cover scene. logout sets it, and
    /// LogoutSucceed resets it to true.
    /// </summary>
    public static bool loadCover = true;

    /// <summary>
    /// Stays 1 unless the metadata holds a real value instead of the unreplaced placeholder token.
    /// It is also appended to each pay request.
    /// </summary>
    public static int ChannelID = 1;

    /// <summary>
    /// Set only by InitSucceed when the response code is "0".
    /// </summary>
    public static bool inited;
    public static bool isLogOut;
    public static bool isLogin;
    /// <summary>
    /// Set true once the order is sent to the SDK. It is cleared by PurchaseSucceed,
    /// PurchaseCanceled, or a focus event not preceded by a pause.
    /// </summary>
    public static bool isPaying;

    public static SDKConnector SDKConnect;

    static private VelvaRaSDK _instance;
    public static VelvaRaSDK Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// A single slot: each call to init, login or pay overwrites it, so a handler always invokes
    /// whichever callback was registered last.
    /// </summary>
    System.Action<string> callBack;
    /// <summary>
    /// Kept after _pay so PurchaseSucceed can read the price of the pending order.
    /// </summary>
    StarPayInfo spi;

    void Awake()
    {
        gameObject.name = "VelvaRaSDK";
        // A second instance destroys itself, so the first one keeps handling SDK results across
        // scene loads.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);

            string tmepChannelID = StarUtil.GetMeta("SJSH_Config", "SJSH_CHANNELID");
            // int.Parse throws if the metadata holds non-numeric text.
            if (tmepChannelID != "[SJSH_CHANNELID]") ChannelID = int.Parse(tmepChannelID);

            SDKConnect = gameObject.GetComponent<SDKConnector>();
            SDKConnector.serverURL = GameVO.authURL;
            // Started with a null callback, so the startup InitSucceed result is only logged.
            init(null);
        }
    }
    /// <summary>
    /// 调用时机:启动时调用该方法
    /// </summary>
    /// <param name="callBack">回调方法</param>
    public void init(System.Action<string> callBack)
    {
        this.callBack = callBack;
        SDKConnect.StarSDKInit("InitSucceed", "LogoutSucceed", "doExit");
    }

    /// <summary>
    /// 登陆SDK
    /// 
    /// 需要CP实现LoginSucceed函数，该函数在登录结束后返回SUCCEED,
    /// 调用示例:SDKConnect.StarSDKLogin("LoginSucceed");
    /// </summary>
    /// <param name="callBack">回调方法</param>
    public void login(System.Action<string> callBack)
    {
        // Before init succeeds, the call returns without storing the callback, so the caller is
        // never notified.
        if (!inited) return;

        this.callBack = callBack;
        //! 检验是否需要显示SDK登陆界面
        if (SDKConnect.IsShowSDKLogin)
        {
            // Both branches report to the same LoginSucceed handler.
            SDKConnect.StarSDKLogin("LoginSucceed", "LoginType_None");
        }
        else//! 使用CP自已实现的登陆系统
        {
            SDKConnect.StarLogin("demo_user01", "PASSWORD_PLACEHOLDER", "LoginSucceed");
        }
    }

    public void logout(bool lCover = true)
    {
        isLogOut = true;
        loadCover = lCover;
        SDKConnect.StarSDKLogout("LogoutSucceed");
    }

    /// <summary>
    /// 支付
    /// 
    /// 需要CP实现PurchaseSucceed函数，该函数在支付结束后返回SUCCEED
    /// 调用示例:SDKConnect.StarSDKPay(spi, "PurchaseSucceed");
    /// </summary>
    ///  /// <param name="callBack">回调方法</param>
    public void pay(
        int id,
        string fpid,
        string price,   // - 商品价格 - 保持两位小数
        string productInfo, // - s1 - 比如 1种类钻石4000钻石 // 商品描述 
        string productName, // - s2 - 比如 超值礼包		// 商品名
        System.Action<string> callBack,
        System.Action<bool,int> callBack2)
    {
        this.callBack = callBack;
        Debug.Log("GameConfig.canStarCharge:" + GameConfig.canStarCharge);
        Debug.LogError(GameVO.payURL + "?uid=" + UserVO.uid + "&fpid=" + fpid);
        // When not running under the SDK, no request is made: callBack2 receives false and the id,
        // so the caller handles the purchase itself.
        bool issdk = VelvaRaSDK.SDKConnect.IsSDK;
        if (issdk)
        {
            StartCoroutine(_pay(id, fpid, price, productInfo, productName, callBack, callBack2));
        }else
        {
            if (callBack2 != null) callBack2(issdk, id);
        }
    }
    /// <summary>
    /// Asks the pay server for an order using the uid, session key, fpid and channel. On success it
    /// fills a StarPayInfo from the returned order id and the current user, then starts the SDK
    /// payment. Transport errors and server messages are shown in a dialog.
    /// </summary>
    public IEnumerator _pay(int id, string fpid, string price, string productInfo, string productName, System.Action<string> callBack, System.Action<bool,int> callBack2)
    {
        Debug.LogError("_pay -------------------------");
        WWW www = new WWW(GameVO.payURL 
            + "?uid=" + UserVO.uid 
            + "&sessionkey=" + UserVO.dsessionkey 
            + "&fpid=" + fpid + "&channelid=" + ChannelID);
        // Suspends the coroutine until the WWW request completes.
        yield return www;
        Debug.Log("_pay2 -------------------------");
        if (www.error == null)
        {
            SDK.WWWFinished(www, (data) =>
            {
                Debug.LogError("Sus -------------------------");

                isPaying = true;

                spi = new StarPayInfo();
                Debug.LogError("data:" + data["id"].ToString());
                spi.fpid = fpid;
                // The order id comes from the "id" field of the server response.
                spi.cporderid = data["id"].ToString();
                spi.openid = SDKConnector.openid;
                spi.price = price;
                spi.productInfo = productInfo;
                spi.productName = productName;
                User u = DataPort.user.GetUser();
                spi.userId = u.uid.ToString();
                spi.userLv = u.lv.ToString();
                spi.userName = u.name;
                spi.userServerId = UserVO.zoneid;
                spi.userServerName = UserVO.zoneName;
                spi.userSpar = u.spar.ToString();
                spi.userVipLv = u.vip.ToString();
                spi.userPartyName = LanguageCoverData.GetCover(77);
                spi.extra = string.Empty;
                spi.sparName = LanguageCoverData.GetCover(78);
                SDKConnect.StarSDKPay(spi, "PurchaseSucceed", "PurchaseCanceled", GameConfig.canStarCharge);
            },
              (err) => {
                  // An error without a "msg" key shows nothing, so the failure is silent.
                  if (err.ContainsKey("msg"))
                  {
                      DataPort.tip.ViewDialog("payerr:" + err["msg"]);
                  }
              }
            );
        }
        else
        {
            DataPort.tip.ViewDialog("payerr:" + www.error);
        }
    }

    /// <summary>
    /// ！！注意：角色选择界面 请勿选择以下方法！！
    /// 登陆后提交扩展数据（角色列表界面，登陆 select_type="2"，，、登出 select_type="3",创建角色后 select_type="1",'进入游戏 select_type="4"，角色升级 select_type="5"，角色退出 select_type="6"，"创建公会 select_type="9"）
    /// 该方法提交的是角色扩展数据
    /// 
    /// 该方法需要在登录成功后调用!
    /// 
    /// </summary>
    public void submitLogin(string type)
    {
        // Without a loaded user, nothing is submitted.
        User u = DataPort.user.GetUser();
        if (u == null) return;
        StarExtendDataInfo dataInfo = new StarExtendDataInfo();

        dataInfo.type = type;
        dataInfo.userId = u.uid.ToString();
        dataInfo.userLv = u.lv.ToString();
        dataInfo.userName = u.name;
        dataInfo.userServerId = UserVO.zoneid;
        dataInfo.userServerName = UserVO.zoneName;
        dataInfo.userVipLv = u.vip.ToString();
        dataInfo.userSpar = u.spar.ToString();
        dataInfo.userCreateT = u.createtime.ToString();
        dataInfo.sparName = LanguageCoverData.GetCover(78);
        // With no Role, only the basic user fields are sent, without profession, power, guild or
        // friend data.
        if (DataPort.user.Role != null)
        {
            dataInfo.professionid = DataPort.user.Role.BasePet.career;
            dataInfo.profession = LanguageCoverData.CAREER[dataInfo.professionid];
            dataInfo.gender = LanguageCoverData.GetCover(77);
            dataInfo.power = DataPort.user.data.fight;
            User_guild_member member = DataPort.guild.GetMyMember();
            // A gid of 0 means no guild, and the guild fields then keep their defaults.
            if (member != null && member.gid != 0)
            {
                dataInfo.userPartyId = member.gid;//所在帮派ID（没有则为0）
                dataInfo.userPartyName = DataPort.guild.userGuild.name;//所在帮派的名称（没有则为0）;
                dataInfo.partyroleid = member.duty;//帮派身份（1帮众，2护法，3长老，4副帮主，5帮主）		
                dataInfo.partyrolename = LanguageCoverData.GUILD_DUTY[member.duty];//身份名称
            }
            // Built as a JSON array through Add, listing friends first (keyed by uid) and then
            // blacklisted entries (keyed by fid).
            JsonData jdata = new JsonData();

            JsonData fdata;
            int fcount = DataPort.social.Friends.Count;
            for (int i = 0; i < fcount; i++)
            {
                fdata = new JsonData();
                fdata["roleid"] = DataPort.social.Friends[i].uid;
                fdata["intimacy"] = 0;
                fdata["nexusid"] = 0;
                fdata["nexusname"] = LanguageCoverData.GetCover(79);
                jdata.Add(fdata);
            }

            fcount = DataPort.social.BlackFriends.Count;
            for (int i = 0; i < fcount; i++)
            {
                fdata = new JsonData();
                fdata["roleid"] = DataPort.social.BlackFriends[i].fid;
                fdata["intimacy"] = 0;
                fdata["nexusid"] = 0;
                fdata["nexusname"] = LanguageCoverData.GetCover(80);
                jdata.Add(fdata);
            }

            string tempStr = jdata.ToJson();
            // An empty serialization is replaced by cover text 77.
            dataInfo.friendlist = tempStr.Equals(string.Empty) ? LanguageCoverData.GetCover(77) : tempStr;
            Debug.Log("dataInfo.friendlist:" + dataInfo.friendlist);
        }

        SDKConnect.StarSDKSubmitExtendData(dataInfo);
    }
    /// <summary>
    /// 显示浮动框
    /// </summary>
    public void showFloatView()
    {
        SDKConnect.StarSDKShowFloatView();
    }
    /// <summary>
    /// 隐藏浮动框
    /// </summary> 
    public void hideFloatView()
    {
        SDKConnect.StarSDKHideFloatView();
    }

    void InitSucceed(string msg)
    {
        Debug.Log("InitSucceed:" + msg);
        JsonData data = JsonMapper.ToObject(msg);
        if ((string)data["code"] == "0")//初始化成功，code==0，否则code==1，请查看log
        {
            inited = true;
            // The activity class name is set only on SDK builds, and it is composed from
            // SDKConnect.PT.
            if (SDKConnect.IsSDK)
            {
                StarUtil.mainActivityClassName = "com.xl.lrbattle." + SDKConnect.PT + ".UnityPlayerActivity";
            }
        }

        // Invoked whatever the code is, with the raw message.
        if (callBack != null)
            callBack(msg);
    }

    void LoginSucceed(string msg)
    {
        Debug.Log("===============LoginSucceed===============" + msg);
        JsonData data = JsonMapper.ToObject(msg);
        // If the message does not parse, the handler returns before the callback, so the caller is
        // not notified.
        if (data == null) return;

        if ((string)data["code"] == "0")
        {
            isLogin = true;
            showFloatView();
        }

        if (callBack != null)
            callBack(msg);
    }

    void PurchaseSucceed(string msg)
    {
        isPaying = false;
        Debug.Log("PurchaseSucceed:" + msg);
        JsonData data = JsonMapper.ToObject(msg);
        if (data == null) return;

        if ((string)data["code"] == "0")
        {
            // On success the callback runs only from the dialog's action. On any other code it
            // runs at once.
            DataPort.tip.ViewSysErr(Language.Get(17),
                ()=> {
                    if (callBack != null)
                        callBack(msg);
                });
        }
        else if (callBack != null)
            callBack(msg);

        data["price"] = double.Parse(spi.price);
    }

    /// <summary>
    /// Only clears isPaying. The stored callback is not invoked on cancel.
    /// </summary>
    void PurchaseCanceled(string msg)
    {
        isPaying = false;
        Debug.Log("PurchaseCanceled:" + msg);
        JsonData data = JsonMapper.ToObject(msg);
        if (data == null) return;
    }

    public void LogoutSucceed(string msg)
    {
        Debug.Log("LogoutSucceed:" + msg);
        JsonData data = JsonMapper.ToObject(msg);
        if (data == null) return;
        // On success it clears the login state, destroys RenewAction's instance and closes the
        // battle scene before any scene handling.
        if ((string)data["code"] == "0")
        {
                    isLogin = false;
                    if (RenewAction.instance)
                    {
                        Destroy(RenewAction.instance);
                    }
                    GameInfo.CloseBattleScene();
                    // Requests the cover scene only when loadCover is set and the game is not
                    // already there.
                    if (loadCover)
                    {
                        if (!SceneManager.GetActiveScene().name.Equals(DataConfig.coverName))
                        {
                            LoadManager.Instance.LoadSceneUI.LoaderEndLoginOut();
                        }
                    }
                    // Already on the cover scene: hides the Account.Start view and starts a new
                    // login with the last stored callback.
                    if (SceneManager.GetActiveScene().name.Equals(DataConfig.coverName))
                    {
                        UIViewSwitcher.SetState("Account.Start", ViewState.Hide, null, false, false, false);
                        login(callBack);
                    }
        }

        // Resets loadCover so later SDK-initiated logouts return to the cover. A message that does
        // not parse returns earlier and skips this reset.
        loadCover = true;
    }

    public void doExit(string msg)
    {
        Debug.Log("doExit:" + msg);
    }

    /// <summary>
    /// isInStart gates the pause and focus handlers until Start has run. The other two flags pair a
    /// pause event with a focus event.
    /// </summary>
    private bool isInStart = false;
    private bool isInPause = false;
    private bool isInFocus = false;
    void Start()
    {
        isInStart = true;
    }
    void OnApplicationPause()
    {
        if (!isInStart)
        {
            return;
        }

        // Focus came first and this pause completes the pair, so both flags reset.
        if (isInFocus)
        {
            isInPause = false;
            isInFocus = false;
        }
        else
        {
            isInPause = true;
        }
    }
    void OnApplicationFocus()
    {
        if (!isInStart)
        {
            return;
        }

        // Pause then focus: both flags reset and isPaying is left unchanged.
        if (isInPause)
        {
            isInPause = false;
            isInFocus = false;
        }
        else
        {
            // Focus without a preceding pause clears isPaying. A following pause then resets
            // isInFocus.
            isInFocus = true;
            isPaying = false;
        }
    }
}
