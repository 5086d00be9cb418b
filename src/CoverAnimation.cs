using UnityEngine;
using AssetBundles;
using Common;
using Game.Utils.Extends;

public class CoverAnimation:MonoBehaviour {
	[SerializeField]Animator[] sceneAnimators;
	[SerializeField]GameObject sceneCover;
	[SerializeField]GameObject planeP;
	[SerializeField]Cover cover;
	[SerializeField]AudioClip audioClip;

	public static bool isConnectWorld = false;

	/// <summary>
	/// Start resets the static flag, so every new scene load begins with isConnectWorld false and
	/// the cover hidden until PlayRpg runs.
	/// </summary>
	void Start(){
		this.sceneCover.SetActive(false);
		isConnectWorld = false;
	}

	public void PlayLogoSound(){
	}
	public void LogoPlayComplete(){
		this.planeP.SetActive(false);

		SoundManager.I.StartPlaylist("PlaylistController",this.audioClip,null,null,true,true);

		// Scene animators stay off until the logo ends; null entries are skipped so empty slots do
		// nothing.
		for (int i = 0; i < sceneAnimators.Length; i++) {
			Animator sceneAnimator = sceneAnimators[i];
			if(sceneAnimator != null){
				sceneAnimator.enabled = true;
			}
		}

		this.cover.LogoPlayComplete();
	}
	public void PlayRpg(){
		this.sceneCover.SetActive(true);
	}

	public void ConnectWorld(){
		isConnectWorld = true;
	}
}
