using UnityEngine;

public class Edge : MonoBehaviour
{
	static Edge _instance = null;

	public static Edge Instance {
		get {

			// The ! check uses Unity's null test, so a destroyed Edge is found again. If no object
			// named "edge" exists, GetComponent is called on null and throws.
			if (!_instance)
				_instance = GameObject.Find ("edge").GetComponent<Edge> ();
			
			return _instance;
		}
	}

	public GameObject blackImg;

	public void setActiveObj (bool type)
	{
		blackImg.SetActive (type);
	}

	public void startDelay ()
	{

		// Invoke finds endDelay by name, so renaming that method stops the black image from
		// hiding.
		Invoke ("endDelay", 0.1f);
	}

	void endDelay ()
	{
		setActiveObj (false);
	}
}
