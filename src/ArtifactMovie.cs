/*
 * Plays the artifact reveal after certain copy wins and then hands over to the fight result
 * screen. JudgeArtifactMovie decides whether to play it and, if so, loads the UI bundle and spawns
 * the Artifact prefab asynchronously. Awake blanks the texts, starts the white fade-in and
 * switches the music; SetData fills the icon and lines. TextEnd, called from outside, starts the
 * Appear animation; once it finishes, the first OnClick plays the white Disappear fade. End then
 * destroys the object and asks FightEndManager to show the result.
 */
using System.Collections;
using Common;
using UnityEngine;
using UnityEngine.UI;

public class ArtifactMovie : MonoBehaviour
{
    [SerializeField]
    GameObject white;

    [SerializeField]
    Text[] txts;

    [SerializeField]
    Image icon;

    [SerializeField]
    AudioClip acBgm;

    [SerializeField]
    AudioClip acAppear;

    [SerializeField]
    AudioClip acClick;

    Base_artifact data;
    int idTxt = -1;

    Animator artifactAn;
    Animator whiteAn;

    string[] listData;

    /// <summary>
    /// 仙器动画
    /// </summary>
    /// <param name="win"></param>
    public static bool JudgeArtifactMovie(bool win)
    {
        // Only a won, non-activity copy stage with a base_artifact row reaches the load; each
        // failed test returns false right away.
        if (!win)
        {
            return false;
        }

        if (!GameInfo.fightSType.isCopy)
        {
            return false;
        }

        FightStartCommon fsc = GameInfo.fightSType.fightStartCommon;

        if (fsc.isAct)
        {
            return false;
        }
        User_copy cur = fsc.data as User_copy;

        // When GetSection finds a section for the stage's nextPass, the stage has a follow-up and
        // no movie plays.
        if (DataPort.copy.GetSection(cur.baseData.nextPass) != null)
        {
            return false;
        }

        // The artifact row is found by its param column matching the copy's base id.
        Base_artifact art = Singleton.Instance.DBH.SelectFirstDB<Base_artifact>("base_artifact", "param=" + cur.baseData.id);

        if (art == null)
        {
            return false;
        }

        // The prefab is spawned in the load callback, so true is returned before the movie object
        // exists.
        AppLoad.LoadAsset("fight/ui", "Fight", delegate
        {
            GameObject obj = LoadManager.GetBundleAsset<GameObject>("fight/ui", "Artifact");

            ArtifactMovie am = Instantiate(obj).GetComponent<ArtifactMovie>();

            am.SetData(art);
        });

        return true;
    }

    void Awake()
    {
        artifactAn = GetComponent<Animator>();

        whiteAn = white.GetComponent<Animator>();

        foreach (var item in txts)
        {
            item.text = string.Empty;
        }

        StartCoroutine(White());

        FightSoundManager.StopBgm();
        BaseISingleton<Common.SoundManager>.I.StartPlaylist("PlaylistController", acBgm, null, null, true, true);
    }

    public void SetData(Base_artifact _data)
    {
        data = _data;
        listData = data.listContent;

        // The icon sprite name is the artifact id plus "_1"; for example id 5 loads "5_1" from
        // icon/artifact.
        icon.sprite = LoadManager.GetBundleAsset<Sprite>("icon/artifact", data.id + "_1");

        // The loop runs over listData, so txts must have at least as many entries as the artifact
        // has lines.
        for (int i = 0, j = listData.Length; i < j; i++)
        {
            txts[i].text = listData[i];
        }
    }

    bool appearEnd;
    bool _click;

    public void OnClick()
    {
        // appearEnd blocks clicks until the Appear animation ends, and _click lets only the first
        // click through.
        if (!appearEnd || _click)
        {
            return;
        }
        _click = true;
        StartCoroutine(White(false));

        BaseISingleton<Common.SoundManager>.I.PlayKeySound2D(acClick);

    }

    public void TextEnd()
    {
        StartCoroutine(Appear());
    }

    IEnumerator Appear()
    {
        artifactAn.Play("Appear");

        BaseISingleton<Common.SoundManager>.I.PlayKeySound2D(acAppear);

        AnimatorStateInfo stateInfo = artifactAn.GetCurrentAnimatorStateInfo(0);

        // The state info is read again each frame, and the loop ends once layer 0 reaches
        // normalizedTime 1.
        while (stateInfo.normalizedTime < 1)
        {
            yield return null;
            stateInfo = artifactAn.GetCurrentAnimatorStateInfo(0);
        }

        appearEnd = true;
    }

    IEnumerator White(bool appear = true)
    {
        white.SetActive(true);
        if (!appear)
        {
            // A fixed-time cross-fade of 0 jumps straight into the target state.
            whiteAn.CrossFadeInFixedTime("Disappear", 0);
        }
        else
        {
            whiteAn.CrossFadeInFixedTime("Appear", 0);
        }

        AnimatorStateInfo stateInfo = whiteAn.GetCurrentAnimatorStateInfo(0);

        while (stateInfo.normalizedTime < 1)
        {
            yield return null;
            stateInfo = whiteAn.GetCurrentAnimatorStateInfo(0);
        }

        white.SetActive(false);
        // Only the Disappear pass calls End; the Awake fade-in just hides the white layer again.
        if (!appear)
        {
            End();
        }
    }

    void End()
    {
        Destroy(gameObject);

        // The result is shown only when a FightEndManager exists.
        if (BaseISingleton<FightEndManager>.IsValid())
        {
            BaseISingleton<FightEndManager>.I.AppearResult(true);
        }
    }
}
