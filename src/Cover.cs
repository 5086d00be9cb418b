/*
 * Drives the title screen from startup to entering a game zone. Awake and Start read config
 * overrides, fill the saved-account dropdown and wait for the SDK before playing the intro; the
 * animation then calls LogoPlayComplete, which connects to the world server and picks an SDK
 * login, an auto login from saved fields, or the account panel. Each successful login,
 * registration or mobile flow ends in GetServers, which builds the server list. Choosing a server
 * leads through EnterZone, onEnterZone, OnConnectGameServer and onLoginTest. EndAssetUpdateCheck
 * then either loads the new-user intro scene or waits for OnDownloadCompleted to load the battle
 * or town scene.
 */
using com.pelsalio.starsdk;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using com.pelsalio.starutil;
using System.Text.RegularExpressions;
using LitJson;
using AssetBundles;
using UnityEngine.SceneManagement;
using System;
using System.Linq;

/// <summary>
/// Uses the static instance and isStart flag plus the fields curServer, accounts and accountToDel
/// to carry state from one async callback to the next.
/// </summary>
public class Cover : MonoBehaviour
{   
    /// <summary>
    /// Lists saved account names from SDK.Instance.getHistory(); initDropDown rebuilds it and
    /// onDropDownChanged copies the selection into the login fields.
    /// </summary>
    [SerializeField]
    private Dropdown dropDownAccount;
    /// <summary>
    /// Switched off once the server list is shown and switched on by ChangeAccount while the SDK
    /// login is open.
    /// </summary>
    [SerializeField]
    private GameObject bgPressed;
    /// <summary>
    /// Index 0 holds the account and index 1 the password; both are read for login and filled from
    /// PlayerPrefs or the dropdown.
    /// </summary>
    [SerializeField]
    private InputField[] inputsLogin;
    /// <summary>
    /// Index 0 holds the account, 1 the password, 2 the repeated password and 3 the email.
    /// </summary>
    [SerializeField]
    private InputField[] inputsRegister;
    /// <summary>
    /// Index 0 holds the account, 1 the 4-character code, 2 the new password and 3 its repeat.
    /// </summary>
    [SerializeField]
    private InputField[] inputsForgetPwd;


    /// <summary>
    /// Row template cloned once for every two servers by ViewServers; each row has two slots in its
    /// cell array.
    /// </summary>
    [SerializeField]
    private CellServers cellServer;
    /// <summary>
    /// Filled with the server whose id matches the last zone returned by World.servers.
    /// </summary>
    [SerializeField]
    private CellServer lastServerCell;
    /// <summary>
    /// Holds the server that OnClickEnterCurrentZone enters; OnSelectServer replaces its data.
    /// </summary>
    [SerializeField]
    private CellServer startServerCell;
    /// <summary>
    /// Parent of the cloned server rows; ViewServers clears it before adding rows.
    /// </summary>
    [SerializeField]
    private Transform conServerCells;
    /// <summary>
    /// Hidden in Start and shown once a server list has arrived.
    /// </summary>
    [SerializeField]
    private GameObject btnNote;
    /// <summary>
    /// Indexed by the status passed to ViewCheck: the checks use 0 when a field passes, 1 when it
    /// fails and 2 while a server check is pending.
    /// </summary>
    [SerializeField]
    private Sprite[] spChecks;
    [SerializeField]
    private Image[] registerChecks;
    [SerializeField]
    private Image[] forgetPwdChecks;
    [SerializeField]
    private Text[] registerReminders;
    [SerializeField]
    private Text[] forgetPwdReminders;

    /// <summary>
    /// 新用户注册
    /// </summary>
    [SerializeField]
    private Text[] register2Reminders;
    /// <summary>
    /// Index 0 holds the mobile number, 1 the 4-character token, 2 the password and 3 its repeat.
    /// </summary>
    [SerializeField]
    private InputField[] inputsRegister2;
    [SerializeField]
    private Image[] register2Checks;

    /// <summary>
    /// 绑定手机
    /// </summary>
    [SerializeField]
    private Text[] boundMobileReminders;
    /// <summary>
    /// Index 0 holds the mobile number and 1 the 4-character token.
    /// </summary>
    [SerializeField]
    private InputField[] boundMobileInputs;
    [SerializeField]
    private Image[] boundMobileChecks;


    /// <summary>
    /// Shows the version code and channel id; set at the end of Start.
    /// </summary>
    [SerializeField]
    private Text txtVersion;

    /// <summary>
    /// Shown only for the CN language and only when GameConfig.playCoverLogo is true.
    /// </summary>
    [SerializeField]
    private GameObject ObjTxt;

    /// <summary>
    /// Chosen in the inspector; Awake passes DataEnv.env.t to GameVO.setEnv and switches to
    /// DataEnv.env.bt when this is Product.
    /// </summary>
    public enum Env
    {
        Test,
        Product
    }

    [SerializeField]
    private Env env;

    /// <summary>
    /// Its parent object is kept across scene loads by Awake; OnDownloadCompleted destroys the
    /// object named AssetBundleUpdate once entering the game.
    /// </summary>
    [SerializeField]
    private AssetBundleUpdate assetBundleUpdate;

    /// <summary>
    /// Plays either the FangChenMi or the XL state from playMovie.
    /// </summary>
    [SerializeField]
    private Animator coverAnimator;
    [SerializeField]
    private Image xlBg;
    /// <summary>
    /// Hidden after the server list loads when the SDK platform is mi or huawei.
    /// </summary>
    [SerializeField]
    private Button btnChange;

    [SerializeField]
    private Image coverSdkImage;

    private int ccc = 0;

    /// <summary>
    /// Assigned in Start and cleared in OnDestroy, so it is null before Start runs and after this
    /// object is destroyed.
    /// </summary>
    public static Cover instance = null;

    /// <summary>
    /// Each meta lookup is applied only when it returns something other than the bracketed key
    /// name, so an unset entry keeps the existing default.
    /// </summary>
    private void Awake()
    {
        if (StarUtil.GetMeta("SJSH_Config", "SJSH_WorldIP") != "[SJSH_WorldIP]")
            GameVO.WorldIP = StarUtil.GetMeta("SJSH_Config", "SJSH_WorldIP");
        if (StarUtil.GetMeta("SJSH_Config", "SJSH_WorldPort") != "[SJSH_WorldPort]")
            GameVO.WorldPort = int.Parse(StarUtil.GetMeta("SJSH_Config", "SJSH_WorldPort"));

        // Any exception in this block is reported through the socket server and the rest of the
        // block is skipped.
        try
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Func.SetScreenQuality(PlayerPrefs.GetInt("ScreenQuality", 0));
            // Sets the test environment first and overrides it only when env is Product.
            GameVO.setEnv((int)DataEnv.env.t);
            if (env == Env.Product)
                GameVO.setEnv((int)DataEnv.env.bt);
            DontDestroyOnLoad(assetBundleUpdate.transform.parent.gameObject);
            Debug.logger.filterLogType = LogType.Warning;
            DataPort.Reset();
            Singleton singleton = Singleton.Instance;

            // Must run before Start, which reads the same PlayerPrefs keys that initDropDown
            // writes.
            this.initDropDown();
            if (StarUtil.GetMeta("SJSH_Config", "SJSH_LOGO") != "[SJSH_LOGO]")
            {
                GameConfig.playCoverLogo = bool.Parse(StarUtil.GetMeta("SJSH_Config", "SJSH_LOGO"));
            }
            if (StarUtil.GetMeta("SJSH_Config", "FangChenMi") != "[FangChenMi]")
            {
                GameConfig.playCoverFangChenMi = bool.Parse(StarUtil.GetMeta("SJSH_Config", "FangChenMi"));
            }
            if (StarUtil.GetMeta("SJSH_Config", "CoverSdkImage") != "[CoverSdkImage]")
            {
                GameConfig.coverSdkImage = StarUtil.GetMeta("SJSH_Config", "CoverSdkImage");
            }
        }
        catch (Exception e)
        {
            Server.SocketServer.ReportErr(e.StackTrace);
        }
    }

    /// <summary>
    /// Set true by onLoginTest; OnClickEnterCurrentZone returns early while it is true, so one
    /// login cannot enter a zone twice.
    /// </summary>
    public static bool isStart = false;
    /// <summary>
    /// Async load of the new-user intro scene, held until LoadingScene allows activation.
    /// </summary>
    AsyncOperation prog;
    /// <summary>
    /// Runs after Awake, so the account fields already hold the values initDropDown saved.
    /// </summary>
    void Start()
    {
        try
        {
            instance = this;
            GameConfig.SetFrame();
            // Keeps the physics step at least a little faster than the frame rate: a target of 60
            // gives 1/62 s, about 0.0161 s, and maximumDeltaTime becomes about 0.0323 s; a target
            // of -1 falls back to max(30, 1) = 30, or 1/30 s.
            Time.fixedDeltaTime = 1.0f / Mathf.Max(30, Application.targetFrameRate + 2);
            Time.maximumDeltaTime = Time.fixedDeltaTime * 2f;
            btnNote.SetActive(false);
            InitAccount();
            isStart = false;
            LoadingBgController lsb = LoadingBgController.Instance;
            StartCoroutine(PlayAnimation());
        }
        catch (Exception e)
        {
            Server.SocketServer.ReportErr(e.StackTrace);
        }
        // Sits outside the try block, so the version text is set even when the code above throws.
        txtVersion.text = LanguageCoverData.GetCover(47) + StarUtil.GetVersionCode() + "\n" + AssetBundleUpdate.ChannelID;

        if (LanguageConfig.ID == LanguageType.CN)
            ObjTxt.SetActive(GameConfig.playCoverLogo);
        else
            ObjTxt.SetActive(false);
        coverSdkImage.gameObject.SetActive(false);
        // An empty coverSdkImage keeps the image hidden; any other value is loaded as a sprite
        // from Resources/Load/Texture/loading/.
        if (!GameConfig.coverSdkImage.Equals(string.Empty))
        {
            coverSdkImage.gameObject.SetActive(true);
            coverSdkImage.sprite = Resources.Load<Sprite>("Load/Texture/loading/" + GameConfig.coverSdkImage);
        }
    }

    /// <summary>
    /// Polls once per frame until the SDK reports it has initialised, then starts the intro.
    /// </summary>
    IEnumerator PlayAnimation()
    {
        while (!VelvaRaSDK.inited)
        {
            yield return null;
        }
        StartCoroutine(playMovie());
    }

    /// <summary>
    /// FangChenMi plays that animator state instead of the movie; otherwise CN players first see
    /// Open.mp4 full screen with controls hidden, and every language then plays the XL state.
    /// </summary>
    IEnumerator playMovie()
    {
        if (GameConfig.playCoverFangChenMi)
        {
            xlBg.color = Color.white;
            coverAnimator.PlayInFixedTime("FangChenMi");
        }
        else
        {
            if (LanguageConfig.ID == LanguageType.CN)
            {
                Handheld.PlayFullScreenMovie("Open.mp4", Color.black, FullScreenMovieControlMode.Hidden,
                                             FullScreenMovieScalingMode.AspectFill);
                yield return new WaitForEndOfFrame();
            }
            xlBg.color = Color.white;
            coverAnimator.PlayInFixedTime("XL");
        }
    }

    /// <summary>
    /// Called when the cover animation ends; starts the wait for the world connection.
    /// </summary>
    public void LogoPlayComplete()
    {
        StartCoroutine(ConnectWorld());
    }

    /// <summary>
    /// Waits until the SDK is initialised and CoverAnimation.isConnectWorld is true, then replaces
    /// the world address with the ServerConfig values before connecting.
    /// </summary>
    IEnumerator ConnectWorld()
    {
        while (!VelvaRaSDK.inited ||!CoverAnimation.isConnectWorld)
        {
            yield return null;
        }
        GameVO.WorldIP = ServerConfig.WORLD_IP;
        GameVO.WorldPort = ServerConfig.WORLD_PORT;
        OnClickToConnectWorld();
    }

    /// <summary>
    /// Rebuilds the options from the login history in reverse order, so the entry enumerated last
    /// comes first and is also saved to PlayerPrefs as the current account and password. With
    /// history a, b, c the list reads c, b, a and c is saved. With empty history nothing is saved
    /// and the fields fall back to earlier prefs.
    /// </summary>
    private void initDropDown()
    {
        dropDownAccount.Hide();
        var dic = SDK.Instance.getHistory();
        dropDownAccount.options.Clear();
        Dropdown.OptionData item;
        Dropdown.OptionData[] items = new Dropdown.OptionData[dic.Count];
        int i = 0;
        foreach (var pair in dic)
        {
            item = new Dropdown.OptionData();
            item.text = pair.Key;
            items[i++] = item;
        }
        for (int j = items.Length - 1; j >= 0; j--)
        {
            dropDownAccount.options.Add(items[j]);
            if (j == items.Length - 1)
            {
                PlayerPrefs.SetString(GamePrefs.GameAccount.ToString(), items[j].text);
                PlayerPrefs.SetString(GamePrefs.GamePassword.ToString(), dic[items[j].text]);
                dropDownAccount.captionText.text = items[j].text;
                dropDownAccount.value = 0;
            }
        }
        inputsLogin[0].text = PlayerPrefs.GetString(GamePrefs.GameAccount.ToString(), "");
        inputsLogin[1].text = PlayerPrefs.GetString(GamePrefs.GamePassword.ToString(), "");
        inputsForgetPwd[0].text = PlayerPrefs.GetString(GamePrefs.GameAccount.ToString(), "");
    }

    /// <summary>
    /// Holds the name chosen in removeAccount until the confirm dialog calls deleteAccount.
    /// </summary>
    private string accountToDel = "";
    /// <summary>
    /// Asks for confirmation first; the account is removed only if the dialog calls deleteAccount.
    /// </summary>
    public void removeAccount(Text txt)
    {
        accountToDel = txt.text;
        DataPort.tip.ViewAnswer(LanguageCoverData.GetCover(48, new string[] { accountToDel }), deleteAccount);
    }

    /// <summary>
    /// Removes the stored entry, then rebuilds the dropdown so the first remaining entry becomes
    /// the saved default.
    /// </summary>
    public void deleteAccount()
    {
        SDK.Instance.removeHistory(accountToDel);
        this.initDropDown();
    }

    /// <summary>
    /// Copies the saved account and password into the login fields and the saved account into the
    /// forgot-password field.
    /// </summary>
    private void InitAccount()
    {
        inputsLogin[0].text = PlayerPrefs.GetString(GamePrefs.GameAccount.ToString(), "");
        inputsLogin[1].text = PlayerPrefs.GetString(GamePrefs.GamePassword.ToString(), "");
        inputsForgetPwd[0].text = PlayerPrefs.GetString(GamePrefs.GameAccount.ToString(), "");
    }

    /// <summary>
    /// The password comes from the stored history and is empty when the selected name has no entry.
    /// </summary>
    public void onDropDownChanged()
    {
        inputsLogin[0].text = dropDownAccount.captionText.text;
        inputsLogin[1].text = SDK.Instance.getHistory().GetValueOrDefault(dropDownAccount.captionText.text, "");
    }

    void onInputLoginClicked(GameObject go)
    {
    }


    /// <summary>
    /// Refills both login fields from the dropdown caption only when the account field has been
    /// cleared.
    /// </summary>
    public void onInputLoginChanged()
    {
        if (inputsLogin[0].text.Equals(""))
        {
            inputsLogin[0].text = dropDownAccount.captionText.text;
            inputsLogin[1].text = SDK.Instance.getHistory().GetValueOrDefault(dropDownAccount.captionText.text, "");
        }
    }

    #region 服务器列表

    /// <summary>
    /// Skips the connect when already in the world and goes straight to the login choice.
    /// </summary>
    public void OnClickToConnectWorld()
    {
        if (GameVO.status == GameVO.GameStatus.InWorld)
        {
            this.showLogin();
        }
        else
        {
            SocketController.connectWorld(EndConnect);
        }
    }


    /// <summary>
    /// Removes the local_connect handler first so this callback runs once per connect. The state
    /// value is compared as the string True; any other value marks the game as out of the world and
    /// shows no login.
    /// </summary>
    public void EndConnect(JsonData data)
    {
        SocketController.RemoveHandle("local_connect",EndConnect);

        if (data["state"].ToString() == "True")
        {
            GameVO.status = GameVO.GameStatus.InWorld;
            this.showLogin();
        }
        else
        {
            Debug.Log("EndConnect false");
            GameVO.status = GameVO.GameStatus.OutWorld;
        }
    }

    /// <summary>
    /// Tries each way in in this order: an existing SDK session fetches servers at once; otherwise
    /// the SDK login opens if configured; after an SDK logout the login panel is shown; fields
    /// holding at least 4 and 6 characters log in directly; otherwise the initial account panel
    /// opens.
    /// </summary>
    private void showLogin()
    {
        if (VelvaRaSDK.isLogin)
        {
            this.GetServers(SDKConnector.openid, SDKConnector.sessionkey);
        }
        else if (VelvaRaSDK.SDKConnect.IsShowSDKLogin)
        {
            VelvaRaSDK.Instance.login(OnSDKLoginSucceed);
        }
        else if (VelvaRaSDK.isLogOut)
        {
            bgPressed.SetActive(false);
            UIViewSwitcher.SetState("Account.Login");
        }
        else if(inputsLogin[0].text.Length >= 4 && inputsLogin[1].text.Length >= 6)
        {
            this.OnClickAccountLogin();
        }
        else
        {
            UIViewSwitcher.SetState("Account.Init");
        }
    }

    #region 账号登陆
    /// <summary>
    /// Called with no toggle from showLogin for auto login, which leaves the stored history
    /// untouched. With a toggle, success adds or removes the account from history depending on the
    /// toggle, then rebuilds the dropdown. Either way the password is kept in Options.pwInit before
    /// fetching servers.
    /// </summary>
    public void OnClickAccountLogin(Toggle togIsAgree = null)
    {
        var account = inputsLogin[0].text;
        var pwd = inputsLogin[1].text;
        if (account.Length < 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(49),false);
            return;
        }
        if (pwd.Length < 6)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(50),false);
            return;
        }
        SDK.Instance.Login(account, pwd, (openid, sessionKey) =>
        {
            if (togIsAgree != null)
            {
                if (togIsAgree.isOn)
                {
                    SDK.Instance.addHistory(account, pwd);
                }
                else
                {
                    SDK.Instance.removeHistory(account);
                }
                this.initDropDown();
            }
            Options.pwInit = pwd;
            this.GetServers(openid, sessionKey);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err),false);
            UIViewSwitcher.SetState("Account.Init");
        });
    }

    /// <summary>
    /// A code of 0 in the SDK's JSON reply fetches servers with its uid and sessionkey; any other
    /// code shows its msg and goes back through showLogin.
    /// </summary>
    private void OnSDKLoginSucceed(string msg)
    {
        var jd = JsonMapper.ToObject(msg);
        if ((string)jd["code"] == "0")
        {
            this.GetServers(jd["uid"].ToString(), jd["sessionkey"].ToString());
        }
        else
        {
            DataPort.tip.ViewSys(jd["msg"].ToString(),false);
            this.showLogin();
        }
    }

    /// <summary>
    /// A guest account from the SDK is stored in history like a normal login so it appears in the
    /// dropdown next time.
    /// </summary>
    public void OnClickVisitorLogin()
    {
        SDK.Instance.RegisterVisitor((openid, sessionKey, account, pwd) =>
        {
            SDK.Instance.addHistory(account, pwd);
            this.initDropDown();
            Options.pwInit = pwd;
            this.GetServers(openid, sessionKey);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err),false);
            UIViewSwitcher.SetState("Account.Init");
        });
    }

    public void OnClickRegester2Skip()
    {
        UIViewSwitcher.SetState("Account.Register");
    }

    #endregion

    #region 账号注册

    /// <summary>
    /// Checks run in order (account at least 4, password at least 6, repeat matches, agreement
    /// ticked) and the first failure shows its tip and stops. The email is passed on unchecked
    /// here.
    /// </summary>
    public void OnClickAccountRegister(Toggle togIsAgree)
    {
        var account = inputsRegister[0].text;
        var pwd = inputsRegister[1].text;
        var pwd2 = inputsRegister[2].text;
        var mail = inputsRegister[3].text;
        if (account.Length < 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(49),false);
            return;
        }
        if (pwd.Length < 6)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(50),false);
            return;
        }
        if (!pwd.Equals(pwd2))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(51),false);
            return;
        }
        if (!togIsAgree.isOn)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(52), false);
            return;
        }
        SDK.Instance.Register(account, pwd, mail, (openid, sessionkey) =>
        {
            SDK.Instance.addHistory(account, pwd);
            Options.pwInit = pwd;
            this.GetServers(openid,sessionkey);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err), false);
        });
    }


    public void OnClickOpenDeclare()
    {
        SDK.Instance.OpenDeclare();
    }


    /// <summary>
    /// Shows the pending icon while the name is checked on the server; a failure uses the server's
    /// err text when present, otherwise a general message.
    /// </summary>
    public void OnInputCheckRegisterAccount()
    {
        if (inputsRegister[0].text.Length < 4)
        {
            registerReminders[0].text = "<color=red>" + LanguageCoverData.GetCover(42) + "</color>";
            ViewCheck(registerChecks[0], true, 1);
        }
        else
        {
            ViewCheck(registerChecks[0], true, 2);
            registerReminders[0].text = string.Empty;
            SDK.Instance.CheckUserName(inputsRegister[0].text, () =>
            {
                registerReminders[0].text = LanguageCoverData.GetCover(53);
                ViewCheck(registerChecks[0], true, 0);
            }, d => {
                if (d.ContainsKey("err"))
                {
                    registerReminders[0].text = "<color=red>" + d["err"] + "</color>";
                }
                else
                {
                    registerReminders[0].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                }
                ViewCheck(registerChecks[0], true, 1);
            });
        }
    }


    /// <summary>
    /// Only checks the length locally; 6 characters pass.
    /// </summary>
    public void OnInputCheckRegisterPassword()
    {
        if (inputsRegister[1].text.Length < 6)
        {
            registerReminders[1].text = "<color=red>" + LanguageCoverData.GetCover(55) + "</color>";
            ViewCheck(registerChecks[1], true, 1);
        }
        else
        {
            ViewCheck(registerChecks[1], true, 0);
            registerReminders[1].text = string.Empty;
        }
    }


    /// <summary>
    /// Compares with the password field as it is now, so editing the first password later does not
    /// re-run this check.
    /// </summary>
    public void OnInputCheckRegisterPassword2()
    {
        if (!inputsRegister[2].text.Equals(inputsRegister[1].text))
        {
            registerReminders[2].text = "<color=red>" + LanguageCoverData.GetCover(56) + "</color>";
            ViewCheck(registerChecks[2], true, 1);
        }
        else
        {
            ViewCheck(registerChecks[2], true, 0);
            registerReminders[2].text = string.Empty;
        }
    }


    public void OnInputCheckRegisterEmail()
    {
        if (inputsRegister[3].text.Length == 0)
        {
            ViewCheck(registerChecks[3], false, 0);
            registerReminders[3].text = LanguageCoverData.GetCover(57);
        }
        else
        {
            var reg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
            registerReminders[3].text = string.Empty;
            if (!reg.IsMatch(inputsRegister[3].text))
            {
                registerReminders[3].text = "<color=red>" + LanguageCoverData.GetCover(58) + "</color>";
                ViewCheck(registerChecks[3], true, 1);
            }
            else
            {
                ViewCheck(registerChecks[3], true, 2);
                SDK.Instance.CheckMail(inputsRegister[3].text, () =>
                {
                    registerReminders[3].text = LanguageCoverData.GetCover(59);
                    ViewCheck(registerChecks[3], true, 0);
                }, d => {
                    if (d.ContainsKey("err"))
                    {
                        registerReminders[3].text = "<color=red>" + d["err"]
                                                    + "</color>";
                    }
                    else
                    {
                        registerReminders[3].text = "<color=red>" +LanguageCoverData.GetCover(54)
                                                    + "</color>";
                    }
                    ViewCheck(registerChecks[3], true, 1);
                });
            }
        }
    }

    #endregion


    #region 忘记密码
    /// <summary>
    /// Needs an account of at least 4 characters; on success the button is disabled and a 60-second
    /// countdown starts.
    /// </summary>
    public void OnClickSendVarificationCode(Text txtBtnTitle)
    {
        string account = inputsForgetPwd[0].text;
        if (account.Length < 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(49),false);
            return;
        }


        
        SDK.Instance.SendCode(account, () =>
        {
            txtBtnTitle.transform.parent.GetComponent<Button>().interactable = false;
            StartCoroutine(RoutineCountDownCodeResend(txtBtnTitle));
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(60),false);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err),false);
        });
    }
    /// <summary>
    /// 注册 验证得方式
    /// </summary>
    public void OnClickSendVarificationCode3(Text txtBtnTitle)
    {
        // Sends the account without the length check that OnClickSendVarificationCode makes.
        string account = inputsForgetPwd[0].text;
        SDK.Instance.SendCode3(account, () =>
        {
            txtBtnTitle.transform.parent.GetComponent<Button>().interactable = false;
            StartCoroutine(RoutineCountDownCodeResend(txtBtnTitle));
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(61),false);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err),false);
        });
    }


    /// <summary>
    /// Waits one frame, then shows the seconds left each second from 60 down to 1 before enabling
    /// the parent button again and restoring its label.
    /// </summary>
    IEnumerator RoutineCountDownCodeResend(Text txtBtnTitle)
    {
        yield return null;
        int sec = 60;
        while (sec > 0)
        {
            txtBtnTitle.text = sec + LanguageCoverData.GetCover(62);
            yield return new WaitForSeconds(1);
            sec--;
        }
        txtBtnTitle.transform.parent.GetComponent<Button>().interactable = true;
        txtBtnTitle.text = LanguageCoverData.GetCover(63);
    }


    /// <summary>
    /// The code must be exactly 4 characters. After a successful reset the new password is written
    /// to PlayerPrefs only when KeepPassword is 1, but it is always copied into the login fields
    /// and Options.pwInit.
    /// </summary>
    public void OnClickSubmitResetPwd()
    {
        string account = inputsForgetPwd[0].text;
        string code = inputsForgetPwd[1].text;
        string pwd = inputsForgetPwd[2].text;
        if (account.Length < 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(64),false);
            return;
        }
        if (code.Length != 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(65),false);
            return;
        }
        if (pwd.Length < 6)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(50),false);
            return;
        }
        if (!pwd.Equals(inputsForgetPwd[3].text))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(51),false);
            return;
        }
        SDK.Instance.ResetPassword(account, code, pwd, () =>
        {
            int isKeep = PlayerPrefs.GetInt(GamePrefs.KeepPassword.ToString(), 0);
            if(isKeep == 1){
                PlayerPrefs.SetString(GamePrefs.GamePassword.ToString(), pwd);
            }

            inputsLogin[0].text = account;
            inputsLogin[1].text = pwd;
            Options.pwInit = pwd;
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(66), false);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err), false);
        });
    }


    /// <summary>
    /// Accepts 4 to 12 characters; 3 or 13 fail locally before any server call.
    /// </summary>
    public void OnInputCheckForgetPwdAccount()
    {
        if (inputsForgetPwd[0].text.Length < 4 || inputsForgetPwd[0].text.Length > 12)
        {
            forgetPwdReminders[0].text = "<color=red>" + LanguageCoverData.GetCover(67) + "</color>";
            ViewCheck(forgetPwdChecks[0], true, 1);
        }
        else
        {
            ViewCheck(forgetPwdChecks[0], true, 2);
            SDK.Instance.CheckUserName2(inputsForgetPwd[0].text, () =>
            {
                forgetPwdReminders[0].text = LanguageCoverData.GetCover(68); ;
                ViewCheck(forgetPwdChecks[0], true, 0);
            }, d => {
                if (d.ContainsKey("err"))
                {
                    forgetPwdReminders[0].text = "<color=red>" + d["err"] + "</color>";
                    ViewCheck(forgetPwdChecks[0], true, 1);
                }
                else
                {
                    forgetPwdReminders[0].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                    ViewCheck(forgetPwdChecks[0], true, 1);
                }
            });
        }
    }


    /// <summary>
    /// Sends the account together with the 4-character code, so the account field should be filled
    /// first.
    /// </summary>
    public void OnInputCheckForgetPwdCode()
    {
        if (inputsForgetPwd[1].text.Length != 4)
        {
            forgetPwdReminders[1].text = "<color=red>" + LanguageCoverData.GetCover(65) + "</color>";
            ViewCheck(forgetPwdChecks[1], true, 1);
        }
        else
        {
            ViewCheck(forgetPwdChecks[1], true, 2);
            forgetPwdReminders[1].text = string.Empty;
            SDK.Instance.CheckToken(inputsForgetPwd[0].text, inputsForgetPwd[1].text, () =>
            {
                forgetPwdReminders[1].text = LanguageCoverData.GetCover(69);
                ViewCheck(forgetPwdChecks[1], true, 0);
            }, d => {
                if (d.ContainsKey("err"))
                {
                    forgetPwdReminders[1].text = "<color=red>" + d["err"] + "</color>";
                }
                else
                {
                    forgetPwdReminders[1].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                }
                ViewCheck(forgetPwdChecks[1], true, 1);
            });
        }
    }


    /// <summary>
    /// A valid password shows a hint text rather than clearing the reminder as the register check
    /// does.
    /// </summary>
    public void OnInputCheckForgetPwdPassword()
    {
        if (inputsForgetPwd[2].text.Length < 6)
        {
            forgetPwdReminders[2].text = "<color=red>" + LanguageCoverData.GetCover(55) + "</color>";
            ViewCheck(forgetPwdChecks[2], true, 1);
        }
        else
        {
            forgetPwdReminders[2].text = LanguageCoverData.GetCover(43);
            ViewCheck(forgetPwdChecks[2], true, 0);
        }
    }


    public void OnInputCheckForgetPwdPassword2()
    {

        if (!inputsForgetPwd[3].text.Equals(inputsForgetPwd[2].text))
        {
            forgetPwdReminders[3].text = "<color=red>" + LanguageCoverData.GetCover(56) + "</color>";
            ViewCheck(forgetPwdChecks[3], true, 1);
        }
        else
        {
            forgetPwdReminders[3].text = string.Empty;
            ViewCheck(forgetPwdChecks[3], true, 0);
        }
    }

    #endregion

    #region 游戏服务器列表

    /// <summary>
    /// Stores the ids in UserVO before the World.servers call, which is then made with no
    /// parameters. The reply sets the session key and last zone, rebuilds the account map and
    /// channel set, and shows the server list.
    /// </summary>
    void GetServers(string openid, string sessionkey)
    {
        UserVO.openid = openid;
        UserVO.sessionkey = sessionkey;
        UserVO.channelid = AssetBundleUpdate.ChannelID.ToString();

        SocketController.api("World.servers", null,
                             (data) =>
        {
        	UserVO.dsessionkey = (string)data["dsessionkey"];
        	UserVO.zoneid = UserVO.lastzone = (string)data["lastzone"];
        	bgPressed.SetActive(false);
        	if (data["accounts"] != null)
        	{
        	    // Keys the accounts by zone id; a repeated zone id keeps the later entry.
        	    accounts = new Dictionary<int, JsonData>();
        	    for (int i = 0, j = data["accounts"].Count, k; i < j; i++)
        	    {
        	        k = int.Parse(data["accounts"][i]["zoneid"].ToString());
        	        if (!accounts.ContainsKey(k))
        	            accounts.Add(k, data["accounts"][i]);
        	        else accounts[k] = data["accounts"][i];
        	    }

        	}
        	else accounts = new Dictionary<int, JsonData>();


            // Keeps each listed channel id once, with value 1; with no channel data the set is
            // emptied.
            if(data["channel"] != null)
            {
                GameVO.channelC = new Dictionary<string, int>();
                string[] sids = data["channel"]["sids"].ToString().ToArray(',',true,true);
                for (int i= 0; i < sids.Length; i ++)
                {
                    Debug.Log("######CHANNEL C:########" + sids[i]);
                    if(!GameVO.channelC.ContainsKey(sids[i])){
                        GameVO.channelC.Add(sids[i], 1);
                    }
                }
                Debug.Log("CHANNELC CanStarCharge:" + GameConfig.canStarCharge);
            }else{
                GameVO.channelC = new Dictionary<string,int> ();
            }

        	ViewServers(data["servers"]);
            if (VelvaRaSDK.SDKConnect.PT.Equals("mi") || VelvaRaSDK.SDKConnect.PT.Equals("huawei"))
            {
                btnChange.gameObject.SetActive(false);
            }

            // Shows the notice once per day after the first run. On a new date NoticeShowNew
            // decides, then both flags are set to 0 and the date is stored, so later logins that
            // day open it through NoticeShow. On the first ever run both flags are still -1, so no
            // notice opens.
            string date = DateTime.Now.Date.ToShortDateString();
            string spDate = PlayerPrefs.GetString(GamePrefs.NoticeTodayTime.ToString());
            if (spDate.Equals(date))
            {
                int show = PlayerPrefs.GetInt(GamePrefs.NoticeShow.ToString(), -1);
                if (show == 0)
                    this.OnClickNotice();
            }
            else
            {
                int show = PlayerPrefs.GetInt(GamePrefs.NoticeShowNew.ToString(), -1);
                if (show == 0)
                    this.OnClickNotice();
                PlayerPrefs.SetString(GamePrefs.NoticeTodayTime.ToString(), date);
                PlayerPrefs.SetInt(GamePrefs.NoticeShow.ToString(), 0);
                PlayerPrefs.SetInt(GamePrefs.NoticeShowNew.ToString(), 0);
            }




        } ,true);
    }

    /// <summary>
    /// Accounts by zone id from the last server list, passed to every server slot so it can show
    /// that zone's account.
    /// </summary>
    Dictionary<int, JsonData> accounts = new Dictionary<int, JsonData>();

    private Dictionary<string, JsonData> ServerList = new Dictionary<string, JsonData>();

    /// <summary>
    /// Fills two slots per row. Odd indexes are skipped because each even index also fills the next
    /// server, so with 5 servers rows start at 0, 2 and 4 and the last row hides its second slot.
    /// Only the first server is marked isNew. A server whose id matches the last zone is also shown
    /// in the last and start cells. With no last zone the server list opens, otherwise the start
    /// panel does.
    /// </summary>
    private void ViewServers(JsonData servers)
    {
        btnNote.SetActive(true);
    	conServerCells.Clear();

    	string zoneid = UserVO.zoneid;
    	int max = 2;
    	this.ServerList = new Dictionary<string, LitJson.JsonData>();
    	for (int i = 0, j = servers.Count; i < j; i++)
    	{
    	    if (i % max == max - 1) continue;
    	    JsonData val = servers[i];
    	    if (i == 0)
    	    {
    	        servers[i]["isNew"] = "1";
    	    }
    	    else
    	    {
    	        servers[i]["isNew"] = "0";
    	    }

    	    CellServers cell = Instantiate(this.cellServer);
    	    cell.transform.SetParent(conServerCells, false);
    	    cell.gameObject.SetActive(true);

    	    cell.cell[i % max].SetData(servers[i], accounts);
    	    cell.cell[i % max].delegateOnSelect += OnSelectServer;

    	    this.ServerList[servers[i]["id"].ToString()] = servers[i];
    	    if (servers[i]["id"].ToString().Equals(zoneid))
    	    {
    	        lastServerCell.SetData(servers[i]);
    	        lastServerCell.delegateOnSelect += OnSelectServer;
    	        startServerCell.SetData(servers[i]);
    	    }
    	    if (servers.Count > i + 1)
    	    {
    	        servers[i + 1]["isNew"] = "0";

    	        cell.cell[(i % max) + 1].SetData(servers[i + 1], accounts);
    	        cell.cell[(i % max) + 1].delegateOnSelect += OnSelectServer;
    	        if (servers[i + 1]["id"].ToString().Equals(zoneid))
    	        {
    	            lastServerCell.SetData(servers[i + 1]);
    	            startServerCell.SetData(servers[i + 1]);
    	            lastServerCell.delegateOnSelect += OnSelectServer;
    	        }
    	    }
    	    else
    	    {
    	        cell.cell[(i % max) + 1].gameObject.SetActive(false);
    	    }
    	}
    	if (zoneid == string.Empty)
    	    UIViewSwitcher.SetState("Account.Servers");
    	else UIViewSwitcher.SetState("Account.Start");
    	bgPressed.SetActive(false);


    }

    /// <summary>
    /// Server about to be entered; onEnterZone reads its ip and port.
    /// </summary>
    JsonData curServer;

    void OnSelectServer(JsonData data)
    {
        this.curServer = data;
        this.startServerCell.SetData(data);
        UIViewSwitcher.SetState("Account.Start");
    }

    /// <summary>
    /// With no start server a tip is shown and the application quits.
    /// </summary>
    public void OnClickEnterCurrentZone()
    {
    	if (isStart)
    	    return;
    	if (startServerCell.data == null)
    	{
    	    DataPort.tip.ViewSys(LanguageCoverData.GetCover(70),false);
    	    Application.Quit();
    	}
    	else
    	{
    	    this.curServer = this.startServerCell.data;
    	    this.EnterZone(this.curServer["id"].ToString());
    	}
    }

    #endregion

    #region 变更服务器/重新登录
    /// <summary>
    /// With the SDK login the start panel is hidden and the SDK logs out and in again, returning to
    /// OnSDKLoginSucceed; otherwise the initial account panel opens.
    /// </summary>
    public void ChangeAccount()
    {
        if (VelvaRaSDK.SDKConnect.IsShowSDKLogin)
        {

            UIViewSwitcher.SetState("Account.Start", ViewState.Hide);

            VelvaRaSDK.Instance.logout();

            VelvaRaSDK.Instance.login(OnSDKLoginSucceed);

            bgPressed.SetActive(true);
        }
        else
        {
            UIViewSwitcher.SetState("Account.Init");
        }
    }

    /// <summary>
    /// Needs curServer set first, since the zone name is read from it before the World.enterZone
    /// call.
    /// </summary>
    private void EnterZone(string zoneid)
    {
        UserVO.zoneid = zoneid;
        UserVO.zoneName = this.curServer["name"].ToString();
        SocketController.ensureHost(GameVO.WorldIP, GameVO.WorldPort);
        SocketController.api("World.enterZone", new JsonData(), new Action<JsonData>(onEnterZone), true);
    }

    /// <summary>
    /// Switches the target to the chosen server's ip and port from curServer before connecting to
    /// the game server.
    /// </summary>
    void onEnterZone(JsonData p)
    {
        GameVO.status = GameVO.GameStatus.OutGame;
        UserVO.uid = int.Parse(p["uid"].ToString());
        GameVO.IP = this.curServer["ip"].ToString();
        GameVO.Port = int.Parse(this.curServer["port"].ToString());
        SocketController.connectGame(OnConnectGameServer);
    }

    /// <summary>
    /// Removes the local_connect handler, then sends device details, the version code and the saved
    /// account name through Main.test.
    /// </summary>
    void OnConnectGameServer(JsonData data)
    {
        if (ST.T(""))
        {
            return;
        }

        SocketController.getInstance().isUpdateBlock = true;
        SocketController.RemoveHandle("local_connect",OnConnectGameServer);

        DeviceInfo d = DeviceInfo.deviceInfo;

        JsonData json = new JsonData();
        json["deviceid"] = d.deviceid;
        json["SystemHardward"] = d.SystemHardward;
        json["SystemSoftware"] = d.SystemSoftware;
        json["resolution"] = d.resolution;
        json["network"] = d.network;
        json["TelcomOper"] = d.TelcomOper;
        json["clientVersion"] = StarUtil.GetVersionCode();
        json["name"] = PlayerPrefs.GetString(GamePrefs.GameAccount.ToString());

        SocketController.api("Main.test", json, new Action<JsonData>(onLoginTest), true);
    }

    
    bool isNewUser = false;
    /// <summary>
    /// Any reply with a newuser key marks the player as new; EndAssetUpdateCheck reads this flag
    /// later.
    /// </summary>
    void onLoginTest(JsonData j)
    {
        isStart = true;
        Port_sign.isLand = true;
        LoaderUI.Instance.SetLoaderUIShowHide(false);
        isNewUser = ((IDictionary)j).Contains("newuser");
    }

	/// <summary>
	/// Returns whether the player is new. New players get the loading screen and the intro scene;
	/// others wait for LogoScript to report the download finished, which calls OnDownloadCompleted.
	/// </summary>
	public bool EndAssetUpdateCheck(){


        if(isNewUser)
        {
            LoaderUI.Instance.SetLoaderUIShowHide(false);
            SocketController.getInstance().isUpdateBlock = false;
            LoadingBgController.Instance.Begin();
            LoadingBgController.Instance.StartProgress();
            NewUserMovie();
        }
        else
        {
            LogoScript.OnDownloadCompleted += OnDownloadCompleted;
            if (AssetBundleUpdateC.instance != null)
            {
                AssetBundleUpdateC.instance.SetLogoScript();
            }
        }
        return isNewUser;
    }

    /// <summary>
    /// Does nothing when AssetBundleUpdateC has no instance.
    /// </summary>
    void ContinueAssetBundle()
    {
        if (AssetBundleUpdateC.instance != null)
        {
            AssetBundleUpdateC.instance.SetLogoScript();
        }
    }

    /// <summary>
    /// HK loads scene_openTW; every other language loads scene_open.
    /// </summary>
    void NewUserMovie()
    {
        if (LanguageConfig.ID == LanguageType.CN)
            prog = SceneManager.LoadSceneAsync("scene_open");
        else if(LanguageConfig.ID == LanguageType.HK)
            prog = SceneManager.LoadSceneAsync("scene_openTW");
        else
            prog = SceneManager.LoadSceneAsync("scene_open");
        StartCoroutine(LoadingScene());
        this.ContinueAssetBundle();
    }

    /// <summary>
    /// With activation held, Unity reports load progress up to 0.9. The bar steps one percent per
    /// frame toward the current value (0.45 gives 45), and once 0.9 is reached it steps to 100
    /// before activation is allowed.
    /// </summary>
    IEnumerator LoadingScene()
    {
        prog.allowSceneActivation = false;
        LoadingBgControllerInfo loadProgress = null;
        loadProgress = LoadingBgController.Instance.AddHandle(null, null, 100);
        int toProgress = 0;
        int showProgress = 0;
        while (prog.progress < 0.9f)
        {
            toProgress = (int)(prog.progress * 100);
            Debug.Log(prog.progress);
            while (showProgress < toProgress)
            {
                showProgress++;
                loadProgress.customProgress = showProgress;
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        toProgress = 100;
        while (showProgress < toProgress)
        {
            showProgress++;
            loadProgress.customProgress = showProgress;
            yield return new WaitForEndOfFrame();
        }
        LoadingBgController.Instance.EndBegin();
        prog.allowSceneActivation = true;
    }

    /// <summary>
    /// Unsubscribes itself so it runs once per download. Players whose teachID is 2 or less go to
    /// battle section 1011; others load their town scene together with Main. A failure in that
    /// choice is reported, and CreateTextUID still runs afterwards.
    /// </summary>
    void OnDownloadCompleted()
    {
        BaseISingleton<RoleEffPreb>.I.GetRolePreb();
        LogoScript.OnDownloadCompleted -= OnDownloadCompleted;
        LoaderUI.Instance.SetLoaderUIShowHide(false);
        SocketController.getInstance().before(SocketController.getInstance().updateData);
        SocketController.initLoadTip();
        VelvaRaSDK.Instance.submitLogin(StarExtendDataInfo.Type_EnterGame);
        GameVO.status = GameVO.GameStatus.InGame;
        if (GameObject.Find("AssetBundleUpdate") != null)
        {
            Destroy(GameObject.Find("AssetBundleUpdate").gameObject);
        }
        try
        {
            if (DataPort.user.data.teachID <= 2)
            {
                GameInfo.LoadBattleScene(DataPort.copy.GetSection(1011), 0);
            }
            else
            {
                UISceneLoader.Create(new UISceneLoadConfig("scene_" + DataPort.user.data.town, true, 40f), new UISceneLoadConfig("Main", true, 40f), true, string.Empty, true);
            }
        }
        catch (Exception e)
        {
            Server.SocketServer.ReportErr(e.StackTrace);
        }

        DataPort.user.CreateTextUID();
    }


    /// <summary>
    /// With active false the icon is only hidden and status is ignored; otherwise status must be a
    /// valid index into spChecks.
    /// </summary>
    void ViewCheck(Image img, bool active, int status)
    {
        img.gameObject.SetActive(active);
        if (active)
        {
            img.sprite = spChecks[status];
            img.SetNativeSize();
        }
    }


    #endregion

    #endregion


    #region 公告
    public void OnClickNotice()
    {
        Notice.Open(transform.parent);
    }
    #endregion

    #region 绑定手机

    /// <summary>
    /// Accepts exactly 11 digits starting with 1 and then 3 to 9, so 13812345678 passes and
    /// 12812345678 fails.
    /// </summary>
    public bool isMobile(string txt){
        string ph = @"^1[3456789]{1}\d{9}$";
        if (Regex.IsMatch(txt, ph))
        {
            return true;
        }
        return false;
    }

    public void OnInputCheckRegister2Account()
    {
        if (!isMobile(inputsRegister2[0].text))
        {
            register2Reminders[0].text = "<color=red>" + LanguageCoverData.GetCover(71) + "</color>";
            ViewCheck(register2Checks[0], true, 1);
        }
        else
        {
            ViewCheck(register2Checks[0], true, 2);
            register2Reminders[0].text = string.Empty;
            SDK.Instance.CheckMobile(inputsRegister2[0].text, () =>
            {
                register2Reminders[0].text = LanguageCoverData.GetCover(72);
                ViewCheck(register2Checks[0], true, 0);
            }, d => {
                if (d.ContainsKey("err"))
                {
                    register2Reminders[0].text = "<color=red>" + d["err"] + "</color>";
                }
                else
                {
                    register2Reminders[0].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                }
                ViewCheck(register2Checks[0], true, 1);
            });
        }
    }



    /// <summary>
    /// Index 2 is the password and index 1 the token in inputsRegister2.
    /// </summary>
    public void OnInputCheckRegister2Password()
    {
        if (inputsRegister2[2].text.Length < 6)
        {
            register2Reminders[2].text = "<color=red>" + LanguageCoverData.GetCover(55) + "</color>";
            ViewCheck(register2Checks[2], true, 1);
        }
        else
        {
            ViewCheck(register2Checks[2], true, 0);
            register2Reminders[2].text = string.Empty;
        }
    }


    public void OnInputCheckRegister2Password2()
    {
        if (!inputsRegister2[3].text.Equals(inputsRegister2[2].text))
        {
            register2Reminders[3].text = "<color=red>" + LanguageCoverData.GetCover(56) + "</color>";
            ViewCheck(register2Checks[3], true, 1);
        }
        else
        {
            register2Reminders[3].text = string.Empty;
            ViewCheck(register2Checks[3], true, 0);
        }
    }

    /// <summary>
    /// Sends the mobile from index 0 together with the token, so the mobile field should be filled
    /// first.
    /// </summary>
    public void OnInputCheckRegister2Token()
    {
        if (inputsRegister2[1].text.Length != 4)
        {
            register2Reminders[1].text = "<color=red>" + LanguageCoverData.GetCover(65) + "</color>";
            ViewCheck(register2Checks[1], true, 1);
        }
        else
        {
            ViewCheck(register2Checks[1], true, 2);
            register2Reminders[1].text = string.Empty;
            SDK.Instance.CheckToken2(inputsRegister2[0].text, inputsRegister2[1].text, () =>
            {
                register2Reminders[1].text = LanguageCoverData.GetCover(69);
                ViewCheck(register2Checks[1], true, 0);
            }, d => { 
                if (d.ContainsKey("err"))
                {
                    register2Reminders[1].text = "<color=red>" + d["err"] + "</color>";
                }
                else
                {
                    register2Reminders[1].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                }
                ViewCheck(register2Checks[1], true, 1);
            });
        }
    }

    /// <summary>
    /// Uses the mobile number as the account; a number that fails isMobile stops before the send.
    /// </summary>
    public void OnClickSendVarificationCode2(Text txtBtnTitle)
    {
        string account = inputsRegister2[0].text;
        if (!isMobile(inputsRegister2[0].text))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(71), false);
            return;
        }



        SDK.Instance.SendCode2(account, () =>
        {
            txtBtnTitle.transform.parent.GetComponent<Button>().interactable = false;
            StartCoroutine(RoutineCountDownCodeResend(txtBtnTitle));
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(73), false);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err), false);
        });
    }


    /// <summary>
    /// Checks run in order (mobile, password length, 4-character token, agreement, repeat) and the
    /// first failure stops. Success stores the mobile and password in history and fetches servers.
    /// </summary>
    public void OnClickAccountRegister2(Toggle togIsAgree)
    {
        var account = inputsRegister2[0].text;
        var pwd = inputsRegister2[2].text;
        var token = inputsRegister2[1].text;

        if (!isMobile(inputsRegister2[0].text))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(74), false);
            return;
        }
        if (pwd.Length < 6)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(50), false);
            return;
        }
        if (token.Length != 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(65), false);
            return;
        }
        if (!togIsAgree.isOn)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(52), false);
            return;
        }
        if (!inputsRegister2[3].text.Equals(inputsRegister2[2].text))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(51), false);
            return;
        }

        SDK.Instance.Register2(account, pwd, token, (openid, sessionkey) =>
        {
            SDK.Instance.addHistory(account, pwd);
            Options.pwInit = pwd;
            this.GetServers(openid, sessionkey);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err), false);
        });
    }

    #endregion

    #region 新用户绑定手机号

    /// <summary>
    /// Binds the mobile to the account and password saved in PlayerPrefs, not to the login fields;
    /// if either is empty it stops with a tip.
    /// </summary>
    public void OnClickBoundMobile(Toggle togIsAgree)
    {
        string account = PlayerPrefs.GetString(GamePrefs.GameAccount.ToString(), string.Empty);
        string pwd = PlayerPrefs.GetString(GamePrefs.GamePassword.ToString(), string.Empty);

        if (account.Equals(string.Empty) || pwd.Equals(string.Empty))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(75), false);
            return;
        }

        var mobile = boundMobileInputs[0].text;
        var token = boundMobileInputs[1].text;

        if (!isMobile(boundMobileInputs[0].text))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(74), false);
            return;
        }
        if (token.Length != 4)
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(65), false);
            return;
        }

        SDK.Instance.BoundMobile(account, pwd, mobile, token, () =>
        {
            int isKeep = PlayerPrefs.GetInt(GamePrefs.KeepPassword.ToString(), 0);
            if (isKeep == 1)
            {
                PlayerPrefs.SetString(GamePrefs.GamePassword.ToString(), pwd);
            }


            inputsLogin[0].text = account;
            inputsLogin[1].text = pwd;
            Options.pwInit = pwd;
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(76), false);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err), false);
        });
    }

    /// <summary>
    /// Same server check as OnInputCheckRegister2Account, but on the bind-mobile fields.
    /// </summary>
    public void OnInputCheckBoundMobile()
    {
        if (!isMobile(boundMobileInputs[0].text))
        {
            boundMobileReminders[0].text = "<color=red>" + LanguageCoverData.GetCover(71) + "</color>";
            ViewCheck(boundMobileChecks[0], true, 1);
        }
        else
        {
            ViewCheck(boundMobileChecks[0], true, 2);
            boundMobileReminders[0].text = string.Empty;
            SDK.Instance.CheckMobile(boundMobileInputs[0].text, () =>
            {
                boundMobileReminders[0].text = LanguageCoverData.GetCover(72);
                ViewCheck(boundMobileChecks[0], true, 0);
            }, d =>
            {
                if (d.ContainsKey("err"))
                {
                    boundMobileReminders[0].text = "<color=red>" + d["err"] + "</color>";
                }
                else
                {
                    boundMobileReminders[0].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                }
                ViewCheck(boundMobileChecks[0], true, 1);
            });
        }
    }

    /// <summary>
    /// Checks the token against the mobile in index 0 with the same CheckToken2 call used at
    /// registration.
    /// </summary>
    public void OnInputCheckBoundMobileToken()
    {
        if (boundMobileInputs[1].text.Length != 4)
        {
            boundMobileReminders[1].text = "<color=red>" + LanguageCoverData.GetCover(65) + "</color>";
            ViewCheck(boundMobileChecks[1], true, 1);
        }
        else
        {
            ViewCheck(boundMobileChecks[1], true, 2);
            boundMobileReminders[1].text = string.Empty;
            SDK.Instance.CheckToken2(boundMobileInputs[0].text, boundMobileInputs[1].text, () =>
            {
                boundMobileReminders[1].text = LanguageCoverData.GetCover(69);
                ViewCheck(boundMobileChecks[1], true, 0);
            }, d =>
            {
                if (d.ContainsKey("err"))
                {
                    boundMobileReminders[1].text = "<color=red>" + d["err"] + "</color>";
                }
                else
                {
                    boundMobileReminders[1].text = "<color=red>" + LanguageCoverData.GetCover(54) + "</color>";
                }
                ViewCheck(boundMobileChecks[1], true, 1);
            });
        }
    }

    /// <summary>
    /// Same send as OnClickSendVarificationCode2, using the bind-mobile field.
    /// </summary>
    public void OnClickSendVarificationCodeBoundMobile(Text txtBtnTitle)
    {
        string mobile = boundMobileInputs[0].text;
        if (!isMobile(boundMobileInputs[0].text))
        {
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(71), false);
            return;
        }

        SDK.Instance.SendCode2(mobile, () =>
        {
            txtBtnTitle.transform.parent.GetComponent<Button>().interactable = false;
            StartCoroutine(RoutineCountDownCodeResend(txtBtnTitle));
            DataPort.tip.ViewSys(LanguageCoverData.GetCover(73), false);
        }, err =>
        {
            DataPort.tip.ViewSys(SDK.Code2Msg(err), false);
        });
    }

    #endregion


    /// <summary>
    /// Clears the static instance so it does not keep pointing at a destroyed object.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
    }

    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
        }
    }

}
