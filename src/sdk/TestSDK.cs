/*
 * Offline ISDK. Init takes the device id as openid, logs in locally without any network call and
 * passes the result straight to the addOnLogin callback. Login builds an object holding only uid;
 * Register, Register1 and AddEmail return a fixed error object; the remaining members do nothing
 * or return null.
 */
using LitJson;
using System;
using UnityEngine;

namespace sdk{
	class TestSDK:ISDK{
        private Action<JsonData> onLoginF;
        private Action<JsonData> callBack;
        public void Init() {
            UserVO.openid = SystemInfo.deviceUniqueIdentifier;
            Debug.Log("****************IMEI:"+ UserVO.openid);
            // addOnLogin must be called before Init; otherwise onLoginF is null and the login
            // result is dropped.
            onLogin(Login(UserVO.openid, "abc123", null));
        }

        public void ResetPass()
        {

        }

        //接收onLogin消息
        public void onLogin(JsonData data) {
            if (onLoginF != null)
            {
                onLoginF(data);
            }
        }

        public void addOnLogin(Action<JsonData> _callback) {
            onLoginF = _callback;
        }
        public void setShow(bool bl) { 
        }
        public string getChannelID() {
            return "1";
        }

        /// <summary>
        /// SDK登入
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pass"></param>
        public JsonData Login(string userName, string pass, Action<JsonData> _callBack = null)
        {
			// The result has uid set to userName and nothing else, and _callBack is never invoked.
			String str = "{'uid':'"+userName+"'}";
			return JsonMapper.ToObject(str);
        }

        /// <summary>
        /// SDK匿名注册
        /// </summary>
        public JsonData Register1()
        {
			// Returns the same object on every call with err set, so callers take their error
			// path.
			String str = "{'err':'1','msg':'HOST REQUEST ERROR'}";
			return JsonMapper.ToObject(str);
        }

        /// <summary>
        /// SDK注册
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pass"></param>
        public JsonData Register(string userName, string pass, string email, Action<JsonData> _callBack = null)
        {
			// Same fixed error object as Register1; the arguments and _callBack are not read.
			String str = "{'err':'1','msg':'HOST REQUEST ERROR'}";
			return JsonMapper.ToObject(str);
        }

        /// <summary>
        /// 修改密碼和email
        /// </summary>

        public JsonData editProfile(string newPass, string email)
        {
        	// Returns null without doing anything.
        	return null;
        }
        /// <summary>
        /// SDK綁定email
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pass"></param>
        public JsonData AddEmail(string userName, string pass,string email, Action<JsonData> _callBack = null)
        {
            String str = "{'err':'1','msg':'HOST REQUEST ERROR'}";
            return JsonMapper.ToObject(str);
        }

        public void cleanObj() {
        }
    }
}
