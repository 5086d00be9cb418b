/*
 * Core battle types: an appear-action enum, a GetHitResult struct of outcome flags, and the IHit
 * contract for battle objects. Attacks reach an IHit through GetHit, GetBuff or GetHelp, which
 * share one signature: the attacking object, a payload, a position and a rotation, answered by a
 * GetHitResult. Target queries return IHit arrays that can be passed through RandomTargets,
 * SortByDistance or LeastHpTargets, each of which takes and returns an array.
 */
namespace Battle
{
    using BaseClass;
    using Battle.Buff;
    using Battle.Effect;
    using com.ootii.Physics;
    using System;
    using UnityEngine;

    public enum AppearActionType
    {
        Stand,
        Rush,
        Appear
    }

    /// <summary>
    /// The five flags are independent, and a default GetHitResult has all of them false, so an
    /// implementation sets only the ones that apply.
    /// </summary>
    public struct GetHitResult
    {
        public bool isHit;
        public bool isAirHit;
        public bool isArmor;
        public bool isMiss;
        public bool isPlayAnimation;
    }

    public interface IHit
    {
        void AddForce(Force force, bool resetPreviousX, bool resetPreviousY, bool resetPreviousZ);
        void ApplyForce(Force force, bool resetPreviousX, bool resetPreviousY, bool resetPreviousZ);
        /// <summary>
        /// Two overloads: one checks blocking from the attacking object alone, the other also
        /// receives the payload.
        /// </summary>
        bool CheckBlocking(UnityEngine.Object fromAttack);
        bool CheckBlocking(UnityEngine.Object fromAttack, object data);
        GetHitResult GetBuff(UnityEngine.Object fromAttack, object data, Vector3 position, Quaternion rotation);
        GetHitResult GetHelp(UnityEngine.Object fromAttack, object data, Vector3 position, Quaternion rotation);
        GetHitResult GetHit(UnityEngine.Object fromAttack, object data, Vector3 position, Quaternion rotation);
        IHit[] GetSpawnTargets(Enum.GetTargetType type);
        IHit[] GetTargets(Enum.GetTargetType type);
        IHit[] GetHitTargets(IOnTriggerTest trigger, Enum.GetTargetType type, IHit[] targets);
        IHit[] GetBlockableTargets(IOnTriggerTest trigger, Enum.GetTargetType type);
        void OnHitInArm(Hit h);

        void PredictEnter(PredictEffect predict);

        void PredictExit(PredictEffect predict);

        void PredictUpdate(PredictEffect predict);

        IHit[] RandomTargets(IHit[] targets);

        IHit[] SortByDistance(IHit[] targets);

        IHit[] LeastHpTargets(IHit[] targets);
        bool IsLockPullInOwner(object owner);
        bool IsLockHitOwner(object owner);
        StageObject m_stageObject { get; }
        BuffController m_buffController { get; }
        GameObject m_gameObject { get; }
        Transform m_transform { get; }

        Vector3 ActorCenter { get; }
        bool IsDie { get; }
        bool IsInDie { get; }
        FightRoleVo Data { get; }
        IHit[] LockTargets { get; set; }
        IHit[] SkillLockTargets { get; set; }
        object[] LockPullInOwner { get; }
        object[] LockHitOwner { get; }
        bool IsStart { get; set; }

        bool canSelected { get; }
    }
}
