using System.Collections.Generic;

/// <summary>
/// The tower: the roles of the wave being fought, kept for the next floor.
/// </summary>
public static class FightTypeTower
{
    public static int curWave;
    public static List<FightRoleVo> curWaveRoleVo = new List<FightRoleVo>();

    public static void SetCurWaveRoleVo(bool isAdd, int wave, List<FightRoleVo> roles)
    {
        if (!isAdd)
        {
            curWaveRoleVo.Clear();
        }
        curWave = wave;
        curWaveRoleVo.AddRange(roles);
    }
}
