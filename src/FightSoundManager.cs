using DarkTonic.MasterAudio;

/// <summary>
/// The fight's music: a wave's part may name a tune (FightRoleWave.bgm, from its wave's data), which
/// plays as the part comes, through MasterAudio (whose stand-in records it).
/// </summary>
public static class FightSoundManager
{
    static string playing;

    public static void InitData()
    {
        playing = null;
    }

    /// <summary>
    /// The tunes named by the fight's start data: its fields are the data side's and name none yet, so
    /// the fight plays its waves' tunes.
    /// </summary>
    public static void SetBgms(FightStartTypeVo data)
    {
    }

    /// <summary>
    /// The default tune of a PvE fight: as SetBgms, none is named yet.
    /// </summary>
    public static void SetPveDefalutBgm(FightStartPve data)
    {
    }

    /// <summary>
    /// The default tune of a copy's fight, from its copy: as SetBgms, none is named yet.
    /// </summary>
    public static void SetCopyDefalutBgm(FightStartCommon fightStart, Base_copy copy)
    {
    }

    /// <summary>
    /// The bundles of the tunes, loaded with the fight: MasterAudio's stand-in plays a tune by its
    /// name, so there are none.
    /// </summary>
    public static void AddResources()
    {
    }

    /// <summary>
    /// Plays the tune of the current part, if it names one other than the one playing; isRestart plays
    /// it even then.
    /// </summary>
    public static void PlayBgm(bool isRestart)
    {
        string bgm = BaseISingleton<FightWaveManager>.I.GetCurPartData().bgm;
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
