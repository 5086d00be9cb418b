using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The animators of a fight: the team's pets are noted before it, each role's animators as the role
/// comes in, and all are let go when it ends. A controller's data is read when it first plays, so
/// nothing is loaded ahead.
/// </summary>
public static class AnimatorPrepare
{
    static readonly List<User_pet> pets = new List<User_pet>();
    static readonly List<Animator> animators = new List<Animator>();

    public static void BeforeFight(List<User_pet> list)
    {
        pets.Clear();
        pets.AddRange(list);
    }

    public static void AddPetInFight(RoleBase r)
    {
        animators.AddRange(r.GetComponentsInChildren<Animator>());
    }

    public static void EndFight()
    {
        pets.Clear();
        animators.Clear();
    }
}
