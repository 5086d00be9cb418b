/*
 * Contract for roles driven by AI: a move to an x position, status lookup by string, and read-only
 * data such as view and focus distances.
 */
using UnityEngine;
using Battle.AI;

public interface IAIRole
{
    void CancelPosArm();
    void MoveTo(float x);
    bool IsExistStatus(string s);

    int _career { get; }

    AIManager aiM { get; }

    bool canSelected { get; }

    FightRoleVo Data { get; }

    FindAtkArm findAtkArm { get; }

    float focusDis { get; }

    GameObject gameObject { get; }

    string m_tag { get; }

    string roleType { get; }

    int timeStart { get; }

    float viewDis { get; }
}
