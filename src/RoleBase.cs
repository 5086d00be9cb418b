using System;
using System.Collections.Generic;
using Battle;
using Battle.AI;
using Battle.Buff;
using Battle.Enum;
using Battle.UI;
using com.ootii.Physics;
using UnityEngine;

/// <summary>
/// The states of a role's body: standing, or down on the ground after a fall.
/// </summary>
public enum PossibleStates
{
    Stand,
    Down
}

/// <summary>
/// A role in the battle scene, hero or enemy: its data, its target and AI, its body (hover over the
/// ground, pushes and forces, stun and air timers), its animation states, its hurt and its death.
/// RoleFly adds how hits throw it.
/// </summary>
public class RoleBase : BattleStageObject, IAIRole
{
    public Transform m_transform;
    public Rigidbody2D m_rigidbody2d;
    public AIAtkType AI;
    public AIIdleType AIIdle;
    public CameraManager cameraManager;
    public BuffUIController buffUIController;
    public bool realSteelBody;
    public Action<RoleBase> onSkill;
    public Action<RoleBase> onChangeHp;

    /// <summary>
    /// From the layout: how near a target must be to be hit, the hit that the role's attack gives,
    /// the effects it shows when hit, where it is hurt, and how it hovers over the ground.
    /// </summary>
    public float atkDis = 1.5f;
    public Hit attackHit = new Hit();
    public Battle.Commom.HitParticle defaultHitParticle;
    public Collider2D HurtCollider2d;
    public float buoyantHeight = 0.5f;
    public float buoyantForce = 100f;
    public float buoyantVecocity = 5f;
    public float gravityScale = 1f;
    public float maxAirJuggleHitTime = 1f;

    public bool realInvincible;
    public bool realArmor;
    public bool realIsFreeze;
    public bool realRidicule;
    public bool isRidicule;
    public bool skillInvincible;
    public float skillGravityScale = 1f;
    public float pullInGravityScale = 1f;

    public string currentStatus { get; private set; }
    public Animator animator { get; private set; }
    public FindAtkArm findAtkArm { get; private set; }
    public AIManager aiM { get; private set; }
    public bool IsInDie { get; private set; }
    public float xLast { get; private set; }
    public int Face { get; private set; }
    public int HurtRepelDir { get; set; }
    public PossibleStates currentState;

    protected Vector2 moveVelocity;
    protected float m_rig_gravityScale;
    protected bool useBuoyantForce = true;
    protected float stunTime1;
    protected float stunTime2;
    protected float hitRecover;
    protected float hitAirTime;
    protected float hitAirUpTime;
    protected float airTime;
    protected float verticalTotalForce;
    protected int airJuggleHits;
    protected float airJuggleHitTime = -1;
    protected string currentHitAnimation = string.Empty;
    protected string currentAirAnimation = string.Empty;
    protected float currentHitAnimationSpeed = 1f;
    protected float currentFallAnimationSpeed = 1f;
    protected float currentHitStunTime;
    protected string standUpAnimation = string.Empty;
    protected float standUpAnimationSpeed = 1f;
    protected float standUpTime;
    protected bool checkAirAnimation;
    protected bool doHitAnimation;
    protected bool IsHurt;
    protected bool IsHitBack;
    protected bool IsCut;
    protected bool IsSprint;
    protected bool IsASetAttack;
    protected int ASetNum;
    protected bool IsMoveArrow;
    protected bool IsAttackAniIng;
    protected AIChangeVo curAiCvo;
    protected Force pushForce;
    protected readonly List<Force> mAppliedForces = new List<Force>();
    protected readonly List<RoleBase> pushForceTargetOnThisFixedUpdate = new List<RoleBase>();
    protected RaycastHitGround[] raycastHitGroundInfo = { new RaycastHitGround() };
    protected int raycastHitGroundInfoNum;

    bool isValid = true;
    CheckRoleAnimation checkRoleAnimation;

    /// <summary>
    /// The distance from the role down to the ground under it.
    /// </summary>
    protected struct RaycastHitGround
    {
        public float distance;
    }

    void Awake()
    {
        m_transform = transform;
        m_rigidbody2d = GetComponent<Rigidbody2D>();
        m_rig_gravityScale = m_rigidbody2d.gravityScale;
        aiM = GetComponent<AIManager>();
        animator = GetComponent<Animator>();
        findAtkArm = GetComponent<FindAtkArm>();
        checkRoleAnimation = new CheckRoleAnimation(this);
        currentStatus = string.Empty;
        Face = 1;
    }

    public bool IsBoss
    {
        get { return _data != null && _data.IsBoss; }
    }

    public bool IsDie
    {
        get { return _data != null && _data.hp <= 0; }
    }

    /// <summary>
    /// Whether it is still in the fight.
    /// </summary>
    public bool valid
    {
        get { return isValid && !IsDie; }
    }

    public bool canSelected
    {
        get { return valid && !IsInDie && gameObject.activeInHierarchy; }
    }

    public string m_tag
    {
        get { return gameObject.tag; }
    }

    public string roleType
    {
        get { return _data.roleType; }
    }

    public int _career
    {
        get { return _data.career; }
    }

    protected int career
    {
        get { return _data.career; }
    }

    public float viewDis
    {
        get { return _data.viewDis == 0 ? -1f : _data.viewDis; }
    }

    public float focusDis
    {
        get { return _data.focusDis; }
    }

    public int timeStart { get; private set; }

    public Vector3 ActorCenter
    {
        get { return HurtCollider2d != null ? HurtCollider2d.bounds.center : m_transform.position; }
    }

    protected bool isInGround
    {
        get { return m_transform.position.y - GroundY <= buoyantHeight + 0.05f; }
    }

    /// <summary>
    /// The stun left: the longer of the hit's freeze and the air and stand-up time.
    /// </summary>
    protected float allStunTime
    {
        get { return Mathf.Max(stunTime1, stunTime2); }
    }

    static float GroundY
    {
        get { return InGameManager.I != null && InGameManager.I.fightEntrance != null ? InGameManager.I.fightEntrance.bottonY : 0f; }
    }

    public void InitData(FightRoleVo vo)
    {
        _data = vo;
        hitRecover = 0;
        timeStart = (int)Time.time;
        (vo.type == "Role" || m_tag == "Player" || m_tag == "Friend" ? GameInfo.SelfSideStageObjects : GameInfo.OpponentStageObjects).AddRole(this);
        findAtkArm.Init();
        BloodTrack blood = GameInfo.GetBloodTrack(m_tag == "Enemy");
        if (blood != null)
        {
            blood.Follow(this);
        }
        if (!vo.controlRole)
        {
            StartSelect(true);
        }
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
    public void StartSelect(bool value)
    {
        if (aiM != null)
        {
            aiM.isOpen = value;
        }
    }

    /// <summary>
    /// Takes it off the field; its data stays as it is, for a fight that follows.
    /// </summary>
    public void removeEnemy()
    {
        GameInfo.listRoleDie.Add(this);
        Valid(false);
    }

    void FixedUpdate()
    {
        if (_data == null)
        {
            return;
        }
        if (hitRecover > 0)
        {
            hitRecover -= Time.fixedDeltaTime;
        }
        HandOverAnimation();
        if (!ApplyStun() && !IsInDie)
        {
            // A role whose hp ran out under armour dies once no stun holds it.
            if (IsDie)
            {
                DeathAction();
                return;
            }
            RunAI();
        }
        ApplyPhysic();
        // The ground stops a fall.
        if (m_transform.position.y < GroundY && m_rigidbody2d.velocity.y < 0)
        {
            m_rigidbody2d.velocity = new Vector2(m_rigidbody2d.velocity.x, 0);
            m_rigidbody2d.position = new Vector2(m_rigidbody2d.position.x, GroundY);
        }
        if (IsInDie && animator.GetCurrentAnimatorStateInfo(0).IsName("Die") && animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f && _data.dieDisappear)
        {
            Valid(false);
        }
        checkRoleAnimation.CheckAnmationStuck();
        xLast = m_transform.position.x;
    }

    #region AI
    /// <summary>
    /// Carries out the AI's current step: walk to the target, attack it, or stand.
    /// </summary>
    void RunAI()
    {
        if (IsAttackAniIng)
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            if (info.IsName("Attack1") && info.normalizedTime >= 1f)
            {
                AttackEnd();
            }
            return;
        }
        if (!aiM.isOpen || curAiCvo == null)
        {
            Stand();
            return;
        }
        RoleBase arm = findAtkArm.curArm;
        switch (curAiCvo.type)
        {
            case AIChangeType.ToNear:
                if (arm == null || !arm.canSelected)
                {
                    ChangeAI();
                    return;
                }
                MoveTo(arm.m_transform.position.x);
                if (Mathf.Abs(arm.m_transform.position.x - m_transform.position.x) <= atkDis)
                {
                    ChangeAI();
                }
                break;
            case AIChangeType.Attack:
                if (arm == null || !arm.canSelected)
                {
                    ChangeAI();
                    return;
                }
                Stand();
                Face = arm.m_transform.position.x >= m_transform.position.x ? 1 : -1;
                IsAttackAniIng = true;
                SetStatus("Attack1");
                break;
            default:
                Stand();
                break;
        }
    }

    void Stand()
    {
        moveVelocity = Vector2.zero;
        if (currentStatus != "Idle")
        {
            SetStatus("Idle");
        }
    }

    /// <summary>
    /// The AI picks its next step.
    /// </summary>
    protected void ChangeAI()
    {
        aiM.Change();
    }

    public void SetAiStep(AIChangeVo vo)
    {
        curAiCvo = vo;
    }

    public void CancelAIInvoke()
    {
        curAiCvo = null;
        moveVelocity = Vector2.zero;
    }

    public void CancelPosArm()
    {
        moveVelocity = Vector2.zero;
        ChangeAI();
    }

    /// <summary>
    /// Walks towards x at its speed, facing that way.
    /// </summary>
    public void MoveTo(float x)
    {
        Face = x >= m_transform.position.x ? 1 : -1;
        moveVelocity = new Vector2(Face * Mathf.Max(_data.speedX, 1f), 0);
        if (currentStatus != "Run")
        {
            SetStatus("Run");
        }
    }

    /// <summary>
    /// Where a role standing against this one stands to hit it.
    /// </summary>
    public Vector3 getAtkPos(RoleBase r)
    {
        float side = r.m_transform.position.x >= m_transform.position.x ? 1f : -1f;
        return m_transform.position + new Vector3(side * r.atkDis, 0, 0);
    }

    /// <summary>
    /// The attack's hit lands (an event of the attack state): the target, if still in reach, takes it.
    /// </summary>
    public void OnAttack()
    {
        RoleBase arm = findAtkArm.curArm;
        if (arm == null || !arm.canSelected || Mathf.Abs(arm.m_transform.position.x - m_transform.position.x) > atkDis + 0.5f)
        {
            return;
        }
        Hit hit = (Hit)com.ootii.Base.CloneObject.Clone(attackHit);
        hit.pushForce = (Force)com.ootii.Base.CloneObject.Clone(attackHit.pushForce);
        hit.pushForce.Value = new Vector3(attackHit.pushForce.Value.x * Face, attackHit.pushForce.Value.y, 0);
        arm.GetHit(this, hit, arm.ActorCenter, m_transform.rotation);
    }

    protected void AttackEnd()
    {
        IsAttackAniIng = false;
        SetStatus("Idle");
        ChangeAI();
    }

    protected bool IsInSkillAndAttack()
    {
        return IsAttackAniIng;
    }

    protected void BreakSkillAndAttack()
    {
        IsAttackAniIng = false;
    }

    protected void BackLongPress()
    {
        IsSprint = false;
    }
    #endregion

    #region 动画
    public bool IsExistStatus(string s)
    {
        return animator.HasState(0, Animator.StringToHash(s));
    }

    protected void SetStatus(string s)
    {
        currentStatus = s;
        animator.Play(s);
    }

    public void SetStatusNow(string s, float normalizedTime = 0f)
    {
        currentStatus = s;
        animator.Play(s, 0, normalizedTime);
    }

    protected void SetAnimationSpeed(float speed)
    {
        animator.speed = speed;
    }

    /// <summary>
    /// Once the hit or stand-up state plays, the stun takes over; a speed marked infinite is set so
    /// the clip lasts the flight or the stand-up time.
    /// </summary>
    void HandOverAnimation()
    {
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        if (doHitAnimation && info.IsName(currentHitAnimation))
        {
            doHitAnimation = false;
            if (float.IsPositiveInfinity(currentHitAnimationSpeed))
            {
                currentHitAnimationSpeed = info.length / Mathf.Max(hitAirTime, 0.025f);
                SetAnimationSpeed(currentHitAnimationSpeed);
            }
        }
        if (float.IsPositiveInfinity(standUpAnimationSpeed) && info.IsName(standUpAnimation))
        {
            standUpAnimationSpeed = info.length / Mathf.Max(standUpTime, 0.025f);
            SetAnimationSpeed(standUpAnimationSpeed);
        }
    }
    #endregion

    #region 伤害
    /// <summary>
    /// The hurt of a hit from a role with the given data, by the fight's damage rule: the
    /// attacker's hit, crit and extra damage rates against the defender's miss and reductions, and
    /// its defence against the hit's kind.
    /// </summary>
    protected HurtVo GetHurt(FightRoleVo atkData, BuffController buff, Hit hit)
    {
        Property a = atkData.property;
        Property d = _data.property;
        return GameInfo.GetHurt(atkData.roleType, a.attack, a.GetValue(PropertyField.HitRate), 1f, 0f, a.GetValue(PropertyField.CritRate), a.GetValue(PropertyField.AdditionalDamage),
            a.GetValue(PropertyField.CritDamageRate), 1f, hit.hitType == HitType.Magic ? d.mDef : d.pDef, d.GetValue(PropertyField.MissRate),
            d.GetValue(PropertyField.CritReductionRate), d.GetValue(PropertyField.DamageReduction), 0, 0);
    }

    /// <summary>
    /// Takes the hurt: hp goes down to no less than 0, the number shows, the bar follows.
    /// </summary>
    protected void Hurt(HurtVo hurtVo, RoleBase attacker)
    {
        _data.hp = Mathf.Max(0, _data.hp - hurtVo.hurt);
        SetUIBloodHurt(hurtVo.hurt, hurtVo.crit ? GameInfo.HurtType.Crit : GameInfo.HurtType.Ordinary, false);
        if (onChangeHp != null)
        {
            onChangeHp(this);
        }
    }

    protected void SetUIBloodHurt(float hurt, GameInfo.HurtType type, bool recover)
    {
        GameInfo.ShowHurtNum(type == GameInfo.HurtType.Miss ? "miss" : ((int)hurt).ToString(), ActorCenter, type, recover);
    }

    protected void HitEffectSound(Battle.Commom.HitEffectOptions effect, UnityEngine.Object fromAttack)
    {
        if (effect.hitSound != null && BaseISingleton<Common.SoundManager>.IsValid())
        {
            BaseISingleton<Common.SoundManager>.I.PlayKeySound2D(effect.hitSound);
        }
    }

    protected void HurtShake(bool value)
    {
        if (value && cameraManager != null && IsBoss)
        {
            InGameManager.I.CameraShake(0.1f, 0.1f);
        }
    }

    protected void ShakeEvent(HitShakeType type, float density, float time)
    {
        if (type != HitShakeType.None)
        {
            InGameManager.I.CameraShake(time, density);
        }
    }

    /// <summary>
    /// Dies: it leaves its side, its loot drops, and the fight hears of it: the next part of the
    /// waves when its side is empty of enemies, the lost fight when no hero is left. With
    /// disappear, it goes at once.
    /// </summary>
    public void DeathAction(bool disappear = true)
    {
        if (IsInDie)
        {
            return;
        }
        IsInDie = true;
        _data.hp = 0;
        StartSelect(false);
        moveVelocity = Vector2.zero;
        SetStatusNow("Die");
        GameInfo.listRoleDie.Add(this);
        bool enemy = GameInfo.OpponentStageObjects.RoleList.Contains(this);
        SideStageObject side = enemy ? GameInfo.OpponentStageObjects : GameInfo.SelfSideStageObjects;
        side.Remove(this);
        if (enemy && !string.IsNullOrEmpty(_data.awards))
        {
            DorpGoods.DorpGoodsInIt(_data.awards, m_transform.position);
        }
        if (disappear && !_data.dieDisappear)
        {
            Valid(false);
        }
        if (GameInfo.isFightEnd)
        {
            return;
        }
        if (enemy && side.RoleList.Count == 0)
        {
            // A PvP fight has no waves: its last enemy down ends it.
            if (GameInfo.fightSType.isPvp)
            {
                InGameManager.I.fightEntrance.WaveEnd();
            }
            else
            {
                FightWaveManager.I.Next(this);
            }
        }
        else if (!enemy && side.RoleList.Count == 0)
        {
            GameInfo.isWin = false;
        }
    }
    #endregion

    #region 物理
    public virtual GetHitResult GetHit(UnityEngine.Object fromAttack, object data, Vector3 position, Quaternion rotation)
    {
        return new GetHitResult();
    }

    protected virtual bool ApplyStun()
    {
        return false;
    }

    protected virtual void ReleaseStun()
    {
    }

    public virtual void ApplyPhysic()
    {
    }

    /// <summary>
    /// Queues a force for the next physics step; one with a duration pushes until it ends. The
    /// chosen parts of the velocity are cleared first. A force that lifts stops the hover until the
    /// stun is released.
    /// </summary>
    public void AddForce(Force force, bool isClearPreviousX = false, bool isClearPreviousY = false, bool isClearPreviousZ = false)
    {
        if (force.Value.y > 0)
        {
            useBuoyantForce = false;
        }
        Vector2 v = m_rigidbody2d.velocity;
        m_rigidbody2d.velocity = new Vector2(isClearPreviousX ? 0 : v.x, isClearPreviousY ? 0 : v.y);
        Force copy = Force.Allocate();
        copy.Type = force.Type;
        copy.Value = force.Value;
        copy.Duration = force.Duration;
        copy.StartTime = Time.time;
        if (copy.Duration > 0)
        {
            pushForce = copy;
        }
        else
        {
            mAppliedForces.Add(copy);
        }
    }

    /// <summary>
    /// Applies a force to the body at once, in its mode.
    /// </summary>
    protected void ApplyForce(Force force)
    {
        Vector2 value = force.Value;
        switch (force.Type)
        {
            case ForceMode.VelocityChange:
                m_rigidbody2d.velocity += value;
                break;
            case ForceMode.Impulse:
                m_rigidbody2d.AddForce(value, ForceMode2D.Impulse);
                break;
            case ForceMode.Acceleration:
                m_rigidbody2d.AddForce(value * m_rigidbody2d.mass, ForceMode2D.Force);
                break;
            default:
                m_rigidbody2d.AddForce(value, ForceMode2D.Force);
                break;
        }
    }

    /// <summary>
    /// Sums the queued forces by how they act: continuous force, impulse, and velocity change.
    /// Each is used once; the push with a duration is added again every step.
    /// </summary>
    protected void CalculateAcceleration(out Vector3 force, out Vector3 impulse, out Vector3 velocityChange)
    {
        force = impulse = velocityChange = Vector3.zero;
        foreach (Force f in mAppliedForces)
        {
            switch (f.Type)
            {
                case ForceMode.Impulse:
                    impulse += f.Value;
                    break;
                case ForceMode.VelocityChange:
                    velocityChange += f.Value;
                    break;
                case ForceMode.Acceleration:
                    force += f.Value * m_rigidbody2d.mass;
                    break;
                default:
                    force += f.Value;
                    break;
            }
            if (f != pushForce)
            {
                Force.Release(f);
            }
        }
        mAppliedForces.Clear();
    }

    /// <summary>
    /// The roles this one pushed this step are pushed along with it.
    /// </summary>
    protected void ApplyTargetPush()
    {
        foreach (RoleBase r in pushForceTargetOnThisFixedUpdate)
        {
            r.m_rigidbody2d.velocity = new Vector2(m_rigidbody2d.velocity.x, r.m_rigidbody2d.velocity.y);
        }
    }

    /// <summary>
    /// Whether x lies beyond the camera's bounds (none set: no bounds).
    /// </summary>
    protected bool ReachBorder(Vector2 p)
    {
        if (!CameraManager.IsValid() || CameraManager.I.borderLeft == CameraManager.I.borderRight)
        {
            return false;
        }
        return p.x < CameraManager.I.borderLeft || p.x > CameraManager.I.borderRight;
    }

    protected void ApplyRayCastHitGroundInfo()
    {
        raycastHitGroundInfo[0].distance = m_transform.position.y - GroundY;
        raycastHitGroundInfoNum = 1;
    }

    /// <summary>
    /// Time in the air of a body thrown up at speed v under gravity g times scale, back to where it
    /// started; upTime is the rise.
    /// </summary>
    protected static float GetAirTimeByVelocity(float v, float g, float scale, out float upTime)
    {
        float a = Mathf.Abs(g * scale);
        if (a == 0 || v <= 0)
        {
            upTime = 0f;
            return 0f;
        }
        upTime = v / a;
        return upTime * 2;
    }

    protected float GetAirTimeByImpulseForce(float v, float impulse, float g, float scale, out float upTime)
    {
        return GetAirTimeByVelocity(v + impulse / m_rigidbody2d.mass, g, scale, out upTime);
    }

    protected float GetAirTimeByForce(float v, float force, float g, float duration, float scale, out float upTime)
    {
        return GetAirTimeByVelocity(v + force / m_rigidbody2d.mass * Mathf.Max(duration, Time.fixedDeltaTime), g, scale, out upTime);
    }
    #endregion
}
