/*
 * Per-scene controller. Awake registers the instance, copies curScene into the static
 * curSceneType, and maps that name to ControllerMap.curSence and roomId. It then leaves the walk
 * room and, when the scene's town differs from the user's, asks the server to move there. The town
 * is taken from the part after '_' in the scene name. OnDestroy clears the instance and leaves the
 * room again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using SJD2.Walk;
using SJD2.Walk.Net;

public class ControllerScene : MonoBehaviour {

    public static ControllerScene instance;

    /// <summary>
    /// Set by changeCurSence to 1–3 for "scene_N" and to 101 for "gulftreasure"; any other name
    /// leaves the previous value.
    /// </summary>
    public static int roomId;

    public string curScene;

	public static string curSceneType = "scene_1";

    public Camera camera;

    public AudioClip audioClip;

    void Awake()
    {
        instance = this;
        curSceneType = curScene;
        changeCurSence();
        string[] ss = curSceneType.ToArray('_');
        WalkServerAPI.LeaveRoom();

        // ss[1] is taken as the town number, so "scene_2" compares against town 2. A name with no
        // second part skips the town request.
        if (ss.Length > 1 && DataPort.user.data.town != int.Parse(ss[1]))
        {
            JsonData data = new JsonData();
            data["town"] = ss[1];
            SocketController.api("Main.GotoTown", data, jd =>
            {
                // npcCopy is set only after the server replies, from the town value at that
                // moment; town 2 gives "200".
                LocalRoleCreater.npcCopy = DataPort.user.data.town + "00";
            });
        }
        else
        {
            LocalRoleCreater.npcCopy = DataPort.user.data.town+"00";
        }
    }

    public void setShowHideScene(bool _isShow = true,bool _isSetRolePos = false)
    {
        this.gameObject.SetActive(_isShow);

        // The role position is reset only when hiding with _isSetRolePos. isInitRoleCopyPos is set
        // to false in that branch.
        if(_isShow == false && _isSetRolePos == true)
        {
            LocalRoleCreater.singleton.isInitRoleCopyPos = _isShow;
            LocalRoleCreater.singleton.setRolePos();
        }

        if(_isShow == false)
        {
            LocalRoleCreater.singleton.SetStopMove();
        }

    }

    void OnDestroy()
    {
        instance = null;
        // "gulftreasure" calls LeaveRoom(false); every other scene calls LeaveRoom with no
        // argument.
        if (!curScene.Equals("gulftreasure"))
        {
            WalkServerAPI.LeaveRoom();
        }
        else
        {
            WalkServerAPI.LeaveRoom(false);
        }
        
    }

    private static Action<JsonData> cvr;
    private static Dictionary<string, int> cvs;

    public void PlaySceneSound()
    {
        Common.SoundManager.I.StartPlaylist("PlaylistController", audioClip);
    }

    void changeCurSence() {
        // Unknown names leave both curSence and roomId unchanged; "gulftreasure" sets only roomId.
        switch (curSceneType)
        {
            case "scene_1":
                ControllerMap.curSence = 1;
					roomId = 1;
                break;
            case "scene_2":
                ControllerMap.curSence = 2;
					roomId = 2;
                break;
            case "scene_3":
                ControllerMap.curSence = 3;
					roomId = 3;
                break;
			case "gulftreasure":
					roomId = 101;
				break;
        }
               
    }
}
