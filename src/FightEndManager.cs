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
    /// Shows the result panel: a won story copy goes on to its next stage once that is reached, a
    /// copy fight can be fought again or left for the copies, a maid raid goes back to the maids,
    /// and any fight to the town.
    /// </summary>
    public void AppearResult(bool win)
    {
        List<ResultBtnState> states = new List<ResultBtnState>();
        if (GameInfo.fightSType.isCopy)
        {
            FightStartCommon copy = GameInfo.fightSType.fightStartCommon;
            if (win && !copy.isAct && Panel_ReadyFight.isCanFight(copy.nextPass, false))
            {
                states.Add(ResultBtnState.NextCopy);
            }
            states.Add(ResultBtnState.ReFight);
            states.Add(ResultBtnState.ToCopy);
        }
        else if (GameInfo.fightSType.type == FightStartTypeEnum.Maid)
        {
            states.Add(ResultBtnState.Maid);
        }
        states.Add(ResultBtnState.ToTown);
        GameObject panel = Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "FightResultCommon"));
        panel.GetComponent<FightResultCommon>().Show(win, states);
    }
}
