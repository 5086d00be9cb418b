/*
 * Offers either extra hero skill purchases or a VIP upgrade, depending on the user's VIP level and
 * purchase count. UpdateUI sets the panels, the buttons and the text, and caches the next purchase
 * cost. OnClickBuySkillNum later checks that cost against the user's spar. Both click handlers
 * close the dialog before running the matching TipBuySkillDialogVo callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipBuySkillDialog : UIViewController<TipBuySkillDialogVo>
{
	[SerializeField]
	private GameObject objHave = null;

	[SerializeField]
	private GameObject objNon = null;

	[SerializeField]
	private GameObject buttonVip = null;

	[SerializeField]
	private GameObject buttonBuy = null;

	[SerializeField]
	private Text content = null;

	[SerializeField]
	private Text title = null;

	private int cost;

	private void Start()
	{
	}

	public override void UpdateUI()
	{
        base.UpdateUI();
        int vip = DataPort.user.GetUser().vip;
		// Below VIP level 2, buying is never offered: only the VIP button shows, and cost is left
		// unset.
		if (vip < 2)
		{
			objHave.SetActive(true);
			objNon.SetActive(false);
			buttonBuy.SetActive(false);
			buttonVip.SetActive(true);
			content.text = Language.Get(12113, null, '#');
		}
		else
		{
			Base_vip base_vip = DataPort.vip.SelectFirstBase(DataPort.user.GetUser().vip);
			int skillTimes = base_vip.skillTimes;
			int buySkillTime = DataPort.user.GetUser().buySkillTime;
			// This is the number of purchases left at this VIP level. For example, skillTimes 5
			// and buySkillTime 3 give 2, which enables the buy button.
			int num = skillTimes - buySkillTime;
			if (num > 0)
			{
				objHave.SetActive(true);
				objNon.SetActive(false);
				buttonBuy.SetActive(true);
				buttonVip.SetActive(false);
			}
			else
			{
				objHave.SetActive(false);
				objNon.SetActive(true);
				buttonBuy.SetActive(false);
				buttonVip.SetActive(true);
			}
			// Cost rows are keyed by purchase count, so after 3 purchases the row with num=4
			// prices the next one.
			Base_cost_get base_cost_get = Singleton.Instance.DBH.SelectFirstDB<Base_cost_get>("base_cost_get", "type=3 AND num=" + (buySkillTime + 1), string.Empty);
			cost = base_cost_get.cost;
			content.text = Language.Get(12114, new string[]
			{
				cost.ToString(),
				DataPort.BaseInit.maxHeroSkill.ToString(),
				num.ToString(),
				skillTimes.ToString()
			}, '#');
		}
	}

	public void OnClickVip()
	{
		MainController.CloseUI("TipBuySkillDialog", false);
		if (Data.OnClickVIP != null)
		{
			Data.OnClickVIP();
		}
	}

	public void OnClickBuySkillNum()
	{
		MainController.CloseUI("TipBuySkillDialog", false);
		if (cost > DataPort.user.GetUser().spar)
		{
			DataPort.tip.ViewSys(Language.Get(23027, null, '#'), false);
		}
		else if (Data.OnClickBuySkill != null)
		{
			Data.OnClickBuySkill();
		}
	}

	private void OnDestroy()
	{
		if (Data != null)
		{
			Data.OnClickVIP = null;
			Data.OnClickBuySkill = null;
		}
	}
}
