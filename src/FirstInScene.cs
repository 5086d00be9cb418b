/*
 * Plays the opening cutscene for the player's career, using career - 1 as the index into each
 * per-career array. changeScene shows the idle role, the ready-to-fly Spine object and the camera,
 * then subscribes to Spine events. The "Land" event switches the role to its Guochang clip.
 * Animation events routed through FirstInSceneRole then call changeSceneReadyFly and the closing
 * steps, and several Spine events play MasterAudio sounds. SetNpc must run before the "MaoSeat"
 * event, because that handler plays "Win" on the stored NPC.
 */
using SJD2.Walk;
using UnityEngine;
using Spine;
using Spine.Unity;
using DarkTonic.MasterAudio;

public class FirstInScene : MonoBehaviour {
    public GameObject treeAll;
    public Animator cameraFA;
    public GameObject[] morningRoles;
    public GameObject Sandbags;
    public GameObject SandbagsEff;
    public GameObject[] readyFly;
    public GameObject[] flying;
    public GameObject[] flyingSpine;
    public GameObject[] fiyingRoles;
    public GameObject sound;
    /// <summary>
    /// These three clip arrays are indexed by career, so their order must match morningRoles and
    /// readyFly.
    /// </summary>
    private string[] roleIdle = new string[]{ "Leon_ani_Idle", "Nina_ani_Idle", "Elsa_ani_Idle" };
    private string[] roleGuochang = new string[] { "Leon_ani_Guochang", "Nina_ani_Guochang2", "Elsa_ani_Guochang3" };
    private string[] roleGetReady = new string[] { "Leon_ani_GetReady", "Nina_ani_GetReady2", "Elsa_ani_GetReady3" };
    public static FirstInScene instance = null;
    public  SkeletonAnimation skeletonAnimation;
    private SJD2.Walk.NPCCtrl npcCtrl;
    private int career;
    void Awake()
    {
        instance = this;
    }
    public void  sceneMorning() {

    }
    public void changeScene()
    {
        // Career is 1-based in user data; career 2 gives index 1 and the "Nina_..." clips.
        career = DataPort.user.Role.BasePet.career-1;
        this.gameObject.SetActive(true);
        sound.gameObject.SetActive(true);
        morningRoles[career].SetActive(true);
        morningRoles[career].GetComponent<Animator>().PlayInFixedTime(roleIdle[career]);
        readyFly[career].SetActive(true);
        cameraFA.PlayInFixedTime("CameraIdle");
        // Weight 0 on layer 1 leaves only the base layer driving the role.
        morningRoles[career].GetComponent<Animator>().SetLayerWeight(1,0);
        skeletonAnimation = readyFly[career].GetComponent<SkeletonAnimation>();
        // The handler removes itself on "Land", so each changeScene call adds one subscription
        // that lasts until then.
        skeletonAnimation.state.Event += HandleEvent;
        // FlyShow runs once after 0.5 s. Its CancelInvoke also drops any other pending Invoke on
        // this component.
        Invoke("FlyShow",0.5f);
    }

    public void FlyShow() {
        MasterAudio.PlaySound("feichuan1");
        CancelInvoke();
    }
    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.Name == "LandFly") {
            MasterAudio.PlaySound("feichuanluodi");
        }
        if (e.Data.Name == "LandMao")
        {
            MasterAudio.PlaySound("jishiluodi");
        }
        // After "Land" the handler unsubscribes, so later "LandFly" or "LandMao" events on this
        // skeleton play no sound.
        if (e.Data.Name == "Land"){
            landScene();
            skeletonAnimation.state.Event -= HandleEvent;
        }
    }

    public void landScene()
    {
        morningRoles[career].GetComponent<Animator>().PlayInFixedTime(roleGuochang[career]);
    }
    public void runSandbags()
    {
        changeSceneReadyFly();
    }
    public void changeSceneReadyFly()
    {
        morningRoles[career].GetComponent<Animator>().PlayInFixedTime(roleGetReady[career]);
        // Plays "GetReady" on Spine track 0 without looping, in step with the role, the Animator
        // and the camera.
        skeletonAnimation.state.SetAnimation(0, "GetReady", false);
        readyFly[career].GetComponent<Animator>().PlayInFixedTime("GetReady");
        cameraFA.PlayInFixedTime("Camera_GetReady");
        // Listens only for "MaoSeat"; the handler unsubscribes once that event arrives.
        skeletonAnimation.state.Event += HandleEventMaoSeat;
    }
    void HandleEventMaoSeat(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        Debug.Log("e.Data.Name:" + e.Data.Name);
        if (e.Data.Name == "MaoSeat")
        {
            MasterAudio.PlaySound("jishishangchuan");
            skeletonAnimation.state.Event -= HandleEventMaoSeat;
            // npcCtrl must have been set through SetNpc before this event fires.
            npcCtrl.animator.PlayInFixedTime("Win");
        }
    }
    public void CameraReadyEnd() {
        cameraFA.PlayInFixedTime("Camera_Flying");
        flying[career].SetActive(true);
    }
    public void SetNpc(SJD2.Walk.NPCCtrl _npcCtrl) {
        npcCtrl = _npcCtrl;
    }
    public void sceneMorningClose() {
        morningRoles[career].SetActive(false);
        this.gameObject.SetActive(false);
        Sandbags.SetActive(false);
        SandbagsEff.SetActive(false);
    }
    public void sceneMorningPlayEndMovie() {
        treeAll.gameObject.SetActive(false);
        cameraFA.PlayInFixedTime("Camera2");
    }
    public void sceneMorningMovieEnd() {
        // Closes the cutscene objects before handing control to LocalRoleCreater.setNoviceRole.
        sceneMorningClose();
        LocalRoleCreater.singleton.setNoviceRole();
    }

    void OnDestroy(){
        instance = null;
        skeletonAnimation = null;
    }
}
