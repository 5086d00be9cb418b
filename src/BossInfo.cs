using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boss bar on the fight UI: the boss's name, its hp and its hit recovery.
/// </summary>
public class BossInfo : BaseISingleton<BossInfo>
{
    [SerializeField] Text txtName;
    [SerializeField] Slider sliderHp;
    [SerializeField] GameObject hitRecover;
    BossInfoVo data;

    /// <summary>
    /// Shows the boss: the bar (fight/ui Bossinfo) is made on the parent the first time.
    /// </summary>
    public static void Init(BossInfoVo vo, Transform parent)
    {
        if (!IsValid())
        {
            Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "Bossinfo"), parent);
        }
        I.data = vo;
        I.txtName.text = vo.name;
        I.ViewHp(vo.hp);
    }

    /// <summary>
    /// Shows the boss's hp as a share of its hpMax.
    /// </summary>
    public void ViewHp(float hp)
    {
        data.hp = hp;
        sliderHp.value = hp / data.hpMax;
    }

    public void ViewHitRecover(bool view)
    {
        hitRecover.SetActive(view);
    }
}
