/*
 * Shows and counts the combo streak. Each hit calls SetCombo, and the display hides and the count
 * resets after MaxComboTime seconds without one. Time.time follows timeScale, so a near-zero
 * timeScale during a pause stops the window from running out.
 */
using UnityEngine;

public class InGameComboManager : BaseISingleton<InGameComboManager>
{
    public float lastTime;
    public float MaxComboTime = 5;
    public Animator animator;
    public TextMesh text;
    public int comboTimes;
    
    protected override void Awake()
    {
        if (!CheckInstance())
            return;
    }
    void Start()
    {
        animator.gameObject.SetActive(false);
        lastTime = Time.time;
        comboTimes = 0;
        text.text = "0";
    }
    void Update()
    {
        if (Time.time - lastTime > MaxComboTime)
        {
            animator.gameObject.SetActive(false);
            comboTimes = 0;
        }
    }

    public int SetCombo()
    {
        // In these cases, no combo is counted or shown, and 0 is returned.
        if (LanguageConfig.ID == LanguageType.Korean)
        {
            return 0;
        }
        if (GameInfo.fightSType.isWildBoarCopy)
        {
			return 0;
        }
        if (comboTimes == 0)
        {
            animator.CrossFadeInFixedTime("Base Layer.begin", 0.01f);
        }
        else
        {
            // A later hit plays the combo animation unless the begin animation is still playing,
            // meaning its normalizedTime is below 1.
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            if (!info.IsName("Base Layer.begin") || info.normalizedTime >= 1)
                animator.CrossFadeInFixedTime("Base Layer.combo", 0.01f);
        }
        comboTimes++;
        lastTime = Time.time;
        text.text = comboTimes.ToString();
        animator.gameObject.SetActive(true);
        // FightMission receives the new count after each hit.
        FightMission.OnComb(comboTimes);
        return comboTimes;
    }
}
