using UnityEngine;
using AssetBundles;

public class LoaderUI : MonoBehaviour
{
	public GameObject loaderUIObj;

	private void Awake(){
		// Subscribed here and removed in OnDestroy, so the static event never keeps a destroyed
		// instance.
		UpdateTestingUI.onShowHideChanged += onShowHideChanged;
	}

	private void onShowHideChanged(){
		SetLoaderUIShowHide (false);
	}

	private static LoaderUI _instance=null;

	public static LoaderUI Instance{
		get{
			if (_instance == null) {

				GameObject obj = null;

				// Only Traditional Chinese uses LoaderUIHant, and every other language uses
				// LoaderUI.
				if (LanguageConfig.ID == LanguageType.ZH) {
					obj = Resources.Load<GameObject> ("Load/LoaderUI");
				} else if (LanguageConfig.ID == LanguageType.ZH_HANT) {
					obj = Resources.Load<GameObject> ("Load/LoaderUIHant");
				} else {
					obj = Resources.Load<GameObject> ("Load/LoaderUI");
				}

				// Created on first access. If the prefab is missing, Instantiate fails.
				_instance = Instantiate (obj).GetComponent<LoaderUI> ();
			}
			return _instance;
		}
	}

	public void SetLoaderUIShowHide(bool show){
		loaderUIObj.SetActive (show);
	}

	void OnDestroy(){
		UpdateTestingUI.onShowHideChanged -= onShowHideChanged;
	}
}
