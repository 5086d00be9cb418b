// Stand-in for the StarSDK plug-in's SDKConnector (com.pelsalio.starsdk): the component that talks to
// the platform's sign-in and billing SDK. There is no platform here: no SDK login of its own (the
// game's own accounts are used), no platform tag or channel, no float view, and pay always answers
// cancelled. As the SDK does, it answers by name: the method that the caller names is sent, with a
// JSON message {"code": "0"} (done) or {"code": "1"} (not done), one frame later on the frame loop,
// to the object that the connector sits on (found by its name at the call).
using System.Collections;
using com.pelsalio.util;
using UnityEngine;

namespace com.pelsalio.starsdk
{
    public class SDKConnector : MonoBehaviour
    {
        /// <summary>The game's account service; the SDK's own login would use it, and there is none.</summary>
        public static string serverURL;
        /// <summary>Set by an SDK login; there is none, so they stay unset.</summary>
        public static string openid;
        public static string sessionkey;

        /// <summary>True: purchases go through this connector, whose billing never takes payment.</summary>
        public bool IsSDK
        {
            get { return true; }
        }

        /// <summary>False: the SDK has no login screen, and the game's own accounts are used.</summary>
        public bool IsShowSDKLogin
        {
            get { return false; }
        }

        /// <summary>The platform's tag: none.</summary>
        public string PT
        {
            get { return string.Empty; }
        }

        /// <summary>The platform's account channel id: none.</summary>
        public string ACID
        {
            get { return string.Empty; }
        }

        /// <summary>Init has nothing to wait for: it answers done. Logout and exit come only from a platform.</summary>
        public void StarSDKInit(string initMethod, string logoutMethod, string exitMethod)
        {
            Answer(initMethod, "0");
        }

        /// <summary>There is no SDK login: it answers not done.</summary>
        public void StarSDKLogin(string loginMethod, string loginType)
        {
            Answer(loginMethod, "1");
        }

        /// <summary>There is no SDK login: it answers not done.</summary>
        public void StarLogin(string userName, string password, string loginMethod)
        {
            Answer(loginMethod, "1");
        }

        /// <summary>No SDK login is held, so logging out of it is done at once.</summary>
        public void StarSDKLogout(string logoutMethod)
        {
            Answer(logoutMethod, "0");
        }

        /// <summary>Billing answers unpaid: the purchase is always cancelled.</summary>
        public void StarSDKPay(StarPayInfo info, string succeedMethod, string cancelMethod, bool canStarCharge)
        {
            Answer(cancelMethod, "1");
        }

        /// <summary>The role's data goes to no platform.</summary>
        public void StarSDKSubmitExtendData(StarExtendDataInfo info)
        {
        }

        /// <summary>There is no float view to show.</summary>
        public void StarSDKShowFloatView()
        {
        }

        public void StarSDKHideFloatView()
        {
        }

        void Answer(string method, string code)
        {
            StartCoroutine(Send(gameObject.name, method, "{\"code\":\"" + code + "\"}"));
        }

        IEnumerator Send(string receiver, string method, string message)
        {
            yield return null;
            GameObject target = GameObject.Find(receiver);
            if (target == null)
            {
                Debug.LogError("SendMessage: object " + receiver + " not found!");
                yield break;
            }
            target.SendMessage(method, message);
        }
    }
}
