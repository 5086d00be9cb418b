using UnityEngine;

public class CoverSceneAnimation:MonoBehaviour {

	[SerializeField]GameObject cover;

	/// <summary>
	/// Shows the cover object once this scene animation completes.
	/// </summary>
	public void OnComplete() {
		this.cover.SetActive(true);
	}
}
