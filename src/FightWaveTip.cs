/*
 * Plays wave banner animations and reports when they finish. Json2Vo builds a tip object either
 * from a bare type name or from a JSON object with a "type" field. View stores the tip and an end
 * callback, clears isEnd, and takes the banner instance for the type from a cache or instantiates
 * it. Update then polls its Animator until a non-looping animation completes, sets isEnd and fires
 * the callback once. FightWaveManager polls isEnd before advancing. UnView and the fight-end
 * handler hide banners and set isEnd without calling the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightWaveTip : BaseISingleton<FightWaveTip>
{
    private Transform m_transform;
    /// <summary>
    /// One instance per tip type. Next and Layer load the same prefab but are cached under separate
    /// keys, so each gets its own instance.
    /// </summary>
    private Dictionary<WaveTipType, GameObject> tips = new Dictionary<WaveTipType, GameObject>();

    private WaveTipVo curTipVo;
    private Animator an;

    private System.Action onEnd;

    public static WaveTipVo Json2Vo(WaveTipType t)
    {
        return Json2Vo(t, null);
    }
    public static WaveTipVo Json2Vo(string json)
    {
        WaveTipType t;
        LitJson.JsonData data;
        // A string without a brace is read as the enum name itself; any other string is parsed as
        // JSON.
        if (!json.Contains("{"))
        {
            t = (WaveTipType)System.Enum.Parse(typeof(WaveTipType), json);
            data = null;
        }
        else
        {
            data = LitJson.JsonMapper.ToObject(json);
            t = (WaveTipType)System.Enum.Parse(typeof(WaveTipType), data["type"].ToString());
        }
        return Json2Vo(t, data);
    }
    public static WaveTipVo Json2Vo(WaveTipType t, LitJson.JsonData d)
    {
        // Types without a case here, such as None, give null.
        WaveTipVo vo = null;
        switch (t)
        {
            case WaveTipType.Go:
                vo = new WaveTipVo_go();
                break;
            case WaveTipType.Layer:
                vo = new WaveTipVo_layer();
                break;
            case WaveTipType.Next:
                vo = new WaveTipVo_next();
                break;
            case WaveTipType.SceneOver:
                // SceneOver defaults to appearing; with JSON data, only "appear" equal to 1 means
                // appear.
                bool appear = true;
                if (d != null)
                {
                    appear = (int)d["appear"]==1?true:false;
                }
               
                vo = new WaveTipVo_sceneOver(appear);
                break;
            case WaveTipType.Sneak:
                vo = new WaveTipVo_sneak();
                break;
            case WaveTipType.Warning:
                vo = new WaveTipVo(WaveTipType.Warning);
                break;
        }
        return vo;
    }

    public bool isEnd { get; private set; }
    protected override void Awake()
    {
        base.Awake();
        m_transform = GetComponent<Transform>();
        gameObject.SetActive(false);
        GameInfo.onFightEnd += OnRemove;
        isEnd = true;
    }
    private GameObject GetTip(WaveTipVo vo)
    {
        WaveTipType showTip;
        // Matches exact runtime types. Any other type, including the plain Warning tip, is shown
        // with the Sneak banner.
        if (vo.GetType() == typeof(WaveTipVo_next))
        {
            showTip = WaveTipType.Next;
        }
        else if (vo.GetType() == typeof(WaveTipVo_layer))
        {
            showTip = WaveTipType.Layer;
        }
        else if (vo.GetType() == typeof(WaveTipVo_go))
        {
            showTip = WaveTipType.Go;
        }
        else if (vo.GetType() == typeof(WaveTipVo_sceneOver))
        {
            showTip = WaveTipType.SceneOver;
        }
        else
        {
            showTip = WaveTipType.Sneak;
        }

        GameObject newTip = null;
        if (tips.ContainsKey(showTip))
        {
            newTip = tips[showTip];
        }
        else
        {
            switch (showTip)
            {
                case WaveTipType.Sneak:
                    newTip = LoadManager.GetBundleAsset<GameObject>("fight/ui", "fx_tou");
                    break;
                case WaveTipType.Next:
                case WaveTipType.Layer:
                    newTip = LoadManager.GetBundleAsset<GameObject>("fight/ui", "fx_boshu");
                    break;
                case WaveTipType.Go:
                    newTip = LoadManager.GetBundleAsset<GameObject>("fight/ui", "Go");
                    break;
                case WaveTipType.SceneOver:
                    newTip = LoadManager.GetBundleAsset<GameObject>("fight/ui", "SceneOver");
                    break;
            }
            // A prefab that fails to load is not cached, so the load is tried again next time.
            if (newTip != null)
            {
                newTip = GameObject.Instantiate<GameObject>(newTip);
                newTip.transform.SetParent(m_transform, false);
                tips[showTip] = newTip;
            }
        }
        // Next and Layer share a component: label mode 0 with the wave number, or mode 1 with the
        // layer number.
        switch (showTip)
        {            
            case WaveTipType.Next:
                WaveTipVo_next nextVo = vo as WaveTipVo_next;
                newTip.GetComponent<FightWaveTip_next>().ViewType(0);
                newTip.GetComponent<FightWaveTip_next>().View(nextVo.wave);
                break;
            case WaveTipType.Layer:
                WaveTipVo_layer layerVo = vo as WaveTipVo_layer;
                newTip.GetComponent<FightWaveTip_next>().ViewType(1);
                newTip.GetComponent<FightWaveTip_next>().View(layerVo.layer);
                break;
        }
        return newTip;
    }
    public void View(WaveTipVo vo,System.Action _onEnd)
    {
        // isEnd stays false until Update sees the animation finish, or UnView or OnRemove runs.
        isEnd = false;
        curTipVo = vo;
        onEnd = _onEnd;
        gameObject.SetActive(true);
        GameObject tip = GetTip(curTipVo);
        tip.SetActive(true);
        // Update polls this Animator; it stays set after the banner ends.
        an = tip.GetComponentInChildren<Animator>();        
        // SceneOver tips choose their Animator state from the appear flag; other tips keep the
        // prefab's default state.
        if (vo.GetType() == typeof(WaveTipVo_sceneOver))
        {
            var d = vo as WaveTipVo_sceneOver;
            if (d.appear)
            {
                an.Play("Base Layer.Appear");
            }
            else
            {
                an.Play("Base Layer.Disappear");
            }
        }
    }
    public void UnView(WaveTipType save)
    {
        // UnView unsubscribes from fight end, keeps the banner of type save visible, and does not
        // invoke onEnd.
        GameInfo.onFightEnd -= OnRemove;
        foreach (var item in tips)
        {
            if (save != item.Key)
            {
                item.Value.SetActive(false);
            }
        }
        isEnd = true;
    }
    /// <summary>
    /// Runs on fight end: it unsubscribes, hides the manager and every cached banner, and marks the
    /// tip as ended.
    /// </summary>
    private void OnRemove()
    {
        GameInfo.onFightEnd -= OnRemove;
        gameObject.SetActive(false);
        foreach (var item in tips)
        {
            item.Value.SetActive(false);
        }
        isEnd = true;
    }
    void Update()
    {
        if (an == null)
        {
            return;
        }
        // Looping tips never finish here; only UnView or OnRemove sets isEnd for them.
        if (!curTipVo.loop)
        {
            // A normalized time of 1 or more on layer 0 means the current state has played through
            // once.
            if (an.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                // With endDisappear the banner and the whole object hide; otherwise the last frame
                // stays on screen.
                if (curTipVo.endDisappear)
                {
                    gameObject.SetActive(false);
                    an.gameObject.SetActive(false);
                }
                isEnd = true;
                if(onEnd!=null)
                {
                    // The callback is cleared before it runs, so the next frames cannot call it
                    // again, and a View started from inside it keeps its own new callback.
                    System.Action end = onEnd;
                    onEnd = null;
                    end();
                }
            }
        }
    }
    protected override void OnDestroy()
    {
        onEnd = null;
        base.OnDestroy();
    }
}
