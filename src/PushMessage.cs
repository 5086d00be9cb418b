using UnityEngine;
using com.pelsalio.starutil;

public class PushMessage : MonoBehaviour
{
	[HideInInspector]
	public float curIdleTime;
	[HideInInspector]
	public float idleTime = 10;

	void Awake(){
		
	}

    /// <summary>
    /// Reminders are scheduled when the app pauses and all of them are cancelled when it resumes.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
		// No reminders are set while VelvaRaSDK.isPaying is true.
		if (VelvaRaSDK.isPaying)
			return;
		//true上一次离开游戏，false当前进入游戏
        if (paused)
		{
			if (DataPort.user != null && DataPort.user.data != null)
			{
				long setTimeO;
				//行动力
				if (DataPort.user.data.action < DataPort.BaseInit.actionMax)
				{
					// Refill delay is the missing points times the per-point time, e.g. max 100,
					// action 94, renewActionTime 360 gives 6 × 360 = 2160 seconds.
					int outAction = DataPort.BaseInit.actionMax - DataPort.user.data.action;
					setTimeO = DataPort.BaseInit.renewActionTime * outAction;
					StarUtil.SetNotification(1, setTimeO, Application.productName, LanguageCoverData.GetCover(88), true, true, true, string.Empty);
				}

				//中午
				System.DateTime now = Func.GetTime(Singleton.Instance.curServerTime.ToString());
				int year = now.Year;
				int month = now.Month;
				int day = now.Day;
				System.DateTime today_dt = new System.DateTime(year, month, day, 0, 0, 0);
				long today = Func.ConvertDateTime2Long(today_dt);
				// Seconds elapsed since midnight of the current server day.
				long currTime = Singleton.Instance.curServerTime - today;
				long resetTime = 86400L - currTime;
				for (int i = 0; i < 7; i++)
				{
					// Seven daily noon reminders use ids 20 to 26. Past noon the first is the next
					// day's, e.g. currTime 50000 gives 36400 + 43200 = 79600 seconds.
					setTimeO = (currTime) > 43200L ? resetTime + (12 + i * 24) * 3600 : 43200L - currTime + (i * 24 * 3600);
					StarUtil.SetNotification(20 + i, setTimeO, Application.productName, LanguageCoverData.GetCover(89), true, true, true, string.Empty);
				}

				//精英本活动推送
				if (DataPort.activity.userActivityAction != null && int.Parse(DataPort.activity.userActivityAction.status[0]) == 2)
				{
					// Event reminders at 61200 and 75600 seconds into the day are set only if that
					// time is still ahead today.
					if (currTime < 61200)
					{
						setTimeO = 61200 - currTime;
						StarUtil.SetNotification(3, setTimeO, Application.productName, LanguageCoverData.GetCover(90), true, true, true, string.Empty);
					}
					if (currTime < 75600)
					{
						setTimeO = 75600 - currTime;
						StarUtil.SetNotification(4, setTimeO, Application.productName, LanguageCoverData.GetCover(91), true, true, true, string.Empty);
					}
				}

				//三天回归
				setTimeO = 259200;
				// 259200 seconds is three days.
				StarUtil.SetNotification(5, setTimeO, Application.productName, LanguageCoverData.GetCover(92), true, true, true, string.Empty);
			}

			// idleTime is overwritten with the real time at pause.
			idleTime = Time.realtimeSinceStartup;
		}
		else
			StarUtil.CancelAllNotification();
    }
}
