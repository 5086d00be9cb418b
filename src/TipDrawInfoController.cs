/*
 * Previews a ride or dress item: its icon, name, description, stats and the player's hero model
 * using it. UpdateUI wraps Data["data"] in a CommonCellData, fills the texts from the Base_ride or
 * Base_dress inside it, and then hands the role to the hero model. LoadModelComplete applies the
 * ride or dress once the model has loaded. OnDestroy clears the icon cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipDrawInfoController : UIViewController<Dictionary<string,object>>
{
	[SerializeField]
	private HeroModel modelHero;

	[SerializeField]
	private Transform trans_icon;

	[SerializeField]
	private Text txt_title;

	[SerializeField]
	private Text txt_info;

	[SerializeField]
	private HeroSkillIcon heroSkillIcon;

	[SerializeField]
	private Text txt_skillInfo;

	[SerializeField]
	private TipProperty tipProperty;

	private CommonCell cell;

	[SerializeField]
	private GameObject objSkillPanel;

	[SerializeField]
	private RectOverlay rectOverly;

	private CommonCellData commonCellData;

	private void Start()
	{
	}

	public override void UpdateUI()
	{
        base.UpdateUI();
        commonCellData = new CommonCellData(Data["data"], 0);
		commonCellData.hideNum = true;
		TipPropertyVo tipPropertyVo = new TipPropertyVo();
		// The icon cell is created once and reused on later updates by swapping its data.
		if (cell == null)
		{
			cell = CommonCell.Create(trans_icon, commonCellData);
		}
		else
		{
			cell.Data = commonCellData;
		}
		// Empty handlers make the icon inert to presses, releases, exits and clicks in this
		// preview.
		cell.onPointerDown = delegate(CommonCell c)
		{
		};
		cell.onPointerUp = delegate(CommonCell c)
		{
		};
		cell.onPointerExit = delegate(CommonCell c)
		{
		};
		cell.onPointerClick = delegate(CommonCell c)
		{
		};
		if (commonCellData.originData is Base_ride)
		{
			modelHero.loadType = HeroLoadType.spine;
			rectOverly.enabled = true;
			objSkillPanel.SetActive(true);
			Base_ride base_ride = commonCellData.originData as Base_ride;
			txt_title.text = base_ride.name;
			txt_info.text = base_ride.info;
			// A User_skill is built from the role id and the ride's skillId only to drive the
			// skill icon and its Info text.
			User_skill userSkill = new User_skill(1, DataPort.user.data.roleId, base_ride.skillId, 5);
			heroSkillIcon.UserSkill = userSkill;
			txt_skillInfo.text = userSkill.Info;
			Property property = new Property();
			property.InitValueFromJson(base_ride.property, string.Empty, false, false);
			tipPropertyVo.propData = property;
			// Rides show these six stats; the dress branch leaves propertyfield unset.
			tipPropertyVo.propertyfield = new PropertyField[]
			{
				PropertyField.Hp,
				PropertyField.Attack,
				PropertyField.PDef,
				PropertyField.MDef,
				PropertyField.CritDamageRate,
				PropertyField.CritReductionRate
			};
			tipProperty.Data = tipPropertyVo;
		}
		else if (commonCellData.originData is Base_dress)
		{
			modelHero.loadType = HeroLoadType.normal;
			objSkillPanel.SetActive(false);
			Base_dress base_dress = commonCellData.originData as Base_dress;
			txt_title.text = base_dress.name;
			txt_info.text = base_dress.info;
			Property property = new Property();
			property.InitValueFromJson(base_dress.property, string.Empty, false, false);
			tipPropertyVo.propData = property;
			tipProperty.Data = tipPropertyVo;
		}
		// LoadModelComplete reads commonCellData, so the model is always dressed with the item set
		// in this update.
		modelHero.onLoadModelComplete = LoadModelComplete;
		modelHero.Data = DataPort.user.Role;
	}

	private void LoadModelComplete(HeroModel hm)
	{
		if (commonCellData.originData is Base_ride)
		{
			Base_ride base_ride = commonCellData.originData as Base_ride;
			// The ride is attached to the loaded model, and once that finishes the model's objects
			// are moved to layer 12.
			modelHero.SetRideByBaseRide(base_ride, delegate
			{
				Func.SetGameObjectLayer(modelHero.gameObject, 12);
			});
		}
		else if (commonCellData.originData is Base_dress)
		{
			Base_dress dress = commonCellData.originData as Base_dress;
			modelHero.SetDress(dress);
		}
	}

	public void OnClickClose()
	{
		MainController.CloseUI("TipDrawInfo", false);
	}

	private void OnDestroy()
	{
		if (cell != null)
		{
			cell.Clear();
		}
		if (commonCellData != null)
		{
			commonCellData = null;
		}
	}
}
