/*
 * Plays the second cutscene for the player's career. inScene shows the landing, effect and sound
 * objects, starts the career's landing clip and subscribes to that career's Spine skeleton. Each
 * named Spine event plays a MasterAudio sound. sceneTwoClose hides the objects, hands off to
 * LocalRoleCreater and removes the handler.
 */
using UnityEngine;
using SJD2.Walk;
using Spine;
using Spine.Unity;
using DarkTonic.MasterAudio;

public class FirstInSceneTwo : MonoBehaviour {
    public GameObject landing;
    public GameObject effect;
    public GameObject[] fiyingRoles;
    public GameObject[] flyOut;
    public GameObject sound;
    private int career;
    public SkeletonAnimation skeletonAnimation;
    public static FirstInSceneTwo instance = null;
    /// <summary>
    /// Indexed by career, in the same order as flyOut.
    /// </summary>
    private string[] GuochangLand = new string[] { "Guochang_Land", "Guochang_Land2", "Guochang_Land3"};
    void Awake()
    {
        instance = this;
        // Career is read once in Awake and converted from 1-based user data to an index.
        career = DataPort.user.Role.BasePet.career - 1;
    }

    public void inScene() {
        this.gameObject.SetActive(true);
        landing.SetActive(true);
        landing.GetComponent<Animator>().PlayInFixedTime(GuochangLand[career]);
        flyOut[career].SetActive(true);
        effect.SetActive(true);
        sound.gameObject.SetActive(true);
        skeletonAnimation = flyOut[career].GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.Event += HandleEvent;
    }

    /// <summary>
    /// Names are compared exactly; an event that matches none of them plays nothing.
    /// </summary>
    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        Debug.Log("*************************************:"+e.Data.Name);
        if (e.Data.Name == "StopShip")
        {
            MasterAudio.PlaySound("shache");
        }
        if (e.Data.Name == "RoleFly")
        {
            MasterAudio.PlaySound("zhunanfei");
        }
        if (e.Data.Name == "RoleFlyHurt")
        {
            MasterAudio.PlaySound("zhunanzhuang");
        }
        if (e.Data.Name == "RoleWalk")
        {
            MasterAudio.PlaySound("leonzoulu3");
        }
        if (e.Data.Name == "ShipFly")
        {
            MasterAudio.PlaySound("feichuanqifei");
        }
    }

    public void sceneTwoClose() {
        this.gameObject.SetActive(false);
        landing.SetActive(false);
        effect.SetActive(false);
        LocalRoleCreater.singleton.setNoviceRoleSceneT();
        // inScene must have run first, since skeletonAnimation is assigned there.
        skeletonAnimation.state.Event -= HandleEvent;
    }

    public void flyingOut() {
    
    }
    void OnDestroy()
    {
        instance = null;
    }
}
