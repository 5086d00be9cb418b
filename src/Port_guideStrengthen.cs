using System.Collections.Generic;

/// <summary>
/// The strengthen guide: how the player stands against the base_guide_strengthen marks of a level.
/// </summary>
public class Port_guideStrengthen : IPort
{
    /// <summary>
    /// The highest grade of that type and level whose fight the player's fight power reaches; 0
    /// below them all. The player's fight (user.fight) is the measure of the overall type, the one
    /// that a line asks for.
    /// </summary>
    public int GetGrade(GuideStrengthenType type, int lv)
    {
        int fight = DataPort.user.data.fight;
        List<Base_guide_strengthen> rows = Singleton.Instance.DBH.SelectDB<Base_guide_strengthen>("base_guide_strengthen", string.Empty);
        int grade = 0;
        foreach (Base_guide_strengthen row in rows)
        {
            if (row.type == (int)type && row.lv == lv && row.fight <= fight && row.grade > grade)
            {
                grade = row.grade;
            }
        }
        return grade;
    }

    public void Destroy()
    {
    }
}
