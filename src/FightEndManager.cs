using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The end of a fight: the artifact movie first when a won copy unlocks an artifact, then the result
/// panel with the buttons of the fight's kind.
/// </summary>
public class FightEndManager : BaseISingleton<FightEndManager>
{
    bool ended;

    void Update()
    {
        if (ended || !GameInfo.isStartFight || !GameInfo.isFightEnd)
        {
            return;
        }
        ended = true;
        if (!ArtifactMovie.JudgeArtifactMovie(GameInfo.isWin))
        {
            AppearResult(GameInfo.isWin);
        }
    }

    /// <summary>
    /// Shows the result panel: a copy fight can be fought again or left for the copies, any fight
    /// for the town.
    /// </summary>
    public void AppearResult(bool win)
    {
        List<ResultBtnState> states = new List<ResultBtnState>();
        if (GameInfo.fightSType.isCopy)
        {
            states.Add(ResultBtnState.ReFight);
            states.Add(ResultBtnState.ToCopy);
        }
        states.Add(ResultBtnState.ToTown);
        GameObject panel = Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "FightResultCommon"));
        panel.GetComponent<FightResultCommon>().Show(win, states);
    }
}
