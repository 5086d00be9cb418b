/*
 * Wraps a set of HTTP calls to an account server for login, registration, verification codes,
 * password changes and email or mobile binding, and keeps the signed-in player's state in one
 * shared object. Each request method builds a query URL from GameVO.authURL plus an escaped
 * parameter list and the channel id, puts passwords in the POST body, and passes the reply to
 * HttpRequestFinished. That method decodes the JSON and routes it to the caller's success or fail
 * callback. Success handlers write uid, sessionKey, account and related fields on the instance. A
 * saved account list in PlayerPrefs is read and rewritten by the history methods, and Code2Msg
 * turns a reply's code into a user-facing message.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using BestHTTP.JSON;
using System;
using System.Collections.Generic;
using BestHTTP;
using DG.Tweening;
using AssetBundles;

/// <summary>
/// Holds the current player's identity between calls; every request callback writes into the same
/// instance, so the fields reflect whichever call last succeeded.
/// </summary>
public class SDK
{
    
    /// <summary>
    /// Name used for the current account. ChangePassword sends this value, so it must already be
    /// set by Login, ChangeName or BoundMobile.
    /// </summary>
    public string account;
    public string mobile;
    public string email;
    public string username;
    public string uid;
    public string sessionKey;
    /// <summary>
    /// True when the server marked the account as a guest: a "YK" key in the reply, or
    /// RegisterVisitor.
    /// </summary>
    public bool isVisitor;
    public bool isInited = false;
    private static SDK instance;

    /// <summary>
    /// Created on first access and never replaced, so all callers share one set of fields.
    /// </summary>
    public static SDK Instance
    {
        get
        {
            if (instance == null)
                instance = new SDK();

            return instance;
        }
    }

    #region ================================== 公共 ==================================
    /// <summary>
    /// 打开用户协议
    /// </summary>
    public void OpenDeclare()
    {
        Application.OpenURL(GameVO.URL_DECLARE);
    }

    /// <summary>
    /// Percent-encodes a value so characters like '&amp;' or '=' cannot split the query string;
    /// null becomes an empty parameter.
    /// </summary>
    private static string Escape(string value)
    {
        return value == null ? string.Empty : Uri.EscapeDataString(value);
    }

    /// <summary>
    /// Handles a finished WWW request the same way HttpRequestFinished handles a BestHTTP reply. A
    /// transport error yields {code:-1}, and an undecodable body yields a built dictionary with
    /// code 0. Both go to the optional fail callback, and success is invoked only for a decoded
    /// object without an "err" key.
    /// </summary>
    public static void WWWFinished(WWW www, Action<Dictionary<string, object>> success, Action<Dictionary<string, object>> fail = null)
    {
        if (www.error != null)
        {
            Debug.LogError ("WWWFinished error -------------------------");
            var d = new Dictionary<string, object>();
            d.Add("code", -1);
            if (fail != null)
                fail(d);
        }
        else
        {
            // Logs the raw body through the error channel on every reply.
            Debug.LogError ("WWWFinished  -------------------------"+www.text);
            // The cast gives null when the text is not a JSON object, such as an HTML error page
            // or an empty body, and that sends control into the failure branch below.
            var data = BestHTTP.JSON.Json.Decode(www.text) as Dictionary<string, object>;
            if (data == null || data.ContainsKey("err"))
            {
                if (data == null)
                {
                    data = new Dictionary<string, object>();
                    data.Add("msg", www.text);
                    data.Add("err", "本地网络超时");
                    data.Add("code", 0);
                }

                if (fail != null)
                    fail(data);
            }
            else
            {
                success(data);
            }
        }
    }

    /// <summary>
    /// Shared completion handler for every request in this class. A null response means no reply
    /// arrived and becomes {code:-1}. A body that is not a JSON object becomes {msg, err, code:0}.
    /// Any object with an "err" key counts as a server failure. Otherwise the decoded object goes
    /// to success. fail may be null, and the failure is then dropped; success is not checked for
    /// null.
    /// </summary>
    public static void HttpRequestFinished(HTTPRequest req, HTTPResponse res, Action<Dictionary<string, object>> success , Action<Dictionary<string, object>> fail = null)
    {

        if (res == null)
        {
          
            var d = new Dictionary<string, object>();
            d.Add("code", -1);
            if (fail != null)
                fail(d);
        }
        else
        {
            var data = BestHTTP.JSON.Json.Decode(res.DataAsText) as Dictionary<string, object>;
            // Server failures are detected only by the presence of "err"; the server's own code
            // entry, if any, is passed through to fail unchanged.
            if (data == null || data.ContainsKey("err"))
            {
                if (data == null)
                {
                    data = new Dictionary<string, object>();
                    data.Add("msg", res.DataAsText);
                    data.Add("err", "本地网络超时");
                    data.Add("code", 0);
                }

                if (fail != null)
                    fail(data);
            }
            else
            {
                success(data);
            }
        }
        // Logging runs after the callbacks, so it is skipped if a callback throws.
        if (res != null)
        {
            UnityEngine.Debug.Log("http response:" + res.DataAsText);

        }
        else
        {
            UnityEngine.Debug.Log("http network unstable");
        }

    }
    #endregion==================================================================

    #region ================================== account ==================================

    /// <summary>
    /// Signs in with a username and password and stores the returned uid and session key. The
    /// password is sent as a POST form field, not in the URL. On success, VelvaRaSDK.isLogin is set
    /// and the caller gets (uid, sessionKey).
    /// </summary>
    public void Login(string account, string password, Action<string,string> success, Action<Dictionary<string, object>> fail)
    {
        // Clears contact fields first so values from a previous account do not survive when the
        // new reply lacks those keys.
        this.mobile = null;
        this.email = null;
        this.username = null;

        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.login&username=" + Escape(account) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
        (req, res) =>
        {

            SDK.HttpRequestFinished(req, res, data =>
            {
                
                VelvaRaSDK.isLogin =true;
                this.account = account;
                // The reply must contain "uid" and "sessionkey"; a missing one makes the indexer
                // throw inside the callback.
                this.uid = data["uid"].ToString();
                this.sessionKey = data["sessionkey"].ToString();


                // Guest status depends only on whether the key exists, not on its value.
                if (data.ContainsKey("YK"))
                    this.isVisitor = true;
                else
                    this.isVisitor = false;

                if (data.ContainsKey("mobile"))
                    this.mobile = data["mobile"].ToString();
                if (data.ContainsKey("username"))
                    this.username = data["username"].ToString();
                if (data.ContainsKey("email"))
                    this.email = data["email"].ToString();
                
                success(this.uid, this.sessionKey);
                
            },fail);

        });

        request.AddField("password", password);
        request.Send();
    }

    /// <summary>
    /// Asks the server about a username and calls success only when the reply has no "err". No
    /// method is given, so the library default is used and no body is sent.
    /// </summary>
    public void CheckUserName(string account, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.checkName&username=" + Escape(account) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Same flow as CheckUserName against the checkName2 endpoint.
    /// </summary>
    public void CheckUserName2(string account, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.checkName2&username=" + Escape(account) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Sends a mobile number and a verification token for the server to check; success takes no
    /// data.
    /// </summary>
    public void CheckToken2(string mobile,string token, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.checkToken2&mobile=" + Escape(mobile) + "&token=" + Escape(token) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Checks a verification token for a username instead of a mobile number.
    /// </summary>
    public void CheckToken(string username, string token, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.checkToken&username=" + Escape(username) + "&token=" + Escape(token) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Checks an email address; only the presence or absence of "err" decides which callback runs.
    /// </summary>
    public void CheckMail(string email, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.checkMail&email=" + Escape(email) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Creates a username account with an email. On success it stores uid and sessionKey and marks
    /// the account as not a guest, but it does not set account or username.
    /// </summary>
    public void Register(string account, string password, string email, Action<string,string> success, Action<Dictionary<string, object>> fail)
    {
        this.mobile = null;
        this.email = null;

        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.register&username=" + Escape(account) + "&email=" + Escape(email) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    this.uid = data["uid"].ToString();
                    this.sessionKey = data["sessionkey"].ToString();
                    this.isVisitor = false;
                    
                    success(this.uid,this.sessionKey);

                }, fail);

            });

        request.AddField("password", password);
        request.Send();
    }

    /// <summary>
    /// Registers by mobile number and verification token, and stores the mobile number only after
    /// the server accepts it.
    /// </summary>
    public void Register2(string mobile, string password, string token, Action <string,string> success, Action<Dictionary<string, object>> fail)
    {

        this.mobile = null;
        this.email = null;

        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.register2&mobile=" + Escape(mobile) + "&token=" + Escape(token) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    this.uid = data["uid"].ToString();
                    this.sessionKey = data["sessionkey"].ToString();
                    this.mobile = mobile;
                    this.isVisitor = false;
                    
                    success(this.uid, this.sessionKey);

                },fail);

            });

        request.AddField("password", password);
        request.Send();
    }

    /// <summary>
    /// Reports a client error message to the server. No fail callback is passed, so failures only
    /// reach the log in HttpRequestFinished.
    /// </summary>
    public void LogErr(string openid, string msg)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=Client.err&openid=" + Escape(openid) + "&msg=" + Escape(msg)+ "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {
                
                SDK.HttpRequestFinished(req, res, data =>
                {
                    Debug.Log("Client Log Err OK");
                });

            });

        request.Send();
    }

    /// <summary>
    /// Creates a guest account with no input. The server's reply must contain username and
    /// password, which are handed to success with uid and sessionKey so the caller can store them.
    /// </summary>
    public void RegisterVisitor (Action<string, string, string, string> success, Action<Dictionary<string, object>> fail)
    {
        this.mobile = null;
        this.email = null;
       

        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.register1&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) => 
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    VelvaRaSDK.isLogin = true;
                    this.uid = data["uid"].ToString();
                    this.sessionKey = data["sessionkey"].ToString();
                    this.isVisitor = true;
                    
                    success(this.uid, this.sessionKey, data["username"].ToString() , data["password"].ToString());

                },fail);
           
            });

        request.Send();

    }

    /// <summary>
    /// Sets a new password using a username and verification token; the new password goes in the
    /// POST body.
    /// </summary>
    public void ResetPassword(string account, string token, string newPwd, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.resetPass&username=" + Escape(account) + "&token=" + Escape(token) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                },fail);

            });

        request.AddField("password", newPwd);
        request.Send();
    }

    /// <summary>
    /// Sends the old password as "password" and the new one as "password2" for the account stored
    /// on this instance.
    /// </summary>
    public void ChangePassword(string oldPwd, string newPwd, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.changePass&username=" + Escape(this.account) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.AddField("password", oldPwd);
        request.AddField("password2", newPwd);
        request.Send();
    }

    /// <summary>
    /// Renames the account, for example a guest moving to a chosen username, and adds an email.
    /// Both passwords go in the body, and the logged URL masks them with "***". On success the new
    /// name becomes both username and account and the guest flag is cleared.
    /// </summary>
    public void ChangeName(string username, string pwd, string username2 ,string pwd2,string email, Action success, Action<Dictionary<string, object>> fail)
    {
        Debug.Log(GameVO.authURL + "?api=User2.changeName&username=" + username + "&password=***" + "&username2=" + username2 + "&password2=***" + "&email=" + email + "&channelid=" + AssetBundleUpdate.ChannelID);
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.changeName&username=" + Escape(username) + "&username2=" + Escape(username2) + "&email="+Escape(email)+ "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    this.isVisitor = false;
                    this.username = username2;
                    this.email = email;
                    this.account = username2;
                    success();
                },fail);

            });

        request.AddField("password", pwd);
        request.AddField("password2", pwd2);
        request.Send();
    }

    /// <summary>
    /// Checks a mobile number with the server; success takes no data.
    /// </summary>
    public void CheckMobile(string mobile, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.checkMobile&mobile=" + Escape(mobile) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Binds an email to an account checked by its password. The instance fields are not updated on
    /// success.
    /// </summary>
    public void BoundEmail(string account, string password, string email, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.boundEmail&username=" + Escape(account) + "&email=" + Escape(email) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.AddField("password", password);
        request.Send();
    }

    /// <summary>
    /// Binds a mobile number to an account. On success the mobile number becomes the account name,
    /// and it is saved in history with the password.
    /// </summary>
    public void BoundMobile(string account, string password, string mobile, string token, Action success, Action<Dictionary<string, object>> fail)
    { 
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.boundMobile&username=" + Escape(account) + "&mobile=" + Escape(mobile) + "&token=" + Escape(token) + "&channelid=" + AssetBundleUpdate.ChannelID), HTTPMethods.Post,
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    this.mobile = mobile;
                    this.account = this.mobile;
                    this.isVisitor = false;

                    // addHistory also overwrites the saved GameAccount and GamePassword prefs, so
                    // the next saved login uses the mobile number.
                    Instance.addHistory(this.account, password);
                    
                    success();
                }, fail);

            });

        request.AddField("password", password);
        request.Send();
    }

    /// <summary>
    /// Unbinds a mobile number and falls back to the username as the account. The guest flag is
    /// read from "YK" again because the unbound account may be a guest.
    /// </summary>
    public void UnBoundMobile(string mobile, string token, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.unBoundMobile&mobile=" + Escape(mobile) + "&token=" + Escape(token) + "&channelid=" + AssetBundleUpdate.ChannelID),
        (req, res) =>
        {

            SDK.HttpRequestFinished(req, res, data =>
            {
                // Stores the string "0" rather than null after unbinding.
                this.mobile = "0";
                this.account = this.username ;
                if(data.ContainsKey("YK"))
                    this.isVisitor = true;
                else {
                    this.isVisitor = false;
                }
                // Adds the username entry before dropping the mobile entry, so the list and the
                // saved GameAccount/GamePassword prefs point at the username with the fixed value
                // "111111" as its stored value.
                Instance.addHistory(this.account,"111111");
                
                Instance.removeHistory(mobile);
                success();
            }, fail);

        });

        request.Send();
    }

    /// <summary>
    /// Requests a verification code for a username through the "token" endpoint.
    /// </summary>
    public void SendCode(string account, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.token&username=" + Escape(account)+ "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Same as SendCode but uses the "token3" endpoint.
    /// </summary>
    public void SendCode3(string account, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.token3&username=" + Escape(account) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }

    /// <summary>
    /// Requests a code for a mobile number; the parameter is named account but is sent as "mobile".
    /// </summary>
    public void SendCode2(string account, Action success, Action<Dictionary<string, object>> fail)
    {
        HTTPRequest request = new HTTPRequest(new Uri(GameVO.authURL + "?api=User2.token2&mobile=" + Escape(account) + "&channelid=" + AssetBundleUpdate.ChannelID),
            (req, res) =>
            {

                SDK.HttpRequestFinished(req, res, data =>
                {
                    success();
                }, fail);

            });

        request.Send();
    }
    #endregion ==============================================================================

    #region 显示UI
    /// <summary>
    /// Has no body; calling it does nothing.
    /// </summary>
    public void ShowLogin(string gameObject, string success, string fail)
    {

    }

    #endregion 显示UI

    #region 账号缓存

    /// <summary>
    /// Parses the saved account list, stored as "key#value" pairs joined by '@'. For example
    /// "a#1@b#2" gives {a:1, b:2}. An empty string splits into one empty part that is skipped,
    /// giving an empty dictionary. Keys and values must not contain '@' or '#'.
    /// </summary>
    public Dictionary<string, string> getHistory()
    {
        var is_history = new Dictionary<string, string>();
        string account_history = PlayerPrefs.GetString(GamePrefs.AccountHistory.ToString());
        if (account_history == null)
            account_history = string.Empty;

        string[] strHistory = account_history.Split('@');

        for (int i = 0; i < strHistory.Length; ++i)
        {
            var arrInfo = strHistory[i].Split('#');
            // Parts without a '#' are skipped; extra '#' segments past the second are ignored.
            if (arrInfo.Length > 1)
            {
                // Add throws on a repeated key; addHistory and removeHistory keep keys unique by
                // removing an entry before writing it.
                is_history.Add(arrInfo[0], arrInfo[1]);
            }
        }

        return is_history;
    }

    /// <summary>
    /// Moves or adds a key to the end of the saved list and makes it the current saved login.
    /// Trace: stored "a#1@b#2", addHistory("a","3") removes a, rebuilds "b#2", adds "@", then
    /// appends "a#3", giving "b#2@a#3".
    /// </summary>
    public void addHistory(string key, string value)
    {
        var is_history = getHistory();


        if (is_history.ContainsKey(key))
        {
            is_history.Remove(key);
        }

        string account_history = string.Empty;
        int i = 0;
        foreach (var is_his in is_history) {
            // Puts '@' before every entry except the first, so the string has no leading
            // separator.
            if (i++ != 0) {
                account_history += "@";
            }
            account_history +=is_his.Key + "#" + is_his.Value;
        }

        // i counts the entries already written; adds a separator only when the new pair follows
        // one.
        if (i != 0) {
            account_history += "@";
        }
        account_history += key + "#" + value;

        // Besides the list, the added pair becomes the saved GameAccount and GamePassword values.
        PlayerPrefs.SetString(GamePrefs.GameAccount.ToString(), key);
        PlayerPrefs.SetString(GamePrefs.GamePassword.ToString(), value);
        PlayerPrefs.SetString(GamePrefs.AccountHistory.ToString(),account_history);

    }


    /// <summary>
    /// Rebuilds the list without the key. Unlike addHistory it does not touch the saved GameAccount
    /// or GamePassword, and removing an absent key just rewrites the same list.
    /// </summary>
    public void removeHistory(string key)
    {
        var is_history = Instance.getHistory();

        if (is_history.ContainsKey(key))
        {
            is_history.Remove(key);
        }

        string account_history = string.Empty;
        int i = 0;
        foreach (var is_his in is_history)
        {
            if (i++ != 0)
            {
                account_history += "@";
            }
            account_history += is_his.Key + "#" + is_his.Value;
        }

       PlayerPrefs.SetString(GamePrefs.AccountHistory.ToString(), account_history);

    }
    #endregion 账号缓存

    /// <summary>
    /// Reads "code" from a failure dictionary; it throws if that key is missing. The dictionaries
    /// built in this class for code -1 and code 0 both include it.
    /// </summary>
    public static string Code2Msg(Dictionary<string, object> d)
    {
        return Code2Msg(d["code"].ToString());
    }

    /// <summary>
    /// Matches the code as a string, so 1004 and "1004" give the same result. Codes not listed
    /// return an empty string, and the caller must handle that. Code 0 matches the locally built
    /// reply for unreadable bodies and -1 the one for missing responses.
    /// </summary>
    public static string Code2Msg(string code)
    {
        string errMsg = string.Empty;

        switch (code)
        {
            case "0":
                errMsg = "本地网络超时";
                break;
            case "-1":
                errMsg = "请先登录";
                break;
            case "1001":
                errMsg = "请输入用户名!";
                break;
            case "1002":
                errMsg = "请输入密码!";
                break;
            case "1003":
                errMsg = "用户不存在!";
                break;
            case "1004":
                errMsg = "密码错误!";
                break;
            case "1005":
                errMsg = "须由字母、数字组合而成(4-12位)";
                break;
            case "1006":
                errMsg = "账号必须大于4个字符!";
                break;
            case "1007":
                errMsg = "账号必须小于12个字符!";
                break;
            case "1008":
                errMsg = "邮箱格式错误!";
                break;
            case "1009":
                errMsg = "用户已经存在!";
                break;
            case "1010":
                errMsg = "邮箱已经被注册，请换一个吧!";
                break;
            case "1011":
                errMsg = "请输入邮箱!";
                break;
            case "1012":
                errMsg = "新邮箱已经绑定过!";
                break;
            case "1013":
                errMsg = "60秒后再试!";
                break;
            case "1014":
                errMsg = "验证码已经发送,请到邮箱查询";
                break;
            case "1015":
                errMsg = "请输入正确验证码";
                break;
            case "1016":
                errMsg = "帐号未绑定邮箱";
                break;
            case "1017":
                errMsg = "帐号未绑定手机";
                break;
            case "1018":
                errMsg = "手机已经被使用，请换一个";
                break;
        }

        return errMsg;
    }
}
