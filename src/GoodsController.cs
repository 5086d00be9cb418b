/*
 * Animates a dropped coin from its burst to its pickup. OpenCoin resets the coin under the drop
 * container, waits a delay scaled by its index, then fades it in and launches it with a random
 * upward velocity under gravity. Update drives a hit state: the first fall to y≤1 bounces, and the
 * second freezes the coin, makes it kinematic and schedules Fly. The coin flies to a fixed local
 * point under the move container when the main player comes within 0.5 in x, or when Fly fires
 * after 1.5 s. On arrival it fades out, reports gold for non-type-1 coins, then hides itself and
 * disables. Cache stops everything for reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/*
 * 金币控制器
 * */
public class GoodsController : MonoBehaviour
{
    private const string FLY_FUNCTION = "Fly";

    [SerializeField] private SpriteRenderer sr;
    private Camera uiCamera;
    private float coinNum;
    private int type;
    private Rigidbody2D rigidbody;
    private CoinHitState hitGroundState;
    //存储金币的容器
    private Transform tfContentDrop;
    //存储金币容器
    private Transform tfContentMove;
    public static float Tot;
    private int df;
    private Transform mainPlayer;
    private int f;
    /// <summary>
    /// Static, so it is shared by every coin; OpenCoin resets it to 100 and each pickup decrements
    /// it.
    /// </summary>
    static int num = 100;
    static float timeB = 5;
    private static int maxSoundground = 10;
    private static int maxSoundcoin = 10;

    //目标位置
    private Vector3 _targetposition = Vector3.zero;
    /// <summary>
    /// Upward speed of the single bounce; the first landing uses it and sets it to 0, so the second
    /// landing stops the coin.
    /// </summary>
    private float AnalogStretch = 6f;

    private void Awake()
    {
        // Requires objects tagged "MainCamera", "GoodsContent" and "container".
        uiCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        rigidbody = gameObject.GetComponent<Rigidbody2D>();
        tfContentDrop = GameObject.FindWithTag("GoodsContent").transform;
        tfContentMove = GameObject.FindWithTag("container").transform;
    }

    public void SetSpriteRenderer(Sprite _sprite)
    {
        sr.sprite = _sprite;
        timeB = 10;
    }

    private void move()
    {
        // Fly and HitRole call this before changing the state, so the HitEndGound check passes for
        // them.
        if (hitGroundState == CoinHitState.HitEndGound)
        {
            gameObject.transform.SetParent(tfContentMove); //金币不在受到废墟影响

            //设置金币-z的位置
            _targetposition = new Vector3(_targetposition.x, _targetposition.y,
                gameObject.transform.localPosition.z);
            // A 0.8 s OutCubic tween on unscaled time, targeted at the GameObject so Cache and
            // delet can kill it.
            transform.DOLocalMove(_targetposition, 0.8f)
                .SetUpdate(true)
                .SetEase(Ease.OutCubic)
                .OnComplete(Movecomplete1)
                .SetTarget(gameObject);
            if (rigidbody)
            {
                rigidbody.gravityScale = 0;
            }
        }
    }

    private void Movecomplete1()
    {
        Color value = sr.color;
        value.a = 1;
        // Fades a local copy of the colour from 1 to 0 over 0.5 s and writes it to the sprite on
        // every update.
        DOTween.ToAlpha(() => value, x => value = x, 0, 0.5f)
            .OnUpdate(() => { sr.color = value; })
            .OnComplete(Movecomplete2)
            .SetTarget(gameObject);
        //粒子
        if (type == 1)
        {
        }
        else
        {
            if (BaseISingleton<FightCopyTopUI>.IsValid())
            {
                // The count is truncated: a coinNum of 12.7 shows 12.
                BaseISingleton<FightCopyTopUI>.I.ViewGolds((int) coinNum);
            }
        }
    }

    private void Movecomplete2()
    {
        // A zero scale hides the coin without deactivating it, which isInactive-style checks and
        // SetEnabled rely on.
        gameObject.transform.localScale = new Vector3(0, 0, 0);
        gameObject.transform.SetParent(tfContentDrop); //金币受到废墟影响
        enabled = false;
    }

    private void value_complete2()
    {
        Color value = sr.color;
        value.a = 0;
        // Fade-in from 0 to 1 over 0.5 s, started as the coin launches.
        DOTween.ToAlpha(() => value, x => value = x, 1, 0.5f)
            .OnUpdate(() => { sr.color = value; })
            .SetTarget(gameObject);
    }

    private void it_update(float alpha)
    {
        Color tmp = sr.color;
        tmp.a = alpha;
        sr.color = tmp;
    }

    private void chestburst2()
    {
        float v = Random.Range(0.2f, 4f);
        // Integer arguments make this an integer from 15 to 22.
        float v2 = Random.Range(15, 23);

        // The horizontal speed is 0.2 to 4 with a random sign.
        if (Random.value <= 0.5f)
            v *= -1;

        rigidbody.velocity = new Vector2(v, v2);

        // Arms HitGound, which ignores the coin until this state is set.
        hitGroundState = CoinHitState.HitStartGound;
    }

    public void OpenCoin(int i = 0, float cost = 0, int _index = 0)
    {
        if (i == 1)
            _targetposition = new Vector3(-202.7f, 602.7f, 0);
        else
            _targetposition = new Vector3(-202.7f, 602.7f, 0);
        type = i;
        coinNum = cost;
        num = 100;
        transform.SetParent(tfContentDrop);
        // Non-kinematic but with gravity 0 until delayStart sets it to 5, so the coin hangs still
        // during the delay.
        rigidbody.isKinematic = false;
        rigidbody.gravityScale = 0; //关闭物理引擎
        transform.localScale = new Vector3(1f, 1f, 1f); //并且不能让其不启用，应该是隐藏又让其可视,并且不能让数值为0   
        AnalogStretch = 6;
        // Requires FightEntrance.MainPlayer to be set before a coin opens.
        mainPlayer = FightEntrance.MainPlayer.transform;
        f = _index;
        // Cancels any pending start from an earlier OpenCoin on a reused coin.
        StopAllCoroutines();
        StartCoroutine(delayStart());
    }

    public void Cache()
    {
        transform.SetParent(tfContentDrop);
        gameObject.transform.localScale = new Vector3(0, 0, 0);
        StopAllCoroutines();
        CancelInvoke(FLY_FUNCTION);
        // Every tween in this class targets the GameObject, so this kills all of them.
        DOTween.Kill(gameObject);
        enabled = false;
    }

    IEnumerator delayStart()
    {
        float v = Random.Range(0.01f, 0.03f);
        // Index 10 waits 0.1–0.3 s; index 0 starts after only a frame.
        yield return new WaitForSeconds(v * f);
        rigidbody.gravityScale = 5;

        value_complete2();
        chestburst2();
    }

    public void InItSetSprite(SpriteRenderer _texture)
    {
        sr = _texture;
    }

    private void OnEnable()
    {
        gameObject.layer = LayerMask.NameToLayer("DorpItem");
        sr.gameObject.layer = LayerMask.NameToLayer("Eff");
        // Resets to Init on every enable, so Update ignores the coin until chestburst2 arms it.
        hitGroundState = CoinHitState.Init;
    }

    public void delet()
    {
        Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so the tweens can still be killed after
        // it.
        DOTween.Kill(gameObject);
    }

    void Fly()
    {
        // Fallback pickup when the player never comes near; it goes through the same move and
        // state change as HitRole.
        if (hitGroundState == CoinHitState.HitEndGound)
        {
            move();
            num--;
            hitGroundState = CoinHitState.HItEndRole;
        }

        CancelInvoke(FLY_FUNCTION);
    }

    void HitGound()
    {
        if (hitGroundState == CoinHitState.HitStartGound)
        {
            // Lands only while falling faster than 5 and at or below y=1.
            if (rigidbody.velocity.y < -5) //主角撞击的位点
            {
                if (transform.position.y <= 1)
                {
                    rigidbody.velocity = Vector2.zero;

                    if (AnalogStretch <= 0)
                    {
                        rigidbody.gravityScale = 0;
                        Invoke(FLY_FUNCTION, 1.5f); //飞向目标区域
                        rigidbody.isKinematic = true;
                        hitGroundState = CoinHitState.HitEndGound;
                    }
                    else
                    {
                        rigidbody.velocity = new Vector2(0, AnalogStretch);

                        AnalogStretch = 0;

                        MasterAudio.PlaySound("coin_ground");
                    }

                    // Each landing snaps y to exactly 1, the ground height used here.
                    transform.position = new Vector3(transform.position.x, 1, transform.position.z);
                }
            }
        }
    }

    void HitRole()
    {
        if (hitGroundState == CoinHitState.HitEndGound)
        {
            // Only the x distance is checked: within 0.5 of the main player at any height.
            if (Mathf.Abs(transform.position.x - mainPlayer.position.x) <= 0.5f)
            {
                move();
                num--;
                hitGroundState = CoinHitState.HItEndRole;
                MasterAudio.PlaySound("coin");
            }
        }
    }

    void Update()
    {
        HitGound();
        HitRole();
    }

    public void SetEnabled()
    {
        enabled = true;
        // Re-shows a hidden coin with z scale 0 and re-enables Update.
        gameObject.transform.localScale = new Vector3(1, 1, 0);
    }

    private enum CoinHitState
    {
        Init = 0,
        HitStartGound = 1,
        HitEndGound = 2,
        HitStartRole = 3,
        HItEndRole = 4
    }
}
