using Battle.Enum;
using UnityEngine;

namespace Battle.Commom
{
    /// <summary>
    /// One effect a hit can show: the particle, where on the body, its offset and layer, and how long
    /// the role it lands on stays frozen.
    /// </summary>
    public class HitEffectOptions
    {
        public ParticleVo hitParticleVo = new ParticleVo();
        public EffectBodyBones effectbasedUpon;
        public Vector3 effectOffset;
        public int layer;
        public float freezingTime;
        public AudioClip hitSound;
    }
}
