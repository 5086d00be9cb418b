/*
 * Runs the panel that feeds soul into one artifact and keeps the user's soul stock regenerating.
 * SetData loads the soul rows for the artifact's level slv and slv+1, then draws the level text,
 * the role and pet stats with their next-level gains, and the progress bar. A press on pointDownUp
 * moves soul one step at a time through RequestAddSoul, which changes userArtifact and the user's
 * soul locally. Each step animates through AddSoulRoutine and chains to the next step while the
 * same press is held. Release sends all counted steps in one Artifact.update_soul call, and once
 * Artifact.init replies, RevertSoul runs every second to add regenerated soul.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;

public class SuperEquipSoul : MonoBehaviour
{

	[SerializeField] private UISliderController uiSliderController;
	[SerializeField] private SuperEquipGetSoul superEquipGetSoul;
	[SerializeField] private Text txtProperty1;
	[SerializeField] private Text txtProperty2;
	[SerializeField] private Text txtInfoLv;
	[SerializeField] private Text txtNeedSoul;
	[SerializeField] private Text txtSoul;
	[SerializeField] private PointDownUp pointDownUp;
	[SerializeField] private GameObject addEff;

	/// <summary>
	/// Each step changes this object's soul and slv locally before SendApi tells the server.
	/// </summary>
	private User_artifact userArtifact;
	private Base_vip baseVip;
	private Base_artifact_soul curBaseSoul;
	/// <summary>
	/// This is the row for slv+1; when it is null, RequestAddSoul refuses steps and the need text
	/// is left empty.
	/// </summary>
	private Base_artifact_soul nextBaseSoul;
	private Base_artifact_soul nextBaseSoulSp;
	/// <summary>
	/// Holds the per-level gain, read from the next row's role JSON, or from its pet JSON when role
	/// is empty; AddSoulProperty multiplies it by sp.
	/// </summary>
	private Property nextAddProperty = new Property();

	/// <summary>
	/// True from delayAdd until release; RequestRoutine ends the chain once it is false.
	/// </summary>
	private bool adding = false;
	/// <summary>
	/// Set when the 0.3s hold fires; if it is still false at release, the press counts as a single
	/// step.
	/// </summary>
	private bool isDelayAdd = false;
	/// <summary>
	/// RequestAddSoul does nothing while this is true, so a press clears it and a release sets it
	/// again.
	/// </summary>
	private bool isPointUp = true;
	/// <summary>
	/// Counts presses; coroutines store it and chain on only while no newer press has begun.
	/// </summary>
	private int pressNum = 0;

	/// <summary>
	/// Steps taken since the last SendApi; it is sent as number and reset there.
	/// </summary>
	private int clickNum = 0;
	/// <summary>
	/// Set by a level-up in RequestAddSoul and cleared in the reply to a later update_soul call.
	/// </summary>
	private bool isUp = false;
	/// <summary>
	/// Soul moved by the latest step; AddSoulRoutine starts its count-up from the value before that
	/// step.
	/// </summary>
	private int curNeedSoul = 0;
	/// <summary>
	/// Result of the last press check; a refused press makes the matching release do nothing.
	/// </summary>
	private bool isCanSoul = true;

	void Awake()
	{
		pointDownUp.onPointerDown = OnPointerDown;
		pointDownUp.onPointerUp = OnPointerUp;

		// RevertSoul, SendApi and UpdateUserSoul read soulMax and soulSP from this row.
		baseVip = DataPort.vip.SelectFirstBase(DataPort.user.data.vip);

		// The repeat starts only after init replies, with an immediate first tick; below the cap,
		// soulTime first moves one period forward.
		SocketController.api("Artifact.init", null, delegate (JsonData data)
		{
			if (DataPort.user.data.soul < baseVip.soulMax)
			{
				DataPort.user.data.soulTime += DataPort.BaseInit.gainSoulSpeed;
			}

			InvokeRepeating("RevertSoul", 0, 1);
		}, true);
	}

	void RevertSoul()
	{
		// A tick is granted once the stored regen time has come. If the time is zero, regeneration
		// stalls until soulTime is moved again elsewhere.
		if (baseVip != null && DataPort.user.data.soul < baseVip.soulMax && DataPort.user.data.soulTime != 0
			&& DataPort.user.data.soulTime <= Singleton.Instance.curServerTime)
		{
			// The next regen time is advanced before soul is added, so each regen time grants
			// soulSP once. The sum can pass soulMax, because only the check before it is capped.
			DataPort.user.data.soulTime += DataPort.BaseInit.gainSoulSpeed;
			DataPort.user.data.soul += baseVip.soulSP;
			UpdateUserSoul();
		}
	}

	public void SetData(User_artifact _user_artifact, bool isShow)
	{
		// A null artifact hides the panel and leaves the earlier state as it was.
		if (_user_artifact == null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(isShow);
		// A hidden panel returns before any field is replaced.
		if (!isShow) return;

		userArtifact = _user_artifact;

		Debug.Log(userArtifact.slv);

		baseVip = DataPort.vip.SelectFirstBase(DataPort.user.data.vip);
		curBaseSoul = DataPort.artifact.SelectFirstBaseSoul(userArtifact.aid, userArtifact.slv);
		nextBaseSoul = DataPort.artifact.SelectFirstBaseSoul(userArtifact.aid, userArtifact.slv + 1);  //下一等级   
		// This row is looked up by the current sp value, not by level, so the text can show the
		// level where the next sp comes.
		nextBaseSoulSp = DataPort.artifact.SelectFirstBaseSoulSp(userArtifact.aid, curBaseSoul.sp); //下一个附加等级属性

		string infoLv = string.Empty;
		// There are three texts: next level and next sp row known, next level only, or no next
		// level.
		if (nextBaseSoul != null)
		{
			if (nextBaseSoulSp != null)
			{
				infoLv = Language.Get(10012, new string[] { userArtifact.slv.ToString(), curBaseSoul.sp.ToString(),
					nextBaseSoulSp.lv.ToString() }) + "<color=yellow>X" + nextBaseSoulSp.sp + " </color>)";
			}
			else
			{
				infoLv = Language.Get(10011, new string[] { userArtifact.slv.ToString(), curBaseSoul.sp.ToString() });
			}
		}
		else
		{
			//满级
			infoLv = Language.Get(10010, new string[] { userArtifact.slv.ToString(), curBaseSoul.sp.ToString() });
		}
		txtInfoLv.text = infoLv;

		// Index 0 holds the role stats and index 1 the pet stats at the current slv.
		Property[] properties = DataPort.artifact.GetArtifactPropertySoul(userArtifact.aid, userArtifact.slv);
		Property propertyRole = properties[0];
		Property propertyPet = properties[1];

		// With no next level, nextAddProperty keeps its old value, but AddSoulProperty returns
		// empty for a null row, so that value is never shown.
		if (nextBaseSoul != null)
		{
			nextAddProperty = new Property();
			if (nextBaseSoul.property_role != null && !nextBaseSoul.property_role.Equals(string.Empty))
			{
				nextAddProperty.InitValueFromJson(nextBaseSoul.property_role, string.Empty, false, false);
			}
			else
			{
				nextAddProperty.InitValueFromJson(nextBaseSoul.property_pet, string.Empty, false, false);
			}
		}

		//========================Property
		txtProperty1.text = Language.Get(10014) + Property.GetFieldName(PropertyField.Hp) + ":" + propertyRole.hp + AddSoulProperty(PropertyField.Hp, 1, nextBaseSoul) + "\n"
			+ Language.Get(10014) + Property.GetFieldName(PropertyField.Attack) + ":" + propertyRole.attack + AddSoulProperty(PropertyField.Attack, 1, nextBaseSoul) + "\n"
			+ Language.Get(10014) + Property.GetFieldName(PropertyField.PDef) + ":" + propertyRole.pDef + AddSoulProperty(PropertyField.PDef, 1, nextBaseSoul) + "\n"
			+ Language.Get(10014) + Property.GetFieldName(PropertyField.MDef) + ":" + propertyRole.mDef + AddSoulProperty(PropertyField.MDef, 1, nextBaseSoul);

		// Pet lines pass type 0; the role lines above pass type 1.
		txtProperty2.text = Language.Get(10015) + Property.GetFieldName(PropertyField.Hp) + ":" + propertyPet.hp + AddSoulProperty(PropertyField.Hp, 0, nextBaseSoul) + "\n"
			+ Language.Get(10015) + Property.GetFieldName(PropertyField.Attack) + ":" + propertyPet.attack + AddSoulProperty(PropertyField.Attack, 0, nextBaseSoul) + "\n"
			+ Language.Get(10015) + Property.GetFieldName(PropertyField.PDef) + ":" + propertyPet.pDef + AddSoulProperty(PropertyField.PDef, 0, nextBaseSoul) + "\n"
			+ Language.Get(10015) + Property.GetFieldName(PropertyField.MDef) + ":" + propertyPet.mDef + AddSoulProperty(PropertyField.MDef, 0, nextBaseSoul);

		// Shows the artifact's soul over the current row's need, for example "40/100".
		txtNeedSoul.text = nextBaseSoul == null ? string.Empty : (userArtifact.soul + "/" + curBaseSoul.soul);

		float fillAmount = (float)userArtifact.soul / (float)curBaseSoul.soul;
		// Capped at 1, so 150 of 100 gives 1.5 and is drawn as 1.
		fillAmount = fillAmount > 1 ? 1 : fillAmount;
		uiSliderController.fillAmount = fillAmount;

		UpdateUserSoul();
	}

	public void UpdateUserSoul()
	{
		txtSoul.text = Language.Get(10013) + DataPort.user.data.soul + "/" + baseVip.soulMax;
		addEff.gameObject.SetActive(DataPort.artifact.IsCheckSoulSave());
	}

	/// <summary>
	/// 根据类型type0宠物,1英雄  Hp=>特殊属性
	/// </summary>
	private string AddSoulProperty(PropertyField _propertyT, int _type, Base_artifact_soul base_artifact_soul = null)
	{
		string result = string.Empty;

		// A null row, as at the top level, gives no gain text.
		if (base_artifact_soul == null) return string.Empty;
		// Type 1 needs role JSON on the row and type 0 needs pet JSON; without it, that side shows
		// no gain.
		if (_type == 1)
		{
			//Hero
			if (base_artifact_soul.property_role == null || base_artifact_soul.property_role.Equals(string.Empty))
			{
				return string.Empty;
			}
		}
		if (_type == 0)
		{
			//Pet
			if (base_artifact_soul.property_pet == null || base_artifact_soul.property_pet.Equals(string.Empty))
			{
				return string.Empty;
			}
		}

		switch (_propertyT)
		{
			case PropertyField.Hp:
				// A field with no positive gain gets no suffix.
				if (nextAddProperty.hp <= 0)
				{
					return string.Empty;
				}
				// The gain is multiplied by the row's sp, so hp 10 with sp 2 shows "+20".
				result = (nextAddProperty.hp * base_artifact_soul.sp) + "";
				break;
			case PropertyField.Attack:
				if (nextAddProperty.attack <= 0)
				{
					return string.Empty;
				}
				result = (nextAddProperty.attack * base_artifact_soul.sp) + "";
				break;
			case PropertyField.PDef:
				if (nextAddProperty.pDef <= 0)
				{
					return string.Empty;
				}
				result = (nextAddProperty.pDef * base_artifact_soul.sp) + "";
				break;
			case PropertyField.MDef:
				if (nextAddProperty.mDef <= 0)
				{
					return string.Empty;
				}
				result = (nextAddProperty.mDef * base_artifact_soul.sp) + "";
				break;
		}

		result = "<color=green>+" + result + "</color>";
		return result;
	}

	//	获取魂珠
	public void OnClickAdd()
	{
		superEquipGetSoul.SetData();
	}

	private void OnPointerDown()
	{
		// A press is allowed only when GetActivityNum for this aid is at least 8; otherwise a tip
		// shows and nothing starts.
		isCanSoul = DataPort.artifact.GetActivityNum(userArtifact.aid) >= 8;
		if (!isCanSoul)
		{
			DataPort.tip.ViewSys(Language.Get(10016), false);
			return;
		}
		// The hold repeat begins after 0.3s; a release before then cancels it.
		Invoke("delayAdd", 0.3f);
		isPointUp = false;
		// A new press number makes chains from earlier presses stop at their next check.
		pressNum++;
	}

	private void OnPointerUp()
	{
		if (!isCanSoul) return;
		// This runs before isPointUp is set, because RequestAddSoul returns while isPointUp is
		// true.
		if (!isDelayAdd)
		{
			//单次
			RequestAddSoul();
		}
		// Cancels a pending delayAdd and clears the press state so running chains stop.
		CancelInvoke("delayAdd");
		isPointUp = true;
		adding = false;
		isDelayAdd = false;
		SendApi();
	}

	private void SendApi()
	{
		//isUp判断是否升级
		if (clickNum <= 0) return;

		JsonData data = new JsonData();
		data["aid"] = userArtifact.aid;
		data["number"] = clickNum;
		// The steps sent are taken off the count as they go, so a press before the reply sends only
		// its own.
		clickNum = 0;

		int old_slv = userArtifact.slv;

		// The reply reads isUp when it arrives, so it sees any level-up made up to then.
		SocketController.api("Artifact.update_soul", data, delegate (JsonData res)
		{
			// After a level-up, the controller's flag is set and the formation fight is
			// recalculated.
			if (isUp)
			{
				if (!SuperEquipController.instance.isUpdatePetFight)
				{
					SuperEquipController.instance.isUpdatePetFight = true;
				}
				DataPort.pet.UpdateFormationFight();
				isUp = false;
			}

			if (DataPort.user.data.soul < baseVip.soulMax)
			{
				DataPort.user.data.soulTime += DataPort.BaseInit.gainSoulSpeed;
			}
		}, true);
	}

	void delayAdd()
	{
		// Marks the hold as a repeat, so release does not add another single step.
		adding = true;
		isDelayAdd = true;

		StartCoroutine(RequestRoutine());
	}

	IEnumerator RequestRoutine()
	{
		// A chain that outlives its press stops here once adding is false.
		if (!adding) yield break;
		int press = pressNum;
		yield return new WaitForSeconds(0.2f);
		// Only the press that fed the last step goes on from it; a new press feeds its own.
		if (press == pressNum) RequestAddSoul();
	}

	void RequestAddSoul()
	{
		// The checks run in order: no soul, no next level, then release; only the first two show
		// tips.
		if (0 >= DataPort.user.data.soul)
		{
			DataPort.tip.ViewSys(Language.Get(10017), false);
			return;
		}
		if (nextBaseSoul == null)
		{
			DataPort.tip.ViewSys(Language.Get(10018), false);
			return;
		}
		if (isPointUp) return;
		clickNum++;
		// Moves the smaller of cost and the remaining soul, so cost 10 with 7 soul moves 7.
		curNeedSoul = DataPort.user.data.soul > curBaseSoul.cost ? curBaseSoul.cost : DataPort.user.data.soul;
		DataPort.user.data.soul -= curNeedSoul;
		userArtifact.soul += curNeedSoul;
		// Extra soul carries over: 95 plus 10 against a need of 100 gives slv+1 with 5 left. The
		// old row's need is used because SetData has not run yet.
		if (userArtifact.soul >= curBaseSoul.soul)
		{
			userArtifact.slv++;
			userArtifact.soul -= curBaseSoul.soul;

			// Saved before SetData replaces curBaseSoul, so the old and new sp can be compared.
			float old_sp = curBaseSoul.sp;

			// Reloads the rows for the new slv and redraws, which also sets the bar to the
			// carried-over soul.
			SetData(userArtifact, true);

			// A higher sp after the level-up calls SuperEquipSoulUpSp with the new value;
			// otherwise SuperEquipSoulUp is called.
			if (old_sp < curBaseSoul.sp)
			{
				if (SuperEquipController.instance != null)
				{
					SuperEquipController.instance.SuperEquipSoulUpSp(curBaseSoul.sp + "");
				}
			}
			else
			{
				if (SuperEquipController.instance != null)
				{
					SuperEquipController.instance.SuperEquipSoulUp();
				}
			}

			isUp = true;
			// After a level-up the chain goes on through RequestRoutine, which waits 0.2s and
			// stops if the hold has ended, so a single click stops here.
			StartCoroutine(RequestRoutine());
		}
		else
		{
			// Without a level-up, the bar animates first and the chain goes on from the animation.
			StartCoroutine(AddSoulRoutine());
		}

	}

	IEnumerator AddSoulRoutine()
	{
		// The loop runs 10 frames, from 0 to 9, adding a tenth of the step each time.
		// Integer division can leave the value short, so the exact values are set after the loop.
		int playNum = 10;
		int curPlayNum = 0;
		int press = pressNum;
		int curSoul = userArtifact.soul - curNeedSoul;
		// For example, moving 25 gives 2 per frame, so the loop reaches start plus 20 before the
		// exact value is set below.
		int addSoul = curNeedSoul / playNum;
		float fillAmount = 0;
		while (playNum > curPlayNum)
		{
			yield return new WaitForSeconds(0.01f);
			curSoul += addSoul;
			txtNeedSoul.text = curSoul + "/" + curBaseSoul.soul;
			fillAmount = (float)curSoul / (float)curBaseSoul.soul;
			fillAmount = fillAmount > 1 ? 1 : fillAmount;
			uiSliderController.fillAmount = fillAmount;
			curPlayNum++;
		}

		txtNeedSoul.text = userArtifact.soul + "/" + curBaseSoul.soul;
		fillAmount = (float)userArtifact.soul / (float)curBaseSoul.soul;
		fillAmount = fillAmount > 1 ? 1 : fillAmount;
		uiSliderController.fillAmount = fillAmount;

		UpdateUserSoul();

		//递归调用请求
		if (press == pressNum) RequestAddSoul();
		yield return null;
	}

	void OnDestroy()
	{
		// Stops the RevertSoul repeat and any pending delayAdd.
		CancelInvoke();
	}
}
