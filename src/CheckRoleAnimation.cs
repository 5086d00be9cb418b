/*
 * Watches a role for a frozen animation and pulls it out. Each call counts calls where the role's
 * x stays at xLast. After TIME_CHECK such calls it samples layer 0 of the animator and counts
 * calls where the clamped normalized time does not move. After TIME_CHECK more it treats the role
 * as stuck. Any movement or animation progress resets both counters and the stored sample.
 */
using UnityEngine;

public class CheckRoleAnimation
{
    const int TIME_CHECK = 60;

    RoleBase role;

    public CheckRoleAnimation(RoleBase _role)
    {
        role = _role;
    }

    int timeCheck0;
    int timeCheck1;
    float normalizedTimeLast;

    /// <summary>
    /// 检查角色动画是否卡住
    /// </summary>
    public void CheckAnmationStuck()
    {
        if (!needCheck)
        {
            return;
        }

        if (role.m_transform.position.x == role.xLast)
        {
            ++timeCheck0;
        }
        else
        {
            Reset();
        }

        if (timeCheck0 < TIME_CHECK)
        {
            return;
        }

        AnimatorStateInfo stateinfo = role.animator.GetCurrentAnimatorStateInfo(0);

        // Looping states on living roles are never called stuck; dead roles are still checked even
        // in a loop.
        if (stateinfo.loop && !role.IsDie)
        {
            Reset();
            return;
        }

        // Clamping to 1 makes a finished clip read as frozen; 1.4 and 1.7 both become 1.
        float normalizedTime = Mathf.Min(stateinfo.normalizedTime, 1);

        // 0 marks no sample taken yet, so the first reading is stored and counts as a match.
        if (normalizedTimeLast == 0)
        {
            normalizedTimeLast = normalizedTime;
        }

        if (normalizedTimeLast == normalizedTime)
        {
            ++timeCheck1;
        }
        else
        {
            // Any change in normalized time resets timeCheck0 as well, so the position wait starts
            // over.
            Reset();
        }

        if (timeCheck1 < TIME_CHECK)
        {
            return;
        }

        Reset(true);
    }

    bool needCheck
    {
        get
        {
            if (role.Data == null)
            {
                return false;
            }
            return true;
        }
    }

    void Reset(bool stuck = false)
    {
        timeCheck0 = 0;
        timeCheck1 = 0;
        normalizedTimeLast = 0;

        if (stuck)
        {
            // Dead roles are only removed when their data sets dieDisappear; living roles are
            // forced to Idle and, under auto AI, given a new AI choice.
            if (role.IsDie)
            {
                if (role.Data.dieDisappear)
                {
                    role.DeathAction(true);
                }
            }
            else
            {
                role.SetStatusNow("Idle", 0f);
                if (role.aiM.isAuto)
                {
                    role.aiM.Change();
                }
            }
        }
    }
}
