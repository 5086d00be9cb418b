/*
 * Delays showing a loading indicator by 1.5 seconds and hides this component's object when loading
 * ends, reached through a static instance.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

	public GameObject loaderObj;
	public bool isloading;
	public static Loader instance = null;
	void Awake()
	{
		instance=this;
	}
	public void setAfterTimeShow()
	{
		// Drops any pending show so that repeated calls restart the delay.
		CancelInvoke ();

		isloading = true;
		loaderObj.SetActive (false);
		Invoke ("setShowLoader",1.5f);
	}
	void setShowLoader()
	{
		loaderObj.SetActive (true);
	}
	public void setLoaderHide()
	{
		CancelInvoke ();
		loaderObj.SetActive (true);

		this.gameObject.SetActive (false);
		isloading = false;
	}
	void OnDestroy()
	{
		instance=null;
	}
				
}
