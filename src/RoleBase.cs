using System;
using Battle.AI;
using Battle.UI;
using UnityEngine;

/// <summary>
/// A role in the battle scene, hero or enemy: its data, its AI, and whether it still fights.
/// </summary>
public class RoleBase : MonoBehaviour
{
    public Transform m_transform;
    public Rigidbody2D m_rigidbody2d;
    public AIManager aiM;
    public AIAtkType AI;
    public AIIdleType AIIdle;
    public CameraManager cameraManager;
    public BuffUIController buffUIController;
    public bool realSteelBody;
    public Action<RoleBase> onSkill;
    public Action<RoleBase> onChangeHp;
    private FightRoleVo data;
    private bool isValid = true;

    void Awake()
    {
        m_transform = transform;
        m_rigidbody2d = GetComponent<Rigidbody2D>();
        aiM = GetComponent<AIManager>();
    }

    public FightRoleVo Data
    {
        get { return data; }
    }

    public bool IsBoss
    {
        get { return data != null && data.IsBoss; }
    }

    public bool IsDie
    {
        get { return data != null && data.hp <= 0; }
    }

    /// <summary>
    /// Whether it is still in the fight.
    /// </summary>
    public bool valid
    {
        get { return isValid && !IsDie; }
    }

    public void InitData(FightRoleVo vo)
    {
        data = vo;
    }

    public void SetTag(string roleTag)
    {
        gameObject.tag = roleTag;
    }

    /// <summary>
    /// Takes it in or out of the fight; out, it is hidden.
    /// </summary>
    public void Valid(bool value)
    {
        isValid = value;
        gameObject.SetActive(value);
    }

    /// <summary>
    /// Lets its AI choose targets, or stops it.
    /// </summary>
    public void StartSelet(bool value)
    {
        if (aiM != null)
        {
            aiM.isOpen = value;
        }
    }

    /// <summary>
    /// Takes it out of the fight as dead.
    /// </summary>
    public void removeEnemy()
    {
        data.hp = 0;
        GameInfo.listRoleDie.Add(this);
        Valid(false);
    }
}
