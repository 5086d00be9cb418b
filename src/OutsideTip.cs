/*
 * Shows and hides an indicator image by scale: the active scale mirrors x when left is false, and
 * zero scale hides it. Appear snaps it back to its original position at full alpha and cancels any
 * pending hide or fade. DisAppear waits one second, then slides it dis units toward its side over
 * a quarter second while fading, then hides it. isAppear makes repeated calls in the same state do
 * nothing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class OutsideTip : MonoBehaviour
{
    [SerializeField]
    private bool left;              //flash的移走方向， 左true
    [SerializeField]
    private float dis = 50;
    private Vector2 shakePos;

    private Transform m_transform;

    private Vector3 activeLeft = Vector3.one;
    private Vector3 activeRight = new Vector3(-1, 1, 1);
    private Vector3 activeUn = Vector3.zero;

    private bool isAppear = false;

    private Vector2 initPos;
    private Image img;
    void Awake()
    {
        m_transform = this.transform;
        // The starting anchored position is taken once, and every Appear returns to it.
        initPos = m_transform.rectTransform().anchoredPosition;
        img = GetComponentInChildren<Image>();
        SetAct(false);
    }
    private void SetAct(bool act)
    {
        if (act)
        {
            if (left)
            {
                m_transform.localScale = activeLeft;
            }
            else
            {
                m_transform.localScale = activeRight;
            }
        }
        else
        {
            m_transform.localScale = activeUn;
        }
    }

    public void Appear()
    {
        if(isAppear)
        {
            return;
        }
        isAppear = true;
        _Appear();
    }
    private void _Appear()
    {
        CancelInvoke("_DisAppear");
        // Kills tweens targeted at this object, so a running fade cannot overwrite the restored
        // position and alpha.
        DOTween.Kill(gameObject,false);
        SetAct(true);
        m_transform.rectTransform().anchoredPosition = initPos;
        var c = img.color;
        c.a = 1;
        img.color = c;
    }
    public void DisAppear()
    {
        if(!isAppear)
        {
            return;
        }
        isAppear = false;
        CancelInvoke("_DisAppear");
        // An Appear within this second cancels the hide.
        Invoke("_DisAppear", 1f);
    }
    private void _DisAppear()
    {
        // Tweens a 0..1 factor; with dis 50 and left true, x moves from initPos.x to initPos.x -
        // 50 while alpha goes from 1 to 0.
        float to = 0;
            DOTween.To(()=> {return to; },x=>to=x, 1f, .25f)
            .OnUpdate(()=> 
            {

                Vector2 pos = m_transform.rectTransform().anchoredPosition;
                pos.x = Mathf.Lerp(initPos.x, left ? initPos.x - dis : initPos.x + dis, to);
                m_transform.rectTransform().anchoredPosition = pos;

                var c = img.color;
                c.a = Mathf.Lerp(1, 0, to);
                img.color = c;
            })
            .OnComplete(()=> 
            {
                // Hides by zero scale and drops the finished tween's target so none stay bound to
                // the object.
                SetAct(false);
                DOTween.Kill(gameObject, false);
            })
            .SetTarget(gameObject);
    }
}
