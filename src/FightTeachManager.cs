using System.Collections.Generic;

/// <summary>
/// The teaching fight: made when a fight teaches, it keeps which teaching fight it is and the steps
/// the player has reached.
/// </summary>
public class FightTeachManager
{
    public static FightTeachManager I { get; private set; }

    /// <summary>
    /// The friendly units the teaching fight adds; null when it adds none.
    /// </summary>
    public List<FightRoleVo> listFriendEnemy;

    FightTeachId id;
    readonly List<FightTeachType> reached = new List<FightTeachType>();

    public FightTeachManager()
    {
        I = this;
    }

    public static bool isTeach
    {
        get { return I != null; }
    }

    public static bool IsValid()
    {
        return I != null;
    }

    public void SetData(FightTeachId tid)
    {
        id = tid;
    }

    /// <summary>
    /// The fight reached a step of the teaching.
    /// </summary>
    public static void OnTarget(FightTeachType type)
    {
        if (I != null)
        {
            I.reached.Add(type);
        }
    }

    public void Destroy()
    {
        I = null;
    }
}
