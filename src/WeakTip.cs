using UnityEngine;

/// <summary>
/// The light guide: it waits for the player to reach a named step.
/// </summary>
public static class WeakTip
{
    static string waitStep = string.Empty;

    /// <summary>
    /// The guide waits for the step of the mission's place (its jump), and leads there itself.
    /// </summary>
    public static bool hasVOToMissionStep(User_mission mis, bool isMission)
    {
        return waitStep != string.Empty && waitStep == mis.BaseMission.jump;
    }

    /// <summary>
    /// The guide's step is done: a guide waiting for it goes on.
    /// </summary>
    public static void NextStep(string step, bool isNext)
    {
        onClickBtnNext(null, step);
    }

    /// <summary>
    /// Tells the guide that the object of a step was reached; a guide waiting for it goes on.
    /// </summary>
    public static void onClickBtnNext(GameObject go, string step)
    {
        if (waitStep == step)
        {
            waitStep = string.Empty;
        }
    }
}
