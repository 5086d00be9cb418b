/*
 * Shows a floating damage number. Start parents it under "container", halves its scale and caches
 * the camera. SetActivePosition maps a world point to the screen with Camera.main, projects it
 * back onto the text's plane with the MainCamera-tagged camera, picks a font, sets the text and
 * starts the rise. Update lifts it 0.05 per frame until it is 1.5 above its start. Complete then
 * hides it by zero scale, parks it at (0,50) and disables it; isInactive detects that state so the
 * object can be reused. With _recover set, SuperArmor also pulses its scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A font and material pair chosen by index in ChangeFont.
/// </summary>
[Serializable]
public class CustomFont
{
    public Font _font;
    public Material _material;
}

public class HurtNumber : MonoBehaviour
{
    private Transform parent;
    [SerializeField] private Text _text;
    private string hurtNum;
    private Camera uiCamera;
    private RectTransform r;
    private bool boomRecover;
    [SerializeField] private CustomFont[] _customfont;

    //用来控制移动动作
    private bool IsItween;

    //Y值的极限值
    private float ItY;

    //锁定运动变量
    private float addS = 0.5f;
    //计次运动变量
    private bool isb;

    // Use this for initialization
    void Start()
    {
        parent = GameObject.FindWithTag("container").transform;

        //默认选中的父容器
        gameObject.transform.SetParent(parent);
        gameObject.transform.localScale = new Vector2(0.5f, 0.5f);
        if (!_text)
            _text = GetComponent<Text>();
        r = transform.GetComponent<RectTransform>();
        uiCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }

    /// <summary>
    /// The RectTransform and camera are looked up here if Start has not run yet.
    /// </summary>
    public void SetActivePosition(Vector2 _position, string hurt, int id = 0, bool _recover = false)
    {
        hurtNum = hurt;
        boomRecover = _recover;
        Vector3 result;
        Vector3 position = _position;
        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Camera.main,position);
        if (r == null)
        {
            r = transform.GetComponent<RectTransform>();
            uiCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        }
        RectTransformUtility.ScreenPointToWorldPointInRectangle(r, screenPos, uiCamera,out result);
        transform.position = result;

        enabled = true;

        gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0);
        ChangeFont(id);
        _text.text = hurt;
        ITweenHurt();
    }

    private void ChangeFont(int fontId = 0)
    {
        // fontId must be a valid index into _customfont.
        _text.material = _customfont[fontId]._material;
        _text.font = _customfont[fontId]._font;
    }

    private void ITweenHurt()
    {
        IsItween = true;
        addS = 0.5f;
        isb = false;
        transform.localScale = new Vector3(addS, addS, 1f);
        // Rise limit: 1.5 world units above the start position.
        ItY = transform.position.y + 1.5f;
    }

    void Update()
    {
        if (IsItween)
        {
            // Lerp with t=1 returns its end point, so this is a plain 0.05 step per frame;
            // reaching 1.5 takes about 30 frames.
            transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, 0.05f, 0), 1f);
            SuperArmor();
            if (transform.position.y >= ItY)
            {
                Complete();
            }
        }
    }
    /// <summary>
    /// 护甲
    /// </summary>
    public void SuperArmor()
    {
        // Only when _recover is set: the scale grows by 0.05 per frame from 0.5 to 1 over about
        // ten frames, then shrinks by 0.04 per frame and snaps to 0 once it reaches 0.2 or less.
        // Other numbers stay at scale 0.5.
        if(!boomRecover)
            return;
        if (isb)
        {
            addS -= 0.04f;
            if (addS <= 0.2f )
            {
                addS = 0;
            }
        }
        else
        {
            addS += 0.05f;

            if (addS >= 1f)
            {
                isb = true;
            }
        }
        transform.localScale = new Vector3(addS, addS, 1f);
    }
    //没有平滑度的移动就OK
    void Complete()
    {
        // The zero scale is what isInactive checks; the parked position and disabled Update leave
        // the number idle until SetActivePosition runs again.
        transform.localScale = new Vector3(0f, 0f, 0f);
        IsItween = false;
        addS = 0.5f;
        isb = false;
        gameObject.transform.position = new Vector2(0, 50);
        enabled = false;
    }

    public bool isInactive
    {
        get { return this.transform.localScale == Vector3.zero; }
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so on the first enable parent is still null.
        gameObject.transform.SetParent(parent);
    }
    /// <summary>
    /// 初始化预加载,勿动
    /// </summary>
    public void PreLoading()
    {
        // Runs Start by hand and then Complete, so the number is parented, cached and hidden
        // before first use.
        Start();
        Complete();
    }
}
