/*
 * Handles how a flying or hovering role reacts to hits, recovers from stun, and moves during each
 * physics step. GetHit picks a hit animation from the hit's type, strength and the role's ground
 * state, applies damage and effects, estimates air time from the push force, adds that force, and
 * sets stun timers. ApplyStun counts those timers down, picks a stand-up animation once the role
 * is grounded and down, and calls ReleaseStun, which clears the hit, fall and juggle state and
 * returns the role to Idle and its AI. ApplyPhysic applies walking velocity, a hover force
 * measured against ground raycasts and queued forces, then chains KnockBack or AirHit into Fall
 * and FallDown. The methods share currentHitAnimation, currentAirAnimation, standUpAnimation,
 * doHitAnimation, stunTime1, stunTime2 and the juggle counters, so a change in one method's use of
 * them affects the others.
 */
using com.ootii.Base;
using com.ootii.Physics;
using System;
using Effect;
using Battle;
using Battle.Enum;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Enum = Battle.Enum;
using Commom = Battle.Commom;

public class RoleFly : RoleBase
{
    /// <summary>
    /// Returns a GetHitResult whose isHit, isArmor, isAirHit and isPlayAnimation flags tell the
    /// caller what the hit did. data is cast to Hit and fromAttack to BattleStageObject; a value of
    /// any other type throws InvalidCastException.
    /// </summary>
    public override GetHitResult GetHit(UnityEngine.Object fromAttack, object data, Vector3 position, Quaternion rotation)
    {
        GetHitResult result = new GetHitResult();
        // An invincible or dying role gets a fresh result without isHit set, so no damage, effect
        // or force is applied.
        if (realInvincible || IsInDie)
        {
            return result;
        }
        result.isHit = true;
        Hit hit = (Hit)data;
        BattleStageObject bs = (BattleStageObject)fromAttack;
        // GetHurt works out the damage from the attacker's data, its buff controller and the hit.
        // A null result or a miss shows the Miss number and returns with isHit true but applies
        // nothing else.
        HurtVo hurtVo = GetHurt(bs.Data, bs.m_buffController, hit);
        if (hurtVo == null || hurtVo.miss)
        {
            SetUIBloodHurt(0f, GameInfo.HurtType.Miss, false);
            return result;
        }
        // knockBack and knockDown describe this hit; isKnockBack and isUppercut describe the hit
        // animation the role is already playing; isKnockAir marks that the hit sends or keeps the
        // role airborne.
        bool knockBack = false;
        bool knockDown = false;
        bool isKnockBack = false;
        bool isKnockAir = false;
        bool isUppercut = false;
        float airYForce = 0f;

        // Strengths that none of these branches match leave hitAnimation empty, and it later falls
        // back to Hit1.
        string hitAnimation = string.Empty;
            // 计算倒地
            if (hit.hitAnimation == Enum.HitAnimation.KnockBack)
            {
                // For a KnockBack hit, Light gives KnockBack1 and Medium or Heavy gives
                // KnockBack2; the role is always treated as launched.
                if (hit.hitStrength == Enum.HitStrengh.Light)
                {
                    hitAnimation = "KnockBack1";
                }
                else if (hit.hitStrength == Enum.HitStrengh.Medium)
                {
                    hitAnimation = "KnockBack2";
                }
                else if (hit.hitStrength == Enum.HitStrengh.Heavy)
                {
                    hitAnimation = "KnockBack2";
                }
                isKnockAir = true;
                knockBack = true;
            }
            else
            {
                // A grounded role takes KnockBack2 for Crumple, KnockDown1 or KnockDown2 for a
                // knock-down hit, and Hit1 or Hit2 otherwise.
                if (isInGround)
                {
                    if (hit.hitStrength == Enum.HitStrengh.Crumple)
                    {
                        hitAnimation = "KnockBack2";
                    }
                    else
                    {
                        if (hit.hitAnimation == Enum.HitAnimation.KnockDown)
                        {
                            if (hit.hitStrength == Enum.HitStrengh.Light)
                            {
                                hitAnimation = "KnockDown1";
                            }
                            else if (hit.hitStrength == Enum.HitStrengh.Medium)
                            {
                                hitAnimation = "KnockDown2";
                            }
                            else if (hit.hitStrength == Enum.HitStrengh.Heavy)
                            {
                                hitAnimation = "KnockDown2";
                            }
                            knockDown = true;
                        }
                        else
                        {
                            if (hit.hitStrength == Enum.HitStrengh.Light)
                            {
                                hitAnimation = "Hit1";
                            }
                            else if (hit.hitStrength == Enum.HitStrengh.Medium)
                            {
                                hitAnimation = "Hit2";
                            }
                            else if (hit.hitStrength == Enum.HitStrengh.Heavy)
                            {
                                hitAnimation = "Hit2";
                            }
                        }
                    }
                }
                else
                {
                    // An airborne role takes KnockBack2 for Crumple and AirHit1 or AirHit2
                    // otherwise, and stays marked as airborne.
                    if (hit.hitStrength == Enum.HitStrengh.Crumple)
                    {
                        hitAnimation = "KnockBack2";
                    }
                    else
                    {
                        if (hit.hitStrength == Enum.HitStrengh.Light)
                        {
                            hitAnimation = "AirHit1";
                        }
                        else if (hit.hitStrength == Enum.HitStrengh.Medium)
                        {
                            hitAnimation = "AirHit2";
                        }
                        else if (hit.hitStrength == Enum.HitStrengh.Heavy)
                        {
                            hitAnimation = "AirHit2";
                        }
                    }

                    isKnockAir = true;
                }
            }

            Commom.HitEffectOptions veffect = defaultHitParticle != null
                ? Util.Random.GetRandom(defaultHitParticle.hitEffects)
                : null;
            // A hit that overrides the effects uses its own list, and an empty or null list means
            // no particle or sound. Otherwise a random entry from the default particle set is
            // used, if one exists.
            if (hit.overrideHitEffects)
            {
                if (hit.hitEffects != null && hit.hitEffects.Length > 0)
                    veffect = Util.Random.GetRandom(hit.hitEffects);
                else
                {
                    veffect = null;
                }
            }
            else
            {
                veffect = defaultHitParticle != null && defaultHitParticle.hitEffects.Length > 0
                    ? Util.Random.GetRandom(defaultHitParticle.hitEffects)
                    : null;
            }

            RoleBase attacker = fromAttack as RoleBase;
            bool mainEffect = true;
            // Damage is applied here, before the armor check below, so an armored role still loses
            // health and shows the hit effect.
            Hurt(hurtVo, attacker);
            HurtRepelDir = attacker.Face;
            // Only a role whose data type is "enemy" adds to the combo counter.
            if (_data.type == "enemy")
            {
                if (InGameComboManager.IsValid())
                    InGameComboManager.I.SetCombo();
            }

            if (veffect != null)
            {
                if (veffect.hitParticleVo.hasData)
                {
                    EffectManager.I.RegisterAssetPool(veffect.hitParticleVo);
                    Vector3 target = Vector3.zero;
                    // Bottom anchors the effect at the role's position, Center at ActorCenter, and
                    // Hurt at the top centre of the hurt collider's bounds. Any other value leaves
                    // the anchor at the world origin.
                    if (veffect.effectbasedUpon == Enum.EffectBodyBones.Bottom)
                    {
                        target = m_transform.position;
                    }
                    else if (veffect.effectbasedUpon == Enum.EffectBodyBones.Center)
                    {
                        target = ActorCenter;
                    }
                    else if (veffect.effectbasedUpon == Enum.EffectBodyBones.Hurt)
                    {
                        target = new Vector3(HurtCollider2d.bounds.center.x, HurtCollider2d.bounds.max.y,
                            HurtCollider2d.bounds.center.z);
                    }

                    // TransformVector applies the role's rotation and scale to the offset but not
                    // its position, so a flipped role mirrors the offset.
                    target += m_transform.TransformVector(veffect.effectOffset);
                    var effect = EffManagers.Create2dEffect(veffect.hitParticleVo.id, m_transform, target, m_transform.rotation);
                    FixedMirrorManager.I.CheckFixedOwnerEffect(gameObject, effect.gameObject);

                    // Every child with a Renderer moves to the effect's layer, unless it carries a
                    // CustomLayerSet component.
                    effect.WalkChildren(effect.gameObject, (v) =>
                    {
                        if (v.GetComponent<Renderer>() && v.GetComponent<CustomLayerSet>() == null)
                            v.layer = veffect.layer;
                    });
                }

                HitEffectSound(veffect, fromAttack);
            }


            // Armor, steel body, or a hitRecover window that is still running stops the hit here.
            // Damage, the particle and the sound have happened, but shake, push force and the hit
            // animation do not.
            if (realArmor || hitRecover > 0|| realSteelBody)
            {
                result.isArmor = true;
                return result;
            }

            if (mainEffect)
            {
                HurtShake(true);
            }

            ShakeEvent(hit.hitShakeType, hit.shakeDensity, hit.shakeTime);

            // 计算hit时间
            stunTime2 = 0f;
            // airYForce begins as the hit's vertical push and may be reduced by juggling, or
            // zeroed, before it is applied.
            airYForce = hit.pushForce.Value.y;
            // Because && binds tighter than ||, the role counts as being uppercut when its current
            // hit animation is its running air animation or any AirHit animation. It counts as
            // being knocked back when its current hit animation is a KnockBack animation.
            if (!string.IsNullOrEmpty(currentHitAnimation) && currentHitAnimation == currentAirAnimation ||
                currentHitAnimation == "AirHit1" || currentHitAnimation == "AirHit2" || currentHitAnimation == "AirHit2")
            {
                isUppercut = true;
            }
            else
            {
                if (currentHitAnimation == "KnockBack1" || currentHitAnimation == "KnockBack2" || currentHitAnimation == "KnockBack2")
                {
                    isKnockBack = true;
                }
            }

            // The airborne path runs when this hit launches the role, pushes it upward, or lands
            // while the role is already knocked back or uppercut.
            if (isKnockAir || airYForce > 0f || isKnockBack || isUppercut)
            {
                {
                    if (airYForce > 0f)
                    {
                        // Each earlier juggle hit removes 20% of the base lift, with a floor of
                        // 20%. For a push y of 10, airJuggleHits 0 gives 10, 1 gives 8, 2 gives 6,
                        // and 4 or more gives 2.
                        airYForce = hit.pushForce.Value.y - hit.pushForce.Value.y * airJuggleHits * 0.2f;
                        airYForce = Mathf.Max(hit.pushForce.Value.y * 0.2f, airYForce);
                        //每次被击打减少距离
                        airJuggleHits++;
                    }

                    hitAirTime = 0f;
                    hitAirUpTime = 0f;
                    // The air time and rise time are estimated for the push's ForceMode.
                    // resetPreviousYPush makes the estimate start from zero vertical velocity
                    // instead of the role's current one.
                    if (hit.pushForce.Type == ForceMode.Force)
                    {
                        hitAirTime = GetAirTimeByForce(hit.resetPreviousYPush ? 0 : m_rigidbody2d.velocity.y,
                            airYForce,
                            Physics2D.gravity.y, hit.pushForce.Duration, m_rig_gravityScale, out hitAirUpTime);
                    }
                    else if (hit.pushForce.Type == ForceMode.Impulse)
                    {
                        hitAirTime = GetAirTimeByImpulseForce(hit.resetPreviousYPush ? 0 : m_rigidbody2d.velocity.y,
                            airYForce,
                            Physics2D.gravity.y, m_rig_gravityScale, out hitAirUpTime);
                    }
                    else if (hit.pushForce.Type == ForceMode.VelocityChange)
                    {
                        hitAirTime = GetAirTimeByVelocity(
                            hit.resetPreviousYPush ? airYForce : m_rigidbody2d.velocity.y + airYForce,
                            Physics2D.gravity.y, m_rig_gravityScale, out hitAirUpTime);
                    }

                    // If a knock-back would rise for 0.1 s or less, an extra upward impulse is
                    // added. ts = sqrt(1/(g*s)) and the impulse gives a speed of ts*g*s, which
                    // takes exactly ts seconds to stop under gravity. With g = 9.81 and s = 1, ts
                    // ≈ 0.319 s and the speed is ≈ 3.13. The air time grows by 2*ts, one ts rising
                    // and one falling.
                    if (hitAirUpTime <= 0.1f && knockBack)
                    {
                        var ff = Force.Allocate();
                        ff.Type = ForceMode.Impulse;
                        var absy = Mathf.Abs(Physics2D.gravity.y);
                        var ts = Mathf.Sqrt((1 / (absy * m_rig_gravityScale)));
                        ff.Value.y = ts * absy * m_rig_gravityScale * m_rigidbody2d.mass;
                        AddForce(ff);
                        Force.Release(ff);
                        hitAirUpTime = ts;
                        hitAirTime += hitAirUpTime * 2;
                    }

                    // A role already in a knock-back keeps the knock-back animation it is playing.
                    if (isKnockBack)
                    {
                        hitAnimation = currentHitAnimation;
                    }


                    if (hitAirUpTime > 0.1f)
                    {
                        // The horizontal drift over the air time is estimated from the push's x
                        // value and the mass, plus the current x velocity unless
                        // resetPreviousXPush is set. For example, an Impulse of x = 6 on mass 2
                        // with t = 0.5 and reset gives 1.5, which is more than 1, so KnockBack1 is
                        // used.
                        var airDrift = 0f;
                        if (hit.pushForce.Type == ForceMode.Force)
                        {
                            if (hit.resetPreviousXPush)
                                airDrift = 0.5f * (hit.pushForce.Value.x / m_rigidbody2d.mass) * hitAirTime;
                            else
                                airDrift = m_rigidbody2d.velocity.x * hitAirTime +
                                                   0.5f * (hit.pushForce.Value.x / m_rigidbody2d.mass) * hitAirTime;
                        }
                        else if (hit.pushForce.Type == ForceMode.Impulse)
                        {
                            if (hit.resetPreviousXPush)
                                airDrift = hit.pushForce.Value.x / m_rigidbody2d.mass * hitAirTime;
                            else
                                airDrift = (m_rigidbody2d.velocity.x + hit.pushForce.Value.x / m_rigidbody2d.mass) * hitAirTime;
                        }
                        else if (hit.pushForce.Type == ForceMode.VelocityChange)
                        {
                            if (hit.resetPreviousXPush)
                                airDrift = hit.pushForce.Value.x * hitAirTime;
                            else
                                airDrift = (m_rigidbody2d.velocity.x + hit.pushForce.Value.x) * hitAirTime;
                        }

                        if (Mathf.Abs(airDrift) > 1.0f)
                        {
                            hitAnimation = "KnockBack1";
                        }

                        // A ground-style or empty animation becomes AirHit1 or AirHit2 by strength
                        // when no air animation is running; otherwise the running air animation is
                        // reused.
                        if (hitAnimation == "Hit1" || hitAnimation == "Hit2" || hitAnimation == "Hit2" ||
                            string.IsNullOrEmpty(hitAnimation))
                        {
                            if (string.IsNullOrEmpty(currentAirAnimation))
                            {
                                if (hit.hitStrength == Enum.HitStrengh.Light)
                                {
                                    hitAnimation = "AirHit1";
                                }
                                else if (hit.hitStrength == Enum.HitStrengh.Medium)
                                {
                                    hitAnimation = "AirHit2";
                                }
                                else if (hit.hitStrength == Enum.HitStrengh.Heavy)
                                {
                                    hitAnimation = "AirHit2";
                                }

                                currentHitAnimationSpeed = float.PositiveInfinity;
                            }
                            else
                            {
                                hitAnimation = currentAirAnimation;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(currentAirAnimation))
                            {
                                if (knockBack)
                                    currentHitAnimationSpeed = float.PositiveInfinity;
                            }
                            else
                            {
                                hitAnimation = currentAirAnimation;
                            }
                        }
                    }
                    else
                    {
                        // With a short rise, a running air animation is kept so the role does not
                        // restart a ground hit in mid-air.
                        if (string.IsNullOrEmpty(currentAirAnimation))
                            currentHitAnimationSpeed = float.PositiveInfinity;
                        else
                        {
                            hitAnimation = currentAirAnimation;
                        }
                    }

                    // An airborne role hit during its air or knock-back animation gets the same
                    // sqrt(1/(g*s)) lift again, with its previous vertical velocity cleared. This
                    // happens only within maxAirJuggleHitTime of the first juggle hit.
                    if (!string.IsNullOrEmpty(currentAirAnimation) && hitAnimation == currentAirAnimation ||
                        isKnockBack)//击飞动画并且是在空中并且hitAirTime有固定值
                    {
                        if (!isInGround)
                        {
                            // airJuggleHitTime is reset to -1 by ReleaseStun, so a value of zero
                            // or less means this is the first juggle hit of the chain.
                            if (airJuggleHitTime <= 0)
                            {
                                airJuggleHitTime = Time.fixedTime;
                            }

                            if (Time.fixedTime - airJuggleHitTime < maxAirJuggleHitTime)// 为了防止空中浮空过久
                            {
                                var ff = Force.Allocate();
                                ff.Type = ForceMode.Impulse;
                                var absy = Mathf.Abs(Physics2D.gravity.y);
                                var ts = Mathf.Sqrt((1 / (absy * m_rig_gravityScale)));
                                ff.Value.y = ts * absy * m_rig_gravityScale * m_rigidbody2d.mass;
                                AddForce(ff, isClearPreviousY: true);
                                Force.Release(ff);
                            }
                        }
                    }

                    // A grounded role with no animation chosen plays Hit1 at normal speed.
                    if (string.IsNullOrEmpty(hitAnimation) && isInGround)
                    {
                        if (string.IsNullOrEmpty(hitAnimation))
                        {
                            hitAnimation = "Hit1";
                        }

                        currentHitAnimationSpeed = 1f;
                    }
                    else if (hitAnimation == "AirHit1" ||
                             hitAnimation == "AirHit2" ||
                             hitAnimation == "AirHit2" ||
                             hitAnimation == "KnockBack1" ||
                             hitAnimation == "KnockBack2" ||
                             hitAnimation == "KnockBack2" ||
                             hitAnimation == currentAirAnimation)
                    {
                        // An air or knock-back animation stuns the role for the air time plus 0.5
                        // s; for example, 0.64 s of air time gives stunTime2 = 1.14.
                        stunTime2 = hitAirTime + 0.5f;

                        if (!isKnockAir)
                        {
                            isKnockAir = true;
                        }
                    }
                    else
                    {
                        // Any other animation cancels the vertical lift, so a ground hit pushes
                        // the role sideways only.
                        airYForce = 0;
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(hitAnimation))
                {
                    hitAnimation = "Hit1";
                }

                currentHitAnimationSpeed = 1f;
            }

            // The Force passed to AddForce is the object CloneObject.Clone returns, with its Value
            // replaced. Its y becomes the juggle-adjusted lift and its z becomes 0.
            var ff2 = (Force) CloneObject.Clone(hit.pushForce);
            ff2.Value = new Vector3(ff2.Value.x, airYForce);
            AddForce(ff2, hit.resetPreviousXPush, hit.resetPreviousYPush, hit.resetPreviousZPush);

            // Both flags are set again from the final animation, replacing the values chosen
            // earlier. A knock-down then makes currentHitStunTime infinite.
            knockDown = hitAnimation == "KnockDown1" || hitAnimation == "KnockDown2" ||
                        hitAnimation == "KnockDown2";
            knockBack = hitAnimation == "KnockBack1" || hitAnimation == "KnockBack2" ||
                        hitAnimation == "KnockBack2";
            if (knockDown)
            {
                currentHitStunTime = float.PositiveInfinity;
            }

            // While idling, running or backing, the role's own walking velocity is taken out of
            // its x velocity so the push does not add to the run. With moveVelocity.x = 3, an x
            // velocity of 5 becomes 2 and a velocity of 2 becomes 0. Opposite signs are left
            // alone.
            if (currentStatus == "Idle" || currentStatus == "Run" || currentStatus == "Back")
            {
                Vector3 v = m_rigidbody2d.velocity;
                if (moveVelocity.x > 0f && v.x > 0f)
                {
                    if (moveVelocity.x > v.x)
                    {
                        v.x = 0f;
                    }
                    else
                    {
                        v.x -= moveVelocity.x;
                    }
                }
                else if (moveVelocity.x < 0f && v.x < 0f)
                {
                    if (moveVelocity.x < v.x)
                    {
                        v.x = 0f;
                    }
                    else
                    {
                        v.x -= moveVelocity.x;
                    }
                }

                m_rigidbody2d.velocity = v;
            }

            // A living role, or a dead one that is being launched, goes through the reaction
            // animation. A dead role on the ground goes to the death branch instead.
            if (!IsDie || isKnockAir)
            {
                result.isAirHit = isKnockAir;

                // A role already knocked back or uppercut only has its freeze extended and keeps
                // its animation. currentHitAnimation changes only when no hit animation is
                // running.
                if (isKnockBack || isUppercut)
                {
                    // The freeze time is taken from the effect, or is 0.6 s without one, and
                    // stunTime1 never drops below its remaining value.
                    stunTime1 = Mathf.Max(veffect == null ? 0.6f :veffect.freezingTime, stunTime1);
                    if (!doHitAnimation)
                        currentHitAnimation = hitAnimation;
                }
                else if (!knockBack && !knockDown)
                {
                    // A light hit plays an animation only once the hitRecover window has run out,
                    // or when the role is airborne. An airborne role whose animator has no state
                    // for the chosen animation falls back to Hit1.
                    if (hitRecover <= 0 || isKnockAir)
                    {
                        bool isExist = IsExistStatus(hitAnimation);
                        if (!isExist && isKnockAir)
                        {
                            hitAnimation = "Hit1";
                        }

                        //播放动画之前先停止AI
                        CancelAIInvoke();
                        if (IsAttackAniIng == true)//被打打断technique
                        {
                            IsCut = true;
                        }

                        // A sprinting role plays no hit animation. Otherwise the combo and skill
                        // are broken, and an animator paused at speed 0 for a different state is
                        // restarted before the hit state is set.
                        if (IsSprint == false)
                        {
                            //连击状态被攻击打断
                            if (IsASetAttack == true)
                            {
                                IsASetAttack = false;
                                ASetNum = 0;
                                Debug.Log("连击被打断了");
                            }

                            BreakSkillAndAttack();
                            if (animator.speed == 0 && currentStatus != hitAnimation)
                            {
                                SetAnimationSpeed(1f);
                            }

                            SetStatus(hitAnimation);
                            // 如果击打断技能并且再次播放动画就停掉涅槃
                            BackLongPress();
                            stunTime1 = Mathf.Max(veffect == null ? 0.6f :veffect.freezingTime, stunTime1);
                            IsHurt = true;
                            // Setting hitRecover from data opens the window in which the armor
                            // check above stops further hits.
                            hitRecover = _data.hitRecover;
                            currentHitAnimation = hitAnimation;
                            doHitAnimation = true;
                            result.isPlayAnimation = true;
                        }
                    }
                }
                else if (knockBack || knockDown)
                {
                    // Bosses skip knock-back and knock-down animations entirely; they only take
                    // the damage, effect and force.
                    if (!IsBoss)//boss 不播放击飞状态
                    {
                        if (IsInDie == false)
                        {
                            //播放动画之前先停止AI
                            CancelAIInvoke();
                            moveVelocity = Vector2.zero;
                            SetAnimationSpeed(1f);
                            // A knock-back or knock-down state missing from the animator falls
                            // back to Hit1. Only an "enemy" role has its skill and attack broken
                            // here.
                            bool exist = IsExistStatus(hitAnimation);

                            if (!exist)
                            {
                                hitAnimation = "Hit1";
                            }

                            SetStatusNow(hitAnimation);

                            if (_data.type == "enemy")
                                BreakSkillAndAttack();

                            // 击飞播动画
                            stunTime1 = Mathf.Max(veffect == null ? 0.8f :veffect.freezingTime, stunTime1);
                            currentHitAnimation = hitAnimation;
                            // It cuts a stand-up short: the role stands up (or dies) anew after it.
                            standUpAnimation = string.Empty;
                            doHitAnimation = true;
                            // 如果击打断技能并且再次播放动画就停掉涅槃
                            BackLongPress();
                            result.isPlayAnimation = true;
                        }
                    }
                }
            }
            else if (!knockDown)
            {
                DeathAction();
                result.isPlayAnimation = true;
            }

        if (IsDie == true)
        {
            // A dead role's freeze is set high enough that ApplyStun keeps it stunned.
            stunTime1 = 99999f;
        }

        return result;
    }

    /// <summary>
    /// Returns false, doing nothing, when the role is not stunned, is dying or is frozen; otherwise
    /// it returns true after one fixed step of countdown and stand-up handling.
    /// </summary>
    protected override bool ApplyStun()
    {
        if (allStunTime <= 0f || IsInDie || realIsFreeze)
        {
            return false;
        }

        float st = 1f;

        if (stunTime1 > 0f)
        {
            stunTime1 -= Time.fixedDeltaTime;
            stunTime1 = Mathf.Max(0f, stunTime1);
        }

        // While the role is airborne, not lying down and not hovering, a positive stunTime2 is
        // held at two fixed steps, for example 0.04 s at a step of 0.02, so it cannot run out
        // before landing. On the ground or while hovering, it counts down.
        if (!isInGround && currentState != PossibleStates.Down && !useBuoyantForce)
        {
            if (stunTime2 > 0f)
            {
                stunTime2 = Time.fixedDeltaTime * 2;
            }
        }
        else
        {
            if (stunTime2 > 0f)
            {
                stunTime2 -= Time.fixedDeltaTime;
                stunTime2 = Mathf.Max(0f, stunTime2);
            }
        }

        string nextAirAnimation = string.Empty;
        // A stand-up is only chosen for a grounded role that is not dying and not already standing
        // up.
        if (!IsInDie && isInGround && string.IsNullOrEmpty(standUpAnimation))
        {
            
            // A dead role lying down finishes its death once its air animation is 99% played, or
            // straight away after a knock-down hit animation.
            if (IsDie)
            {
                var anaCurrent = animator.GetCurrentAnimatorStateInfo(0);
                if (
                    currentState == PossibleStates.Down && anaCurrent.IsName(currentAirAnimation) &&
                    anaCurrent.normalizedTime > 0.99f ||
                    currentHitAnimation == "KnockDown1" || currentHitAnimation == "KnockDown2" ||
                    currentHitAnimation == "KnockDown2")
                {
                    DeathAction(false);
                }
            }
            else
            {
                st = 0.5f;
                // A stand-up animation and its duration st are picked only when no new hit
                // animation is running and the remaining stun falls below a threshold for that
                // animation.
                if (currentHitAnimation != null && !doHitAnimation)
                {
                    if (currentState == PossibleStates.Down)
                    {
                        // Lying down, the outer check already needs allStunTime below 0.5. For
                        // example, after KnockBack2 with 0.4 s left, StandUp2 is chosen with st =
                        // 0.7.
                        if (allStunTime < 0.5f)
                        {
                            st = 0.5f;
                            if (currentHitAnimation == "KnockBack1" || currentHitAnimation == "FallDown1")
                            {
                                if (allStunTime < 0.5f)
                                {
                                    st = 0.5f;
                                    nextAirAnimation = "StandUp1";
                                }
                            }
                            else if (currentHitAnimation == "KnockBack2" || currentHitAnimation == "FallDown2")
                            {
                                if (allStunTime < 0.7f)
                                {
                                    st = 0.7f;
                                    nextAirAnimation = "StandUp2";
                                }
                            }
                            else if (currentHitAnimation == "KnockBack2" || currentHitAnimation == "FallDown2")
                            {
                                if (allStunTime < 0.8f)
                                {
                                    st = 0.8f;
                                    nextAirAnimation = "StandUp2";
                                }
                            }
                            else if (currentHitAnimation == "KnockDown1")
                            {
                                if (allStunTime < 0.5f)
                                {
                                    st = 0.5f;
                                    nextAirAnimation = "StandUp1";
                                }
                            }
                            else if (currentHitAnimation == "KnockDown2")
                            {
                                if (allStunTime < 0.6f)
                                {
                                    st = 0.6f;
                                    nextAirAnimation = "StandUp2";
                                }
                            }
                            else if (currentHitAnimation == "KnockDown2")
                            {
                                if (allStunTime < 0.7f)
                                {
                                    st = 0.7f;
                                    nextAirAnimation = "StandUp2";
                                }
                            }
                            else if (currentAirAnimation == "FallDown1")
                            {
                                if (allStunTime < 0.5f)
                                {
                                    st = 0.5f;
                                    nextAirAnimation = "StandUp1";
                                }
                            }
                            else if (currentAirAnimation == "FallDown2")
                            {
                                if (allStunTime < 0.6f)
                                {
                                    st = 0.6f;
                                    nextAirAnimation = "StandUp2";
                                }
                            }
                            else if (currentAirAnimation == "FallDown2")
                            {
                                if (allStunTime < 0.7f)
                                {
                                    st = 0.7f;
                                    nextAirAnimation = "StandUp2";
                                }
                            }
                            else
                            {
                                // A role lying down after any other animation stands up with
                                // StandUp1, using the default st of 0.5.
                                if (!doHitAnimation)
                                    nextAirAnimation = "StandUp1";
                            }
                        }
                    }
                    else
                    {
                        // A role that is not lying down uses the same thresholds, chosen from its
                        // hit animation.
                        if (currentHitAnimation == "KnockBack1")
                        {
                            if (allStunTime < 0.5f)
                            {
                                st = 0.5f;
                                nextAirAnimation = "StandUp1";
                            }
                        }
                        else if (currentHitAnimation == "KnockBack2")
                        {
                            if (allStunTime < 0.7f)
                            {
                                st = 0.7f;
                                nextAirAnimation = "StandUp2";
                            }
                        }
                        else if (currentHitAnimation == "KnockBack2")
                        {
                            if (allStunTime < 0.8f)
                            {
                                st = 0.8f;
                                nextAirAnimation = "StandUp2";
                            }
                        }
                        else if (currentHitAnimation == "KnockDown1")
                        {
                            if (allStunTime < 0.5f)
                            {
                                st = 0.5f;
                                nextAirAnimation = "StandUp1";
                            }
                        }
                        else if (currentHitAnimation == "KnockDown2")
                        {
                            if (allStunTime < 0.6f)
                            {
                                st = 0.6f;
                                nextAirAnimation = "StandUp2";
                            }
                        }
                        else if (currentHitAnimation == "KnockDown2")
                        {
                            if (allStunTime < 0.7f)
                            {
                                st = 0.7f;
                                nextAirAnimation = "StandUp2";
                            }
                        }
                    }

                    // A running FallDown air animation is checked last, so its threshold and
                    // stand-up replace any choice made above.
                    if (currentAirAnimation == "FallDown1")
                    {
                        if (allStunTime < 0.5f)
                        {
                            st = 0.5f;
                            nextAirAnimation = "StandUp1";
                        }
                    }
                    else if (currentAirAnimation == "FallDown2")
                    {
                        if (allStunTime < 0.6f)
                        {
                            st = 0.6f;
                            nextAirAnimation = "StandUp2";
                        }
                    }
                    else if (currentAirAnimation == "FallDown2")
                    {
                        if (allStunTime < 0.7f)
                        {
                            st = 0.7f;
                            nextAirAnimation = "StandUp2";
                        }
                    }
                }
            }
        }
        // The stand-up starts only if it differs from the current one and the animator is not
        // already playing it. stunTime2 is set just below st, for example 0.693 for st = 0.7, and
        // currentHitAnimation is cleared so the same stand-up is not chosen again.
        if (!string.IsNullOrEmpty(nextAirAnimation) && standUpAnimation != nextAirAnimation)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName(nextAirAnimation))
            {
                standUpAnimation = nextAirAnimation;
                standUpAnimationSpeed = float.PositiveInfinity;

                standUpTime = st;
                stunTime2 = st - st * 0.01f;
                SetStatus(standUpAnimation);
                currentHitAnimationSpeed = 1f;
                currentHitAnimation = string.Empty;
            }
        }

        // Once the total stun reaches zero the role is released in this same step.
        if (allStunTime <= 0f)
        {
            ReleaseStun();
        }

        return true;
    }

    /// <summary>
    /// Clears every hit, fall, stand-up and juggle field so the next hit starts fresh. Hovering is
    /// turned back on, the role returns to Idle, and its AI is changed.
    /// </summary>
    protected override void ReleaseStun()
    {
        useBuoyantForce = true;
        SetAnimationSpeed(1f);
        hitAirTime = 0f;
        standUpTime = 0f;
        currentFallAnimationSpeed = 1f;
        standUpAnimationSpeed = 1f;
        standUpAnimation = string.Empty;
        currentHitAnimation = string.Empty;
        checkAirAnimation = false;
        currentAirAnimation = string.Empty;
        skillInvincible = false;
        skillGravityScale = 1f;
        doHitAnimation = false;
        airJuggleHits = 0;
        // -1 marks the juggle chain as unstarted for GetHit's zero-or-less check.
        airJuggleHitTime = -1;
        currentState = PossibleStates.Stand;
        IsHurt = false;
        IsHitBack = false;
        SetAnimationSpeed(1f);
        SetStatus("Idle");

        // An attack cut short by a hit is ended properly before the AI takes over again.
        if (IsCut == true)
        {
            AttackEnd();
            IsCut = false;
        }

        //进入AI设置
        ChangeAI();
    }

    /// <summary>
    /// Runs one physics step: gravity, walking, hover, queued forces, border stop and air-time
    /// bookkeeping, then the fall and landing animation chain.
    /// </summary>
    public override void ApplyPhysic()
    {
        m_rigidbody2d.gravityScale = gravityScale;
        pullInGravityScale = 1f;

        Vector2 np = moveVelocity;

        // Outside Run, Back and Rush, walking stops during Attack5 unless career is 2, or when
        // IsMoveArrow is false unless career is 1.
        if (currentStatus != "Run" && currentStatus != "Back" && currentStatus != "Rush")
        {
            bool stopMove = false;
            if (currentStatus == "Attack5" && career != 2)
            {
                stopMove = true;
            }

            if (!stopMove)
            {
                if (!IsMoveArrow && career != 1)//射手
                {
                    stopMove = true;
                }
            }

            if (stopMove)
            {
                np = Vector2.zero;
            }
        }

        // Walking is applied only when the role is not stunned, not in a skill or attack, not
        // sprinting, and has a non-zero move velocity.
        if (allStunTime <= 0f && !IsInSkillAndAttack() && !IsSprint && !Mathf.Approximately(np.magnitude, 0f))
        {
            var ff = Force.Allocate();
            ff.Type = ForceMode.VelocityChange;
            // When the role reverses direction, the full move velocity is added. Otherwise only
            // the difference is added, capped at the move velocity's size. With np.x = 4, an x
            // velocity of 1 gets +3, 6 gets -2, and -2 gets +4.
            if (np.x > 0f && m_rigidbody2d.velocity.x < 0f || (np.x < 0f && m_rigidbody2d.velocity.x > 0f))
            {
                ff.Value = np;
            }
            else
            {
                Vector2 o = np - new Vector2(m_rigidbody2d.velocity.x, 0);
                o = o.magnitude > np.magnitude ? np : o;
                ff.Value = o;
            }

            ApplyForce(ff);
            Force.Release(ff);
        }

        Vector2 pdn = Vector2.zero;
        // Hover holds the role buoyantHeight above each ground ray hit. distance is positive when
        // the role is below that height and negative when it is above.
        if (useBuoyantForce && buoyantHeight > 0)
        {
            ApplyRayCastHitGroundInfo();

            for (int i = 0; i < raycastHitGroundInfoNum; i++)
            {
                float distance = buoyantHeight - raycastHitGroundInfo[i].distance;
                float force = buoyantForce;
                float delta = Time.fixedDeltaTime == 0 ? 0.00000001f : Time.fixedDeltaTime;
                float currentVel = m_rigidbody2d.velocity.y + (Physics2D.gravity.y * m_rigidbody2d.gravityScale +
                                                               force / m_rigidbody2d.mass) * delta;
                // The lift is cut so the next step's vertical speed is exactly buoyantVecocity:
                // force = ((vmax - vy)/dt - g*s)*m.
                if (currentVel > buoyantVecocity)
                {
                    force = (buoyantVecocity - m_rigidbody2d.velocity.y) / (delta) -
                            Physics2D.gravity.y * m_rigidbody2d.gravityScale;
                    force *= m_rigidbody2d.mass;
                }

                // predictDis is the height change over one step, vy*dt + 0.5*a*dt², under gravity
                // and the lift.
                float predictDis = m_rigidbody2d.velocity.y * delta +
                                   0.5f * (Physics2D.gravity.y * m_rigidbody2d.gravityScale + force / m_rigidbody2d.mass) * Mathf.Pow(delta, 2f);
                bool isAdd = IsInSkillAndAttack();

                if (!isAdd)
                {
                    // Within about 0.0316 of the hover height, the vertical velocity is zeroed and
                    // gravity is cancelled. An attack-type AI change is then advanced and IsHurt
                    // is cleared.
                    if (distance * distance < 0.001f)
                    {
                        Force ff = Force.Allocate();
                        ff.StartTime = Time.time;
                        ff.Value = new Vector3(0, -m_rigidbody2d.velocity.y);
                        ff.Type = ForceMode.VelocityChange;
                        ApplyForce(ff);
                        Force.Release(ff);
                        pdn.y = -Physics2D.gravity.y * m_rigidbody2d.gravityScale * m_rigidbody2d.mass;
                        if (curAiCvo != null)
                        {
                            if (curAiCvo.type == AIChangeType.Attack || curAiCvo.type == AIChangeType.AttackCur)
                            {
                                ChangeAI();
                            }
                        }
                        if (IsHurt)
                        {
                            IsHurt = false;
                        }
                    }
                    else if (distance > 0)
                    {
                        // Below the height, if the lift would overshoot, k is the force that lands
                        // the role exactly at the height in one step, from d = vy*dt +
                        // 0.5*(k/m)*dt² with gravity added back. If the lift would fall short, the
                        // capped lift is used; otherwise gravity is only cancelled.
                        if (raycastHitGroundInfo[i].distance + predictDis > buoyantHeight)
                        {
                            float k = 2 * m_rigidbody2d.mass * (distance - m_rigidbody2d.velocity.y * delta) / Mathf.Pow(delta, 2f);
                            k -= Physics2D.gravity.y * m_rigidbody2d.gravityScale * m_rigidbody2d.mass;
                            pdn.y = k;
                        }
                        else if (raycastHitGroundInfo[i].distance + predictDis < buoyantHeight)
                        {
                            pdn.y = force;
                        }
                        else
                        {
                            pdn.y = -Physics2D.gravity.y * m_rigidbody2d.gravityScale * m_rigidbody2d.mass;
                        }
                    }
                    else if (distance < 0)
                    {
                        // Above the height, if the descent would take more than gravity, no force
                        // is applied and gravity pulls alone. If it would take less, k minus
                        // gravity makes the role descend exactly to the height.
                        float k = 2 * m_rigidbody2d.mass * (distance - m_rigidbody2d.velocity.y * delta) / Mathf.Pow(delta, 2f);
                        var forceEf = k / m_rigidbody2d.mass;

                        if (Mathf.Abs(forceEf) > Mathf.Abs(Physics2D.gravity.y * m_rigidbody2d.gravityScale))
                        {
                            pdn.y = 0;
                        }
                        else if (Mathf.Abs(forceEf) < Mathf.Abs(Physics2D.gravity.y * m_rigidbody2d.gravityScale))
                        {
                            pdn.y = k - Physics2D.gravity.y * m_rigidbody2d.gravityScale * m_rigidbody2d.mass;
                        }
                        else
                        {
                            pdn.y = -Physics2D.gravity.y * m_rigidbody2d.gravityScale * m_rigidbody2d.mass;
                        }
                    }
                    else
                    {
                        pdn.y = -Physics2D.gravity.y * m_rigidbody2d.gravityScale * m_rigidbody2d.mass;
                    }
                }
                else
                {
                    // During a skill or attack the role only floats, with gravity cancelled using
                    // m_rig_gravityScale.
                    pdn.y = -Physics2D.gravity.y * m_rig_gravityScale * m_rigidbody2d.mass;
                }
            }
        }

        // pdn is assigned, not summed, inside the loop, so the last ray hit decides the hover
        // force.
        m_rigidbody2d.AddForce(pdn, ForceMode2D.Force);

        Vector3 ac = Vector3.zero;
        Vector3 im = Vector3.zero;
        Vector3 bc = Vector3.zero;

        // The current push force is queued every step until its Duration has passed, after which
        // it is dropped below.
        if (pushForce != null)
        {
            mAppliedForces.Add(pushForce);
        }

        {
            // CalculateAcceleration splits the queued forces: bc is added straight to velocity, ac
            // is applied as an impulse, and im as a continuous force.
            CalculateAcceleration(out im, out ac, out bc);

            Vector2 sk = new Vector2(ac.x, ac.y);
            Vector2 im2 = new Vector2(im.x, im.y);
            Vector2 bc2 = new Vector2(bc.x, bc.y);
            m_rigidbody2d.velocity += bc2;
            m_rigidbody2d.AddForce(sk, ForceMode2D.Impulse);
            m_rigidbody2d.AddForce(im2, ForceMode2D.Force);

            // If the role would cross a border next step, its x velocity is zeroed and its y
            // velocity kept.
            if (ReachBorder(m_rigidbody2d.position + m_rigidbody2d.velocity * Time.fixedDeltaTime))
            {
                m_rigidbody2d.velocity = new Vector2(0, m_rigidbody2d.velocity.y);
            }

            if (pushForce != null && pushForce.StartTime + pushForce.Duration <= Time.time)
                pushForce = null;

            ApplyTargetPush();

            pushForceTargetOnThisFixedUpdate.Clear();

            // Whenever vertical motion was applied, airTime is recomputed from the current y
            // velocity. verticalTotalForce becomes non-zero, which tells the landing check below
            // that the role left the ground.
            if (sk.y != 0 || im2.y != 0 || bc2.y != 0)
            {
                float upTime = 0f;
                airTime = GetAirTimeByVelocity(m_rigidbody2d.velocity.y, Physics2D.gravity.y, m_rig_gravityScale,
                    out upTime);
                verticalTotalForce = m_rigidbody2d.velocity.y * airTime;
            }
        }

        // 根据高度让动画加速
        var currentAnimations = animator.GetCurrentAnimatorStateInfo(0);

        // A fall speed of positive infinity requests scaling the fall animation to the air time:
        // speed = clip length * animator.speed / airTime. A 1.2 s clip at speed 1 with 0.4 s of
        // air time plays at 3, so it ends on landing.
        if (currentFallAnimationSpeed == float.PositiveInfinity)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName(currentAirAnimation))
            {
                var first = 0f;
                airTime = GetAirTimeByVelocity(m_rigidbody2d.velocity.y, Physics2D.gravity.y, m_rig_gravityScale,
                    out first);
                if (airTime > 0)
                {
                    currentFallAnimationSpeed = currentAnimations.length * animator.speed /
                                                (airTime > 0 ? airTime : 0.025f);
                    SetAnimationSpeed(currentFallAnimationSpeed);
                    currentAnimations = animator.GetCurrentAnimatorStateInfo(0);
                }
                else
                {
                    currentFallAnimationSpeed = 1f;
                }

                checkAirAnimation = false;
            }
        }

        // A role lying down is left to ApplyStun's stand-up logic.
        if (currentState == PossibleStates.Down)
        {
            return;
        }

        string nextAirAnimation = string.Empty;
        if (isInGround && currentState != PossibleStates.Down)
        {
            var ab = currentAirAnimation == "Fall1" || currentAirAnimation == "Fall2" ||
                     currentAirAnimation == "Fall3";

            // After a launch, or once a Fall animation has finished, landing is handled as soon as
            // vertical velocity is at or below 0.0001.
            if (!doHitAnimation && (verticalTotalForce != 0 || (ab &&
                                                                currentAnimations.IsName(currentAirAnimation) &&
                                                                currentAnimations.normalizedTime >= 0.99f)))
            {
                if (m_rigidbody2d.velocity.y <= 0.0001f)
                {
                    currentFallAnimationSpeed = 1f;
                    checkAirAnimation = false;
                    verticalTotalForce = 0;
                    airTime = 0f;
                    bool af = currentAirAnimation == "Fall1" || currentAirAnimation == "Fall2" ||
                              currentAirAnimation == "Fall3";
                    // A Fall animation that is 99% played turns into FallDown1 or FallDown2 and
                    // puts the role down. stunTime2 is set to 0.5 s plus two fixed steps.
                    if (af || ab)
                    {
                        if (currentAnimations.normalizedTime > 0.99f)
                        {
                            if (currentAirAnimation == "Fall1")
                            {
                                nextAirAnimation = "FallDown1";
                            }
                            else if (currentAirAnimation == "Fall2")
                            {
                                nextAirAnimation = "FallDown2";
                            }
                            else if (currentAirAnimation == "Fall3")
                            {
                                nextAirAnimation = "FallDown2";
                            }

                            currentState = PossibleStates.Down;
                            stunTime2 = 0.5f + Time.fixedDeltaTime * 2;
                        }
                    }
                    
                    if (!string.IsNullOrEmpty(nextAirAnimation) && !currentAnimations.IsName(nextAirAnimation))
                    {
                        SetStatus(nextAirAnimation);
                        currentAirAnimation = nextAirAnimation;
                        checkAirAnimation = true;
                    }

                    // Returning here keeps the hit-animation chaining below from running in the
                    // same step as landing.
                    return;
                }
            }

            // A grounded knock-back animation that has finished, with no new hit animation
            // waiting, moves to the matching Fall animation. The fall speed is set to be rescaled
            // next step.
            if (!string.IsNullOrEmpty(currentHitAnimation) && currentAnimations.normalizedTime >= 0.99f &&
                currentAnimations.IsName(currentHitAnimation))
            {
                if (currentHitAnimation == "KnockBack1" || currentHitAnimation == "KnockBack2" ||
                    currentHitAnimation == "KnockBack2")
                {
                    if (!doHitAnimation)
                    {
                        if (currentHitAnimation == "KnockBack1")
                        {
                            nextAirAnimation = "Fall1";
                        }
                        else if (currentHitAnimation == "KnockBack2")
                        {
                            nextAirAnimation = "Fall2";
                        }
                        else if (currentHitAnimation == "KnockBack2")
                        {
                            nextAirAnimation = "Fall3";
                        }
                    }

                    if (!string.IsNullOrEmpty(nextAirAnimation) && !currentAnimations.IsName(nextAirAnimation))
                    {
                        SetStatus(nextAirAnimation);
                        currentFallAnimationSpeed = float.PositiveInfinity;
                        checkAirAnimation = true;
                        currentAirAnimation = nextAirAnimation;
                    }
                }
            }
        }
        else if (m_rigidbody2d.velocity.y > 0 || !isInGround)
        {
            // In the air, a finished hit animation moves to Fall1, Fall2 or Fall3 only once the
            // role is no longer rising.
            if (!string.IsNullOrEmpty(currentHitAnimation) && !doHitAnimation &&
                currentAnimations.normalizedTime >= 0.99f)
            {
                if (m_rigidbody2d.velocity.y <= 0f)
                {
                    if (currentHitAnimation == "KnockBack1" || currentHitAnimation == "AirHit1")
                    {
                        nextAirAnimation = "Fall1";
                    }
                    else if (currentHitAnimation == "KnockBack2" || currentHitAnimation == "AirHit2")
                    {
                        nextAirAnimation = "Fall2";
                    }
                    else if (currentHitAnimation == "KnockBack2" || currentHitAnimation == "AirHit2")
                    {
                        nextAirAnimation = "Fall3";
                    }
                }
            }

            if (!string.IsNullOrEmpty(nextAirAnimation) && !currentAnimations.IsName(nextAirAnimation))
            {
                SetStatus(nextAirAnimation);
                currentFallAnimationSpeed = float.PositiveInfinity;
                checkAirAnimation = true;
                currentAirAnimation = nextAirAnimation;
            }
        }
    }
}
