using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tip of a skill, shown at its place: its name and level, and what it does.
/// </summary>
public class TipSkillInfo : MonoBehaviour
{
    [SerializeField]
    private Text txtName = null;
    [SerializeField]
    private Text txtInfo = null;

    public void Show(TipSkillInfoVo vo)
    {
        gameObject.SetActive(true);
        transform.position = vo.position;
        txtName.text = vo.uSkill.BaseSkill.name + " L" + vo.uSkill.lv;
        txtInfo.text = vo.uSkill.Info;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
