using Battle.Enum;
using com.ootii.Physics;

namespace Battle
{
    /// <summary>
    /// What an attack does to the role it lands on: its kind, how it throws it, how hard, the push,
    /// the camera shake, and the effects that replace the role's own.
    /// </summary>
    [System.Serializable]
    public class Hit
    {
        public HitType hitType;
        public HitAnimation hitAnimation;
        public HitStrengh hitStrength;
        public Force pushForce = new Force();
        public bool resetPreviousXPush;
        public bool resetPreviousYPush;
        public bool resetPreviousZPush;
        public bool overrideHitEffects;
        public Commom.HitEffectOptions[] hitEffects;
        public HitShakeType hitShakeType;
        public float shakeDensity;
        public float shakeTime;
    }
}
