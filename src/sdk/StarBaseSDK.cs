/*
 * ISDK implementation that logs in, registers and binds email through HTTP GET queries to host.
 * Login, Register and AddEmail store their arguments and callback, then send asynchronously
 * through a Responder. wwwCallBack parses the reply, adds a localized err message for known codes,
 * and either resends the last call or passes the result to callBack. Register1 follows the same
 * pattern synchronously through SendRequest. tryingTimes is shared by all of these and caps
 * resends at three.
 */
using LitJson;
using System.Net;
using System.Text;
using System.IO;
using System;
using UnityEngine;

namespace sdk {
    class StarBaseSDK : MonoBehaviour, ISDK {
        /// <summary>
        /// Resend counter shared by every call; it is reset to 0 only when a result is delivered.
        /// </summary>
        private int tryingTimes;
        private Action<JsonData> onLoginF;
        private string userNameStr,passwordStr,emailStr;
        private bool needInit = false;
        private GameObject obj,curUI;
        private Action<JsonData> callBack;
		/// <summary>
		/// Subclasses overwrite this in Init before calling base.Init.
		/// </summary>
		protected string host = "http://203.0.113.10/auth/amfphp/Services/Server.php";
		/// <summary>
		/// The single Responder used for every async call; each send replaces its OnCallOver.
		/// </summary>
		Responder rep = new Responder();
        /// <summary>
        /// Names the last async call, so wwwCallBack knows which method to resend.
        /// </summary>
        private string apiName = string.Empty;
        public virtual string getChannelID() {
            return "1";
        }
        public virtual void Init() {
            // A GameObject named CanvasLogin must exist; the panel is parented under it without
            // keeping its world position. setShow and cleanObj later act on curUI.
            obj = (GameObject)Resources.Load("prefab/FuncModule/loginPanel");
            curUI = Instantiate(obj);
            curUI.transform.SetParent(GameObject.Find("CanvasLogin").transform, false);
        }
        /// <summary>
        /// 转换错误信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private JsonData ErrorMessageHandler(JsonData data)
        {
            // Replies without a code field pass through unchanged.
            if (data.Contains("code") == false)
            {
                return data;
            }
            string errType = data["code"].ToString();
            string errMsg = null;

            // Each code from 1001 to 1015 maps to one StarSDK label. Any other code leaves errMsg
            // null, so no err field is added.
            if(errType == "1001"){
                errMsg = LanguageKit.GetLabel("StarSDK.11");
            }else if(errType == "1002"){
                errMsg = LanguageKit.GetLabel("StarSDK.12");
            }else if(errType == "1003"){
                errMsg = LanguageKit.GetLabel("StarSDK.13");
            }else if(errType == "1004"){
                errMsg = LanguageKit.GetLabel("StarSDK.14");
            }else if(errType == "1005"){
                errMsg = LanguageKit.GetLabel("StarSDK.15");
            }else if(errType == "1006"){
                errMsg = LanguageKit.GetLabel("StarSDK.16");
            }else if(errType == "1007"){
                errMsg = LanguageKit.GetLabel("StarSDK.17");
            }else if(errType == "1008"){
                errMsg = LanguageKit.GetLabel("StarSDK.18");
            }else if(errType == "1009"){
                errMsg = LanguageKit.GetLabel("StarSDK.19");
            }else if(errType == "1010"){
                errMsg = LanguageKit.GetLabel("StarSDK.10");
            }else if(errType == "1011"){
                errMsg = LanguageKit.GetLabel("StarSDK.21");
            }else if(errType == "1012"){
                errMsg = LanguageKit.GetLabel("StarSDK.22");
            }else if(errType == "1013"){
                errMsg = LanguageKit.GetLabel("StarSDK.23");
            }else if(errType == "1014"){
                errMsg = LanguageKit.GetLabel("StarSDK.24");
            }else if(errType == "1015"){
                errMsg = LanguageKit.GetLabel("StarSDK.25");
            }
            
            if (errMsg != null)
            {
                // onLogin checks this err field to show a tip and stop.
                data["err"] = errMsg;
            }
            return data;
        }

        //接收onLogin消息
        public void onLogin(JsonData data) {
            // On err, the credentials aren't stored and onLoginF isn't called.
            if(data.Contains("err")){
                TipPanel.showTip(data["err"].ToString());
                return;
            }
            // Stores the user name and password from the last Login, Register or AddEmail call
            // under these PlayerPrefs keys.
            PlayerPrefs.SetString("userNameLogin",userNameStr);
            PlayerPrefs.SetString("passwordLogin",passwordStr);
            // needInit is only ever set to true here; nothing in this class clears it.
            if(data.Contains("needInit")){
                needInit = true;
            }
            if (onLoginF != null)
            {
                onLoginF(data);
            }
        }

        public void addOnLogin(Action<JsonData> _callback) {
            onLoginF = _callback;
        }
        public void setShow(bool bl) {
            curUI.SetActive(bl);
        }
        public void ResetPass() {
            // Opens the reset page in the browser, with the last user name escaped into the query.
            Application.OpenURL("http://203.0.113.10/auth/client/getPass/ResetPass.php?username=" + Uri.EscapeDataString(userNameStr));
        }

        /// <summary>
        /// SDK登入
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pass"></param>
        public JsonData Login(string userName, string pass,Action<JsonData> _callBack = null)
        {
            userNameStr = userName;
            passwordStr = pass;
            callBack = _callBack;
            apiName = "Login";
			// Each value passes through Uri.EscapeDataString, so characters such as & or spaces
			// can't split the query.
			string url = host + "?api=User.login&username=" + Uri.EscapeDataString(userName) + "&password=" + Uri.EscapeDataString(pass);
            SocketController.showLoading();
			// Returns null immediately; the result arrives later through wwwCallBack and then
			// _callBack.
			rep.CallServer(url,wwwCallBack);
            return null;
        }

        /// <summary>
        /// SDK注册
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pass"></param>
        public JsonData Register(string userName, string pass, string email, Action<JsonData> _callBack = null)
        {
            userNameStr = userName;
            passwordStr = pass;
            emailStr = email;
            callBack = _callBack;
            apiName = "Register";
			string url = host + "?api=User.register&username=" + Uri.EscapeDataString(userName) + "&password=" + Uri.EscapeDataString(pass) + "&email=" + Uri.EscapeDataString(email);
            SocketController.showLoading();
			rep.CallServer(url,wwwCallBack);
			return null;
        }
        /// <summary>
        /// SDK綁定email
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pass"></param>
        public JsonData AddEmail(string userName, string pass, string email, Action<JsonData> _callBack = null)
        {
            userNameStr = userName;
            passwordStr = pass;
            emailStr = email;
            callBack = _callBack;
            apiName = "AddEmail";
			string url = host + "?api=User.boundEmail&username=" + Uri.EscapeDataString(userName) + "&password=" + Uri.EscapeDataString(pass) + "&email=" + Uri.EscapeDataString(email);
            SocketController.showLoading();
			rep.CallServer(url,wwwCallBack);
            return null;
        }

        public void wwwCallBack(string re){
            bool errBool = false;
            SocketController.hideLoading();

            // An empty reply, which Responder sends on timeout or error, is replaced by the
            // StarSDK.1 label and marked as a failure.
            if (re == null || re == string.Empty)
            {
                re = LanguageKit.GetLabel("StarSDK.1");
                errBool = true;
            }

            JsonData getT;
            try
            {
                // A reply that isn't valid JSON throws and lands in the catch.
                getT = JsonMapper.ToObject(re);
                getT = ErrorMessageHandler(getT);
            }
            catch (Exception ex) {
                // The StarSDK.2 label is parsed as JSON here, so it must hold a JSON object; if
                // that parse throws, the exception leaves this method.
                re = LanguageKit.GetLabel("StarSDK.2");
                getT = JsonMapper.ToObject(re);
                errBool = true;
            }
            

            // Starting from 0, a failing call is resent while tryingTimes goes 1, 2, 3. The fourth
            // failure passes the error object to callBack.
            if (errBool && tryingTimes < 3)//尝试3次请求
            {
                tryingTimes += 1;
                Debug.Log("ISDK.Register retry:" + tryingTimes.ToString());
                if (apiName == "Login")
                {
                    // A resend calls the public method again, which shows the loading indicator
                    // once more and stores the same arguments.
                    Login(userNameStr, passwordStr, callBack);
                }
                else if (apiName == "Register")
                {
                    Register(userNameStr, passwordStr, emailStr, callBack);
                }
                else if (apiName == "AddEmail")
                {
                    AddEmail(userNameStr, passwordStr, emailStr, callBack);
                }
                return;
            }

            // Reset before delivery, so the next call again gets three resends.
            tryingTimes = 0;
            if (callBack != null)
            {
                callBack(getT);
            }
        }
        /// <summary>
        /// SDK匿名注册
        /// </summary>
        public JsonData Register1()
        {
            string url = host + "?api=User.register1";

            // Blocks the calling thread for up to the 10-second request timeout.
            string getStr = SendRequest(url, Encoding.GetEncoding("utf-8"));
            bool errBool = false;
            if (getStr == null || getStr == string.Empty)
            {
                getStr = LanguageKit.GetLabel("StarSDK.3");
                errBool = true;
            }

            JsonData getT;
            try
            {
                getT = JsonMapper.ToObject(getStr);
            }
            catch (Exception ex)
            {
                getStr = LanguageKit.GetLabel("StarSDK.4");
                getT = JsonMapper.ToObject(getStr);
                errBool = true;
            }


            if (errBool && tryingTimes < 3)//尝试3次请求
            {
                tryingTimes += 1;
                Debug.Log("ISDK.Register1 retry:" + tryingTimes.ToString());
                // Retries recursively. Replies here are not passed through ErrorMessageHandler.
                return Register1();
            }

            tryingTimes = 0;
            Debug.Log("ISDK.Register1 return:" + getStr);
            return getT;
        }

        /// <summary>
        /// 修改密碼和email
        /// </summary>

        public JsonData editProfile(string newpassword,string emailnew) {
            // Opens the profile page in the browser with the stored user name and old password in
            // the query, then returns null.
            Application.OpenURL("http://203.0.113.10/auth/client/getPass/Profile.php?username="+ Uri.EscapeDataString(userNameStr)+"&oldpassword="+ Uri.EscapeDataString(passwordStr));
            return null;
        }
        public string SendRequest(string url, Encoding encoding)
        {
            try
            {
                SocketController.showLoading();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                // Timeout in milliseconds: 10000 is 10 s.
                request.Timeout = 10000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    SocketController.hideLoading();
                    return reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // Any exception, including a timeout or an error status that GetResponse throws
                // on, returns an empty string, which Register1 treats as a failure.
                SocketController.hideLoading();
                return string.Empty;
            }
        }

        public void cleanObj() {
            // Only drops the references; the instantiated panel is not destroyed here.
            obj = null;
            curUI = null;
        }
    }
}
