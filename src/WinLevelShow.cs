/*
 * Animates an experience bar after a win. SetData stores the values, parents this object under the
 * FightUI-tagged object and, after 1.5 seconds, tweens the fill from the current exp toward
 * nextExp over 1.5 seconds. A full bar spawns the tr effect at the role and pops the level text,
 * which shows the new level 0.4 seconds later. When SetData saw a level gain, the bar then
 * restarts from zero and tweens the new level's exp.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class WinLevelShow : MonoBehaviour {
    /// <summary>
    /// 角色
    /// </summary>
    private RoleBase br;
    /// <summary>
    /// 当前值
    /// </summary>
    private float currentExp;
    /// <summary>
    /// 下一级值
    /// </summary>
    private float nextExp;
    /// <summary>
    /// 总值
    /// </summary>
    private float totExp;
    /// <summary>
    /// 下一级总值
    /// </summary>
    private float nexttotExp;
    [SerializeField]
    private GameObject tr;
    [SerializeField]
    private Image lp;
    [SerializeField]
    private Text text;
    /// <summary>
    /// 是否显示
    /// </summary>
    private bool IsShow;
    /// <summary>
    /// 初始 生成高度
    /// </summary>
    private float maxhight;
    /// <summary>
    /// 等级
    /// </summary>
    private int lv;
    private Camera uiCamera;
    /// <summary>
    /// 是否设置下一级
    /// </summary>
    private bool IsNext;
    /// <summary>
    /// 下一级值
    /// </summary>
    private float NextCurrentExp;
    public void SetData(RoleBase _rb, float _cexp, float _nextexp, float _totexp = 0, float _nexttotExp = 0, int cLv = 0, int nLv = 0)
    {
        br = _rb;
        // On a level gain, the first tween fills to the full total and _nextexp is kept for the
        // second pass. Example: cLv 3, nLv 4, _cexp 50, _totexp 100, _nextexp 20, _nexttotExp 200.
        // The bar goes from 0.5 to 1, shows 4, then goes from 0 to 0.1.
        if (cLv < nLv)
        {
            totExp = nextExp = _totexp;
            NextCurrentExp = _nextexp;
            IsNext = true;
        }
        else
        {
            nextExp = _nextexp;
            totExp = _totexp;
        }
        currentExp = _cexp;
        nexttotExp = _nexttotExp;
        lp.fillAmount = _cexp / totExp;
        // Started by name, so StopCoroutine with the same string can stop it.
        StartCoroutine("LevelProgress");
        transform.SetParent(GameObject.FindWithTag("FightUI").transform);
        transform.localScale = new Vector2(1, 1);
        lv = nLv;
        text.text = cLv + "";
    }
    private IEnumerator LevelProgress()
    {
        yield return new WaitForSeconds(1.5f);
        ActExp();
    }
    private void ActExp()
    {
        float ht = currentExp;
        DOTween.To(() => { return ht; }, (x) =>
        {
            ht = x;
        }, nextExp, 1.5f)//1.5秒时间
        .SetEase(Ease.InSine)
          .OnUpdate(() =>
          {

              lp.fillAmount = ht / totExp;
          })
        .OnComplete(ValueToComplete);
    }
    private void it_update(float alpha)
    {
        lp.fillAmount = alpha / totExp;
    }
    /// <summary>
    /// 完成值 处理
    /// </summary>
    private void ValueToComplete()
    {
        // Without a full bar the animation stops here, and the level text keeps cLv.
        if (lp.fillAmount >= 1)
        {
            //反正时间长  直接实例化生成变大消失线程吧
            Instantiate(tr, new Vector3(br.transform.position.x, 0.85f, transform.position.z + 2), Quaternion.identity);
            ActLevel();
        }

    }
    private void NextLv()
    {
        if (IsNext)
        {
            currentExp = 0;
            nextExp = NextCurrentExp;
            totExp = nexttotExp;
            ActExp();
            IsNext = false;

        }
    }
    /// <summary>
    /// 等级增加UI效果
    /// </summary>
    private void ActLevel()
    {
        // The level text jumps one world unit up at 1.5 scale, then eases back to its old position
        // and scale over 1.5 seconds.
        maxhight = text.transform.position.y + 1;
        Vector3 ves = text.transform.position;//保存老的值
        text.transform.SetPositionY(maxhight);
        text.transform.DOMove(ves, 1.5f).SetEase(Ease.InSine);
        StartCoroutine("Valueupdate");
        Vector3 temves = text.transform.localScale;
        text.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        text.transform.DOScale(temves, 1.5f).SetEase(Ease.InSine);
    }
    private IEnumerator Valueupdate()
    {
        yield return new WaitForSeconds(.3f);
        text.text = lv + "";
        yield return new WaitForSeconds(.1f);
        // Runs the second pass only once, since NextLv clears IsNext after starting it.
        NextLv();
    }
}
