using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A role in a fight, hero or enemy: what it is (name, asset, career, skills), where and when it
/// comes, and its values: propertyOrg as set, propertyAftFight after the fight's rules, property
/// as it fights, hp against maxHp.
/// </summary>
public class FightRoleVo
{
    public string type = string.Empty;
    public string roleType = string.Empty;
    public string name = string.Empty;
    public string nameInfo = string.Empty;
    public string assetBundle = string.Empty;
    public string spineSkin;
    public int eid;
    public int career;
    public int ride;
    public User_pet userPet;
    public bool mainRole;
    public bool controlRole;
    public bool leader;
    public bool startAi;
    public bool isCall;
    public bool isAppear;
    public bool isZoomAppear;
    public bool IsBoss;
    public bool hpTopBar;
    public bool canLockInCamera;
    public bool isForwardInSrart;
    public bool isInitBeforeWarning;
    public bool cameraAnimator;
    public bool dieDisappear;
    public AIAtkType ai;
    public AIIdleType aiIdle;
    public float size = 1f;
    public int posId;
    public float[] posOffsets;
    public Vector3 RP;
    public float massDeviation;
    public int num;
    public float delay;
    public int hpNum;
    public int awardsId = -1;
    public string awards;
    public int change;
    public Property changePro;
    public List<string> unUseSkills;
    public int buffChange;
    public float[] cameraLimit;
    public float[] limitBorder;
    public int part;
    public int partWave;
    public float disForWild;
    public float speedX;
    public float viewDis;
    public float focusDis;
    public float hitRecover;
    public float hitRecoverMax;
    public Dictionary<string, SkillData> skills = new Dictionary<string, SkillData>();
    public List<User_skill> skillsPassive = new List<User_skill>();
    public Property propertyOrg = new Property();
    public Property propertyAftFight = new Property();
    public Property property = new Property();
    public float hp;

    public float maxHp
    {
        get { return property.hp; }
    }

    /// <summary>
    /// Sets the values from a property, each field by its ratio (hp, attack, pDef, mDef), with full hp.
    /// </summary>
    public void SetPro(Property pro, float hpR, float atkR, float defWR, float defMR)
    {
        propertyOrg = pro.Copy();
        propertyOrg.hp *= hpR;
        propertyOrg.attack *= atkR;
        propertyOrg.pDef *= defWR;
        propertyOrg.mDef *= defMR;
        property = propertyOrg.Copy();
        ResetRolePro();
    }

    /// <summary>
    /// The values as it fights, after the fight's rules (the power rule, the bond's bonus), become
    /// those it goes back to: a role that takes or gives up control keeps them.
    /// </summary>
    public void ResetRolePro()
    {
        propertyAftFight = property.Copy();
    }

    /// <summary>
    /// Ends the setting up: the fight's rules (power suppression) give the fighting values, at full
    /// hp unless hp was set.
    /// </summary>
    public void EndSetting()
    {
        GameInfo.SetRoleDataBeforeFight(this);
        propertyAftFight = property.Copy();
        if (hp <= 0 || hp > maxHp)
        {
            hp = maxHp;
        }
    }
}
