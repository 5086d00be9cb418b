using UnityEngine;
using System.Collections;
using System;
using SimpleSQL;
using System.Collections.Generic;
using UniRx;
using static VelvaRaSDK;

/// <summary>
/// Server load-test driver. Each routine loops forever and sends one request per wait.
/// </summary>
public class ST : MonoBehaviour
{
	public ST ()
	{
	}

	public static bool isOpen = false;

	/// <summary>
	/// api is ignored, and only TestLogin is started.
	/// </summary>
	public void Test (string api)
	{
		MainThreadDispatcher.StartCoroutine (TestLogin ());
	}

	static public bool T (string api)
	{
		// Nothing is sent unless isOpen has been set to true.
		if (!isOpen)
			return false;

		// The instance comes from new, not AddComponent. The coroutine runs on
		// MainThreadDispatcher, not on this object.
		ST s0 = new ST ();
		s0.Test (api);
		return true;
	}

	/// <summary>
	/// Registers accounts one after another from uid 202745 and never wraps. "name" is assigned
	/// twice, and "Player" plus the counter wins.
	/// </summary>
	IEnumerator TestR ()
	{
		DeviceInfo dif0 = DeviceInfo.deviceInfo;
		int ccc = 202744;
		while (true) {
			ccc++;

			yield return new WaitForSeconds (0.05f);
			LitJson.JsonData parms = new LitJson.JsonData ();
			parms ["deviceid"] = dif0.deviceid;
			parms ["SystemHardward"] = dif0.SystemHardward;
			parms ["SystemSoftware"] = dif0.SystemSoftware;
			parms ["resolution"] = dif0.resolution;
			parms ["network"] = dif0.network;
			parms ["TelcomOper"] = dif0.TelcomOper;
			parms ["name"] = PlayerPrefs.GetString (GamePrefs.GameAccount.ToString ());
			parms ["uid"] = string.Empty + ccc;
			parms ["openid"] = "0";
			parms ["channelid"] = UserVO.channelid;
			parms ["sessionkey"] = UserVO.sessionkey;
			parms ["zoneid"] = UserVO.zoneid;
			parms ["dsessionkey"] = UserVO.dsessionkey;
			parms ["RSize"] = TimerGlobal.SEVER_TIME;
			parms ["acid"] = SDKConnect.ACID;
			parms ["name"] = "Player" + ccc;
			parms ["roleId"] = 1001;
			Server.SocketServer.Call ("Main.register", parms, onTestAPIEnd);

			Debug.LogError ("*******************ITestAPI[" + DateTime.Now + "]" + parms ["uid"].ToString ());
		}
	}

	IEnumerator TestLogin ()
	{
		DeviceInfo dif0 = DeviceInfo.deviceInfo;
		int ccc = 200040;
		while (true) {
			ccc++;
			// Cycles uids 200041 to 202601, with one call every 0.01 seconds.
			if (ccc >= 202602)
				ccc = 200040;

			yield return new WaitForSeconds (0.01f);
			LitJson.JsonData parms = new LitJson.JsonData ();
			parms ["deviceid"] = dif0.deviceid;
			parms ["SystemHardward"] = dif0.SystemHardward;
			parms ["SystemSoftware"] = dif0.SystemSoftware;
			parms ["resolution"] = dif0.resolution;
			parms ["network"] = dif0.network;
			parms ["TelcomOper"] = dif0.TelcomOper;
			parms ["name"] = PlayerPrefs.GetString (GamePrefs.GameAccount.ToString ());
			parms ["uid"] = string.Empty + ccc;
			parms ["openid"] = "0";
			parms ["channelid"] = UserVO.channelid;
			parms ["sessionkey"] = UserVO.sessionkey;
			parms ["zoneid"] = UserVO.zoneid;
			parms ["dsessionkey"] = UserVO.dsessionkey;
			parms ["RSize"] = TimerGlobal.SEVER_TIME;
			parms ["acid"] = SDKConnect.ACID;
			Server.SocketServer.Call ("Main.test", parms, onTestAPIEnd);

			Debug.LogError ("*******************ITestAPI[" + DateTime.Now + "]" + parms ["uid"].ToString ());
		}
	}

	IEnumerator TestB ()
	{
		DeviceInfo dif0 = DeviceInfo.deviceInfo;
		int ccc = 200040;
		while (true) {
			ccc++;
			if (ccc >= 202602)
				ccc = 200040;

			yield return new WaitForSeconds (0.05f);
			LitJson.JsonData parms = new LitJson.JsonData ();
			// The same fixed payload goes out with each uid.
			parms ["d"] = "2|-13|-1.8|1.6||,,,|4";
			parms ["uid"] = (string.Empty + ccc);
			SocketController.api2 ("W.B2", parms, onTestAPIEnd);

			Debug.LogError ("*******************ITestAPI[" + DateTime.Now + "]" + parms.ToJson ().ToString ());
		}
	}

	System.Collections.IEnumerator TestFS ()
	{
		DeviceInfo dif0 = DeviceInfo.deviceInfo;
		int ccc = 202744;
		while (true) {
			ccc++;
			// The counter cycles through the 10000 uids from 202744 to 212743.
			if (ccc >= 202744 + 10000)
				ccc = 202744;

			yield return new WaitForSeconds (0.05f);
			LitJson.JsonData parms = new LitJson.JsonData ();
			parms ["deviceid"] = dif0.deviceid;
			parms ["SystemHardward"] = dif0.SystemHardward;
			parms ["SystemSoftware"] = dif0.SystemSoftware;
			parms ["resolution"] = dif0.resolution;
			parms ["network"] = dif0.network;
			parms ["TelcomOper"] = dif0.TelcomOper;
			parms ["name"] = PlayerPrefs.GetString (GamePrefs.GameAccount.ToString ());
			parms ["uid"] = string.Empty + ccc;
			parms ["openid"] = "0";
			parms ["channelid"] = UserVO.channelid;
			parms ["sessionkey"] = UserVO.sessionkey;
			parms ["zoneid"] = UserVO.zoneid;
			parms ["dsessionkey"] = UserVO.dsessionkey;
			parms ["RSize"] = TimerGlobal.SEVER_TIME;
			parms ["acid"] = SDKConnect.ACID;
			parms ["cid"] = 1011;
			Server.SocketServer.Call ("Copy.goFight", parms, onTestAPIEnd);
			Debug.LogError ("*******************ITestAPI[" + DateTime.Now + "]" + parms ["uid"].ToString ());
		}
	}

	System.Collections.IEnumerator TestFE ()
	{
		DeviceInfo dif0 = DeviceInfo.deviceInfo;
		int ccc = 202744;
		while (true) {
			ccc++;
			// Same uid cycle as TestFS, with a fixed winning result for cid 1011.
			if (ccc >= 202744 + 10000)
				ccc = 202744;

			yield return new WaitForSeconds (0.05f);
			LitJson.JsonData parms = new LitJson.JsonData ();
			parms ["deviceid"] = dif0.deviceid;
			parms ["SystemHardward"] = dif0.SystemHardward;
			parms ["SystemSoftware"] = dif0.SystemSoftware;
			parms ["resolution"] = dif0.resolution;
			parms ["network"] = dif0.network;
			parms ["TelcomOper"] = dif0.TelcomOper;
			parms ["name"] = PlayerPrefs.GetString (GamePrefs.GameAccount.ToString ());
			parms ["uid"] = string.Empty + ccc;
			parms ["openid"] = "0";
			parms ["channelid"] = UserVO.channelid;
			parms ["sessionkey"] = UserVO.sessionkey;
			parms ["zoneid"] = UserVO.zoneid;
			parms ["dsessionkey"] = UserVO.dsessionkey;
			parms ["RSize"] = TimerGlobal.SEVER_TIME;
			parms ["acid"] = SDKConnect.ACID;
			parms ["cid"] = 1011;
			parms ["star"] = "1,1,1";
			parms ["awards"] = "1,2,0,0";
			parms ["win"] = 1;
			Server.SocketServer.Call ("Copy.endFight", parms, onTestAPIEnd);
			Debug.LogError ("*******************ITestAPI[" + DateTime.Now + "]" + parms ["uid"].ToString ());
		}
	}

	/// <summary>
	/// Responses are ignored.
	/// </summary>
	public void onTestAPIEnd (LitJson.JsonData js)
	{
	}
}
