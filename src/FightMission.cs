using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The star missions of a copy's fight (by id), and what the fight does that they count: the best
/// combo and the enemies that came.
/// </summary>
public static class FightMission
{
    /// <summary>
    /// The missions of a copy that has no list of its own: none.
    /// </summary>
    public static List<int> starMissionOnly = new List<int>();

    static List<int> missions;
    static int maxCombo;
    static int enemies;

    public static void InitData(List<int> listStarMission)
    {
        missions = listStarMission;
        maxCombo = 0;
        enemies = 0;
    }

    public static void OnAppear(RoleBase r)
    {
        enemies++;
    }

    public static void OnComb(int comboTimes)
    {
        maxCombo = Mathf.Max(maxCombo, comboTimes);
    }

    public static void Destroy()
    {
        missions = null;
    }
}
