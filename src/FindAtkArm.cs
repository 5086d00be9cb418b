/*
 * Chooses and keeps the attack target for the role on the same object, using FindAtkArmType as a
 * priority. Init picks friend and enemy sides from the role's tag and runs a first selection.
 * After that, Update re-runs the selection every tenth frame. Each pass drops an invalid target,
 * decays the current type, and searches only when the role is idle, running, backing or has no
 * status. Outside callers push help, ridicule, follow and other requests. Every request goes
 * through SetArm, which refuses a lower priority than the current one and calls aiM.Change when
 * the target actually changes.
 */
using Battle.Enum;
using System.Collections.Generic;
using UnityEngine;

public class FindAtkArm : MonoBehaviour
{
    public SideStageObject listFriendSide;
    public SideStageObject listEnemySide;

    public RoleBase curArm { get; private set; }
    /// <summary>
    /// 优先级越小越优先
    /// </summary>
    public FindAtkArmType curFindType { get; private set; }

    RoleBase curRole;
    private void Awake()
    {
        curRole = GetComponent<RoleBase>();
    }
    /// <summary>
    /// True when the requested type's value is less than or equal to the current one; Common, the
    /// last, can replace only Common.
    /// </summary>
    bool isCanChangeArm(FindAtkArmType type)
    {
        return curFindType >= type;
    }
    public void Init()
    {
        curFindType = FindAtkArmType.Common;
        if (curRole.m_tag == "Player" || curRole.m_tag == "Friend")
        {
            SetSideList(GameInfo.SelfSideStageObjects, GameInfo.OpponentStageObjects);
        }
        else
        {
            SetSideList(GameInfo.OpponentStageObjects, GameInfo.SelfSideStageObjects);
        }
        UpdateSelect();
    }
    void SetSideList(SideStageObject friend, SideStageObject enemy)
    {
        listFriendSide = friend;
        listEnemySide = enemy;
    }

    /// <summary>
    /// Even when the same target is set again, an accepted request still records the new type.
    /// </summary>
    void SetArm(FindAtkArmType type, RoleBase arm)
    {
        if (!isCanChangeArm(type))
        {
            return;
        }
        RoleBase prev = curArm;
        curFindType = type;
        curArm = arm;
        if (curArm != prev)
        {
            curRole.aiM.Change();
        }
    }

    /// <summary>
    /// Picks the selectable role with the smallest horizontal distance; type is always Near, so no
    /// other rule applies. Returns null for an empty list.
    /// </summary>
    private RoleBase SelectRight(List<IAIRole> list)
    {
        RoleBase obj = null;
        Vector3 position = curRole.m_transform.position;
        float num = 0;
        SelectType type = SelectType.Near;
        list.ForEach(delegate (IAIRole _item)
        {
            if (!_item.canSelected)
            {
                return;
            }
            switch (type)
            {
                case SelectType.Near:
                    {
                        RoleBase _role = (_item as RoleBase);
                        Vector3 position2 = _role.m_transform.position;
                        float num2 = Mathf.Abs(position.x - position2.x);
                        if (obj == null || num2 < num)
                        {
                            obj = (_item as RoleBase);
                            num = num2;
                        }
                        break;
                    }
            }
        });
        return obj;
    }
    /// <summary>
    /// Looks at enemy roles and buildings that can be selected. A viewDis of -1 means no range
    /// limit.
    /// </summary>
    private List<IAIRole> OthersInView()
    {
        List<IAIRole> list = new List<IAIRole>();
        Vector3 position = base.gameObject.transform.position;
        if (listEnemySide != null)
        {
            foreach (RoleBase current in listEnemySide.All)
            {
                if (current.canSelected)
                {
                    Vector3 position2 = current.gameObject.transform.position;
                    float num = Mathf.Abs(position.x - position2.x);
                    if (this.curRole.viewDis == -1f || num <= this.curRole.viewDis)
                    {
                        list.Add(current);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 查找目标
    /// </summary>
    /// <returns></returns>
    private RoleBase FindSelect()
    {
        List<IAIRole> list = OthersInView();
        return SelectRight(list);
    }
    /// <summary>
    /// 寻找普通目标
    /// </summary>
    public void FindSelectCommon()
    {
        // Only RoleList is tested, so a building target never counts as kept and is searched again
        // on each call.
        if (curArm != null && curArm.canSelected && listEnemySide.RoleList.Contains(curArm))
        {
            return;
        }

        SetArm(FindAtkArmType.Common, FindSelect());
    }

    bool isArmInFocus
    {
        get
        {
            bool result = false;
            Vector3 position = base.gameObject.transform.position;
            if (curArm != null && this.curArm.canSelected)
            {
                Vector3 position2 = this.curArm.gameObject.transform.position;
                float num = Mathf.Abs(position.x - position2.x);
                if (num <= this.curRole.focusDis)
                {
                    result = true;
                }
            }
            return result;
        }
    }
    /// <summary>
    /// 寻找专注目标
    /// </summary>
    public void FindSelectForFocus()
    {
        if (isArmInFocus)
        {
            return;
        }
        SetArm(FindAtkArmType.Focus, FindSelect());
    }

    /// <summary>
    /// 寻找援助目标
    /// </summary>
    public void FindSelectForHelp(RoleBase arm)
    {
        SetArm(FindAtkArmType.Help, arm);
    }
    /// <summary>
    /// 寻找克的目标
    /// </summary>
    public void FindSelectForFollow()
    {
        if (curFindType == FindAtkArmType.FollowAtk)
        {
            curFindType = FindAtkArmType.Common;
        }
        // Clearing FollowAtk first lets a Follow request replace it. A Follow request clears the
        // target by setting null.
        if (!isCanChangeArm(FindAtkArmType.Follow))
        {
            return;
        }
        SetArm(FindAtkArmType.Follow, null);
    }

    /// <summary>
    /// 攻击有效期到了
    /// </summary>
    public void FindSelectForAtkValid()
    {
        if (!isCanChangeArm(FindAtkArmType.AtkValidTimeEnd))
        {
            return;
        }
        SetArm(FindAtkArmType.AtkValidTimeEnd, null);
    }
    /// <summary>
    /// 寻找被吃的目标
    /// </summary>
    public void FindSelectForFollowAtk(RoleBase arm)
    {
        // Picks the enemy other than arm whose attack position is closest in x to arm's attack
        // position. If none qualifies, the target becomes null.
        if (!isCanChangeArm(FindAtkArmType.FollowAtk))
        {
            return;
        }
        RoleBase obj = null;
        Vector3 pointArm = arm.getAtkPos(curRole);
        float num = default(float);
        listEnemySide.All.ForEach(delegate (RoleBase _item)
        {
            if (!_item.canSelected)
            {
                return;
            }
            if (_item == arm)
            {
                return;
            }
            Vector3 _point = _item.getAtkPos(curRole);
            float num2 = Mathf.Abs(pointArm.x - _point.x);
            if (obj == null || num2 < num)
            {
                obj = _item;
                num = num2;
            }
        });
        SetArm(FindAtkArmType.FollowAtk, obj);
        if (curArm != null)
        {
            curRole.CancelPosArm();
        }
    }

    public void FindSelectForRidicule(RoleBase arm)
    {
        SetArm(FindAtkArmType.Ridicule, arm);
    }
    /// <summary>
    /// isRidicule is set only when the type changed, that is, when the request was accepted and the
    /// type was not already Ridicule.
    /// </summary>
    public void FindSelectForRidicule2(RoleBase arm)
    {
        FindAtkArmType type = curFindType;
        SetArm(FindAtkArmType.Ridicule, arm);
        if (type != curFindType)
        {
            curRole.isRidicule = true;
        }
    }

    int _t = 0;
    private void Update()
    {
        // Frame-counted, so selection runs every tenth frame whatever the frame rate.
        _t++;
        if (_t >= 10)
        {
            _t = 0;
            UpdateSelect();
        }
    }

    void UpdateSelect()
    {
        // Validation and type decay come first, so the searches that follow see the freed
        // priority.
        CheckCurArmValid();
        UpdateCurFindType();
        if (canSelect)
        {
            FindSelectCommon();
            // Focus ranks above Common, so a target outside focus range can be replaced right
            // after the common search.
            if (!isArmInFocus)
            {
                FindSelectForFocus();
            }
        }
    }


    bool canSelect
    {
        get {
            return ((curRole.currentStatus == "Idle") || (curRole.currentStatus == "Run") || (curRole.currentStatus == "Back") || (curRole.currentStatus == ""));
        }
    }
    /// <summary>
    /// 检测当前目标是否有效
    /// </summary>
    void CheckCurArmValid()
    {
        if (curArm != null)
        {
            if (!curArm.canSelected || !listEnemySide.RoleList.Contains(curArm))
            {
                // Clears the target directly, without SetArm, so aiM.Change is not called here.
                curArm = null;
                curFindType = FindAtkArmType.Common;
            }
        }
    }
    /// <summary>
    /// 更新查找攻击的类型
    /// </summary>
    public void UpdateCurFindType()
    {
        switch (curFindType)
        {
            // Ridicule lasts while realRidicule holds, FollowAtk while a target exists, and Focus
            // until the target is within focus range. AtkValidTimeEnd lasts one pass. Help keeps
            // its type until its target becomes invalid.
            case FindAtkArmType.Ridicule:
                if (!curRole.realRidicule)
                {
                    curFindType = FindAtkArmType.Common;
                }
                break;
            case FindAtkArmType.FollowAtk:
                if (curArm == null)
                {
                    curFindType = FindAtkArmType.Common;
                }
                break;
            case FindAtkArmType.Help:
                break;
            case FindAtkArmType.Focus:
                if (isArmInFocus)
                {
                    curFindType = FindAtkArmType.Common;
                }
                break;
            case FindAtkArmType.AtkValidTimeEnd:
                curFindType = FindAtkArmType.Common;
                break;
        }
    }
}
