using System.Collections.Generic;
using DarkTonic.MasterAudio;

/// <summary>
/// The fight's music: the fight's own tune (its copy's, or its fight data's) plays as the fight
/// starts, and a wave's part that names a tune (FightRoleWave.bgm) plays that one as the part comes.
/// </summary>
public static class FightSoundManager
{
    static string playing;
    static string defaultBgm;
    static readonly List<string> bgms = new List<string>();

    public static void InitData()
    {
        playing = null;
    }

    /// <summary>
    /// The fight's tunes: its own, played while no part has named one, and those its waves name.
    /// </summary>
    public static void SetBgms(FightStartTypeVo data)
    {
        bgms.Clear();
        defaultBgm = data.bgm;
        AddBgm(data.bgm);
        FightStartPve pve = data as FightStartPve;
        if (pve != null)
        {
            foreach (FightWave wave in pve.curFight.listWave)
            {
                AddBgm(wave.bgm);
            }
        }
    }

    static void AddBgm(string bgm)
    {
        if (!string.IsNullOrEmpty(bgm) && !bgms.Contains(bgm))
        {
            bgms.Add(bgm);
        }
    }

    /// <summary>
    /// The default tune of a PvE fight: the one its fight data names, unless its copy named one.
    /// </summary>
    public static void SetPveDefalutBgm(FightStartPve data)
    {
        if (string.IsNullOrEmpty(data.bgm))
        {
            data.bgm = data.curFight.bgm;
        }
    }

    /// <summary>
    /// The default tune of a copy's fight, from its copy.
    /// </summary>
    public static void SetCopyDefalutBgm(FightStartCommon fightStart, Base_copy copy)
    {
        fightStart.bgm = copy.bgm;
    }

    /// <summary>
    /// The bundles of the fight's tunes are loaded with the fight.
    /// </summary>
    public static void AddResources()
    {
        foreach (string bgm in bgms)
        {
            GameInfo.resourcesOthers.Add("sound/" + bgm.ToLower());
        }
    }

    /// <summary>
    /// Plays the tune of the current part, if it names one other than the one playing, or the
    /// fight's own when none plays yet; isRestart plays it even when it is playing.
    /// </summary>
    public static void PlayBgm(bool isRestart)
    {
        string bgm = BaseISingleton<FightWaveManager>.I.GetCurPartData().bgm;
        if (string.IsNullOrEmpty(bgm))
        {
            bgm = playing ?? defaultBgm;
        }
        if (string.IsNullOrEmpty(bgm) || bgm == playing && !isRestart)
        {
            return;
        }
        playing = bgm;
        MasterAudio.PlaySound(bgm);
    }

    public static void StopBgm()
    {
        playing = null;
    }
}
