using UnityEngine;

public class CoverHandle:MonoBehaviour {
	bool playCoverLogo;

	/// <summary>
	/// The object's active state follows GameConfig.playCoverLogo, read here and rechecked every
	/// frame.
	/// </summary>
	void Awake(){
		playCoverLogo = GameConfig.playCoverLogo;
		gameObject.SetActive(playCoverLogo);
	}

	void Update(){
		if(playCoverLogo != GameConfig.playCoverLogo){
			playCoverLogo = GameConfig.playCoverLogo;
			gameObject.SetActive(playCoverLogo);
		}
	}
}
