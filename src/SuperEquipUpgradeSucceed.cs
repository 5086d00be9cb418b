/*
 * Fills the popup shown after an artifact upgrade. UpdateUI plays a sound, then adds up the role
 * and hero properties from every upgrade and star-upgrade row of this aid below the current lv as
 * the base totals. It reads the upgrade row at the current lv as the gain, passes each pair to its
 * property view, and shows the icons for the old and new levels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DarkTonic.MasterAudio;

/// <summary>
/// 神器强化成功 弹窗
/// </summary>
public class SuperEquipUpgradeSucceed : UIViewController<User_artifact>
{
	[SerializeField] private HeroPropertyInfoController propRole;
	[SerializeField] private HeroPropertyInfoController propHero;
	[SerializeField] private Image[] img_data;

	void Start()
	{ }

	void Update()
	{ }

	public override void UpdateUI()
	{
		MasterAudio.PlaySound("GetTitle");
		base.UpdateUI();
		// The lambdas below read this copy of Data.
		User_artifact d = Data.Copy();
		// Takes rows with lv below the current one, so at lv 4 the rows for lv 1 to 3 are summed.
		List<Base_artifact_upgrade> listUp = DataPort.artifact.ListBaseArtifactUpgrade.FindAll((Base_artifact_upgrade data) =>
		{ return data.aid == d.aid && data.lv < d.lv; });
		List<Base_artifact_star_upgrade> listStarUp = DataPort.artifact.ListBaseArtifactStarUpgrade.FindAll((Base_artifact_star_upgrade data) =>
		{ return data.aid == d.aid && data.lv < d.lv; });
		Base_artifact_upgrade baseU = DataPort.artifact.ListBaseArtifactUpgrade.Find((Base_artifact_upgrade data) =>
		{ return data.aid == d.aid && data.lv == d.lv; });
		// Index 0 collects role properties and index 1 hero properties; both start empty.
		Property[] propertys = new Property[2] { new Property(), new Property() };
		for (int i = 0; i < listUp.Count; i++)
		{
			// j selects role, then hero, so each row adds its non-empty JSON to the matching slot.
			for (int j = 0; j <= 1; j++)
			{
				if (j == 0 && !string.IsNullOrEmpty(listUp[i].property_role))
				{
					Property p = new Property();
					p.InitValueFromJson(listUp[i].property_role, string.Empty);
					propertys[0] += p;
				}
				else if (j == 1 && !string.IsNullOrEmpty(listUp[i].property_hero))
				{
					Property p1 = new Property();
					p1.InitValueFromJson(listUp[i].property_hero, string.Empty);
					propertys[1] += p1;
				}
			}
		}
		for (int i = 0; i < listStarUp.Count; i++)
		{
			for (int j = 0; j <= 1; j++)
			{
				if (j == 0 && !string.IsNullOrEmpty(listStarUp[i].property_role))
				{
					Property p = new Property();
					p.InitValueFromJson(listStarUp[i].property_role, string.Empty);
					propertys[0] += p;
				}
				else if (j == 1 && !string.IsNullOrEmpty(listStarUp[i].property_hero))
				{
					Property p1 = new Property();
					p1.InitValueFromJson(listStarUp[i].property_hero, string.Empty);
					propertys[1] += p1;
				}
			}
		}
		// The gain at the current lv; an empty field leaves that slot as a fresh Property.
		Property[] propertyUps = new Property[2] { new Property(), new Property() };
		for (int j = 0; j <= 1; j++)
		{
			if (j == 0 && !string.IsNullOrEmpty(baseU.property_role))
			{
				propertyUps[0].InitValueFromJson(baseU.property_role, string.Empty);
			}
			else if (j == 1 && !string.IsNullOrEmpty(baseU.property_hero))
			{
				propertyUps[1].InitValueFromJson(baseU.property_hero, string.Empty);
			}
		}
		propRole.UpdateUIBy2Prop(propertys[0], propertyUps[0], "{p1}", "+{p2}");
		propHero.UpdateUIBy2Prop(propertys[1], propertyUps[1], "{p1}", "+{p2}");
		// Icons before and after: aid 3 at lv 5 loads "3_4" and "3_5".
		img_data[0].sprite = LoadManager.GetBundleAsset<Sprite>("icon/artifact", Data.aid + "_" + (Data.lv - 1));
		img_data[0].SetNativeSize();
		img_data[1].sprite = LoadManager.GetBundleAsset<Sprite>("icon/artifact", Data.aid + "_" + Data.lv);
		img_data[1].SetNativeSize();
	}
}
