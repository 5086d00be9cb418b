/*
 * Fetches a URL with WWW inside a coroutine. The response text goes to OnCallOver, or an empty
 * string is sent instead on error or after OutTime seconds. Count tracks requests in flight.
 */
using UnityEngine;
using System.Collections;

public class Responder : MonoBehaviour {
	[HideInInspector]
	public bool IsConnect;
	public System.Action<string> OnCallOver;
	public static int Count;
	public static	int	tsig = 0;
	public static int OutTime = 20;    //超时时间
	bool isReceived;
	protected bool IsShowArguments = true;
	private string ServerUrl = string.Empty;
	bool iscompression = true;

	public void CallServer(string url , System.Action<string> _OnCallOver) {
		OnCallOver = _OnCallOver;
		// The coroutine runs on SoundManage.single, not on this component.
		SoundManage.single.StartCoroutine(CallServer2(url));
	}

	public IEnumerator CallServer2(string url)
	{
		WWW www = new WWW(url);
		Count += 1;
		float SendTime = Time.time;    // 开始连接时间        
		isReceived = true;			   // 服务器是否应答，是还是否

		while (!www.isDone)
		{
			// Checked once per frame; with OutTime 20, a request sent at t=5 gives up at t=25.
			if (Time.time >= SendTime + Responder.OutTime)  //发送时间 +20 秒 超时
			{
				isReceived = false;
				break;
			}
			yield return null;
		}
		Debug.Log("OK");
		// A WWW error also takes the empty-string path through CallOver.
		if (www.error != null || !www.isDone)
		{
			isReceived = false;
		}
		Debug.Log ("-- WWW : " + www.text);
		if (isReceived) {
			HandleData (www.text);
		} else {
			CallOver ();
		}
		Count -= 1;    //正常或异常，减该对象的引用计数值1
		www.Dispose();
		www = null;
	}

	public void HandleData(string resultStr){
		
		if(OnCallOver != null){
			OnCallOver (resultStr);
		}
		
	}


	protected virtual void CallOver(){

	
		if(OnCallOver != null){
			OnCallOver (string.Empty);
		}
		
	}

	public virtual void Close(){
		Destroy (this);
	
	}

}
