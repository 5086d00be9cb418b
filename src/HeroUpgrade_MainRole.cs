/*
 * Hosts the main role's upgrade window with three pages: property, equipment and skill. Each page
 * is a prefab instantiated into LoadContainer on first use and reached later through its static
 * instance. A hidden property page is scaled to zero, while hidden equipment and skill pages are
 * deactivated. OnAfterEnter reads an optional page request from the pipeline, shows that page,
 * syncs the tab bar, refreshes red dots and notifies guidance. SwitchPage moves between pages by
 * index 0 to 2; the hide and destroy callbacks park or destroy all pages and the skill tip.
 */
using UnityEngine ;
using DarkTonic.MasterAudio;

public class HeroUpgrade_MainRole : MonoBehaviour
{
	public GameObject [] redMessage ;

	public static HeroUpgrade_MainRole instance ;

	[SerializeField]
	private TabController tabController ;
	/// <summary>
	/// Page now shown. Its int value is also the tab index and SwitchPage's page number: 0
	/// property, 1 equipment, 2 skill.
	/// </summary>
	private HeroUpgradeOpenType openType ;

	[SerializeField]
	private TipSkillInfo tipSkillInfo ;
	/// <summary>
	/// Created the first time OnShowSkillInfo runs, reused afterwards, and destroyed in OnDestroy.
	/// </summary>
	private TipSkillInfo tipSkillInfoInstance ;

	[SerializeField]
	private RectTransform LoadContainer ;

	[SerializeField]
	private GameObject container ;


	[SerializeField]
	private HeroPropertyController_MainRole prefHeroPropertyController ;
	[SerializeField]
	private HeroEquipController prefHeroEquip ;
	[SerializeField]
	private HeroSkillControllerMainRole prefHeroSkillController ;

	public void OnShowSkillInfo (User_skill obj , Vector3 v) 
	{
		TipSkillInfoVo vo = new TipSkillInfoVo () ;
		vo.uSkill = obj ;
		vo.position = v ;

		if (tipSkillInfoInstance == null)
		{
			this.tipSkillInfoInstance = Instantiate (this.tipSkillInfo) ;
			// Parents the tip through the static instance, which Awake set to this object.
			this.tipSkillInfoInstance.transform.SetParent (instance.transform , false) ;
		}
		this.tipSkillInfoInstance.Show (vo) ;
	}

	void Awake ()
	{
		instance = this ;
	}


	public void OnHideSkillInfo () 
	{
		if (this.tipSkillInfoInstance != null)
		{
			this.tipSkillInfoInstance.Hide () ;
		}
	}

	/// <summary>
	/// Parks every existing page and resets the tabs to property before the window enters.
	/// </summary>
	public void  onBeforeEnter () 
	{
		if (HeroPropertyController_MainRole.instance != null)
		{
			HeroPropertyController_MainRole.instance.transform.localScale = Vector3.zero ;
		}
		
		if (HeroEquipController.instance != null)
		{
			HeroEquipController.instance.gameObject.SetActive (false) ;
		}
		
		if (HeroSkillControllerMainRole.Instance != null)
		{
			HeroSkillControllerMainRole.Instance.gameObject.SetActive (false) ;
		}

		openType = HeroUpgradeOpenType.PROPERTY ;
		tabController.OnSwitchTab ((int)openType) ;
	}

	public void OnAfterEnter()
	{
		// When no page request is stored, openType keeps its last value, which onBeforeEnter and
		// OnAfterHide both reset to PROPERTY.
		var res = UIViewPipeline.Get("HeroUpgradeMainRole", true) ;

		if (res != null)
		{
			openType = (HeroUpgradeOpenType)(int)res ;
		}

		switch (openType)
		{
			case HeroUpgradeOpenType.PROPERTY :
			// Property page: create it on first use, otherwise scale it back to full size and give
			// it the role data again.
			if (HeroPropertyController_MainRole.instance == null)
			{
				var res1 = Instantiate (prefHeroPropertyController) ;
				res1.transform.SetParent (LoadContainer.transform , false) ;
				res1.Data = DataPort.user.Role ;
			}
			else
			{
				HeroPropertyController_MainRole.instance.transform.localScale = Vector3.one ;
				HeroPropertyController_MainRole.instance.Data = DataPort.user.Role ;
			}
			
			openType = HeroUpgradeOpenType.PROPERTY ;
			break ;
			
			case HeroUpgradeOpenType.EQUIP :
			// Equipment page: create it on first use, otherwise activate it and hand it the role
			// data.
			if (HeroEquipController.instance == null)
			{
				var res1 = Instantiate (prefHeroEquip) ;
				res1.transform.SetParent (LoadContainer.transform , false) ;
				res1.Data = DataPort.user.Role ;
			}
			else
			{
				HeroEquipController.instance.gameObject.SetActive (true) ;
				HeroEquipController.instance.Data = DataPort.user.Role ;
			}


			openType = HeroUpgradeOpenType.EQUIP ;
			// Guidance is advanced for the equipment and skill pages only, not for property.
			Teach.StepNext (-1, -1) ;
			break ;
			
			case HeroUpgradeOpenType.SKILL :
			// Skill page: same pattern as equipment, create once then reactivate and refresh its
			// role data.
			if (HeroSkillControllerMainRole.Instance == null)
			{
				var res1 = Instantiate (prefHeroSkillController) ;
				res1.transform.SetParent (LoadContainer.transform , false) ;
				res1.Data = DataPort.user.Role ;
			}
			else
			{
				HeroSkillControllerMainRole.Instance.gameObject.SetActive (true) ;
				HeroSkillControllerMainRole.Instance.Data = DataPort.user.Role ;
			}
			


			openType = HeroUpgradeOpenType.SKILL ;
			Teach.StepNext (-1, -1) ;
			break ;
		}

		
		// The tab bar is synced only after the page has been chosen, so it matches a requested
		// page.
		tabController.OnSwitchTab ((int)openType) ;

		UpdateRedMessage () ;
		ControllerNode.onOpenUI ("HeroUpgradeMainRole") ;

		// Hands this window to the weak-tip guidance under the "MainRole" key.
		WeakTip.onClickBtnNext (this.gameObject , "MainRole") ;
	}

	public void SetPanel (bool value)
	{
		this.container.SetActive (value) ;
	}

	/// <summary>
	/// Parks all pages and resets the tab bar to property after the window is hidden.
	/// </summary>
	public void OnAfterHide()
	{
		if (HeroPropertyController_MainRole.instance != null)
		{
			HeroPropertyController_MainRole.instance.transform.localScale = Vector3.zero ;
		}

		if (HeroEquipController.instance != null)
		{
			HeroEquipController.instance.gameObject.SetActive (false) ;
		}

		if (HeroSkillControllerMainRole.Instance != null)
		{
			HeroSkillControllerMainRole.Instance.gameObject.SetActive (false) ;
		}


		openType = HeroUpgradeOpenType.PROPERTY ;

		tabController.OnSwitchTab ((int)openType) ;
	}

	private void UpdateRedMessage () 
	{
		// Child paths are refreshed before their parents: the role/equip entries come before
		// "role/equip", the role/property entries before "role/property", and "role" is last.
		DataPort.redMessage.UpdateMessageByName ("role/equip/strengthen") ;
		DataPort.redMessage.UpdateMessageByName ("role/equip/stone") ;
		DataPort.redMessage.UpdateMessageByName ("role/property/title") ;
		DataPort.redMessage.UpdateMessageByName ("role/equip/refine") ;
		DataPort.redMessage.UpdateMessageByName ("role/equip") ;
		DataPort.redMessage.UpdateMessageByName ("role/upgradeSkill") ;
		DataPort.redMessage.UpdateMessageByName ("role/property/grow") ;
		DataPort.redMessage.UpdateMessageByName ("role/property") ;
		DataPort.redMessage.UpdateMessageByName ("role/maid") ;
		DataPort.redMessage.UpdateMessageByName ("role") ;
	}

	public void OnClickClose()
	{
		// Guidance steps are advanced before the window is closed through MainController.
		WeakTip.NextStep ("XXOOa", false);
		Teach.StepNext (-1, -1) ;
		MainController.CloseUI("HeroUpgradeMainRole", false);
	}

	/// <summary>
	/// The property page runs its own hide hook and the equipment page turns off its hero model
	/// before the pages are parked.
	/// </summary>
	public void OnBeforeHide()
	{
		ControllerNode.onCloseUI ("HeroUpgradeMainRole") ;
		if (HeroPropertyController_MainRole.instance != null)
		{
			HeroPropertyController_MainRole.instance.OnBeforeHidePropertyController () ;
		}

		if (HeroEquipController.instance != null)
		{
			HeroEquipController.instance.SetHeroModel (false) ;
		}


		if (HeroPropertyController_MainRole.instance != null)
			HeroPropertyController_MainRole.instance.transform.localScale = Vector3.zero;

		if (HeroSkillControllerMainRole.Instance != null)
		{
			HeroSkillControllerMainRole.Instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Destroys the tip and every page found through the static instances, then clears this
	/// window's own instance.
	/// </summary>
	void OnDestroy()
	{
		if (this.tipSkillInfoInstance != null)
		{
			Destroy (this.tipSkillInfoInstance.gameObject) ;
		}
		instance = null;


		if (HeroPropertyController_MainRole.instance != null)
		{
			Destroy (HeroPropertyController_MainRole.instance.gameObject) ;
		}

		if (HeroEquipController.instance != null)
		{
			Destroy (HeroEquipController.instance.gameObject) ;
		}

		if (HeroSkillControllerMainRole.Instance != null)
		{
			Destroy (HeroSkillControllerMainRole.Instance.gameObject) ;
		}
	}

	public void SwitchPage (int page)
	{
		// A request for the page already shown returns early, so guidance does not advance.
		if ((int)openType == page)
			return ;
		
		// Each case shows the target page, creating it if needed, and parks the other two the same
		// way the hide callbacks do.
		switch (page)
		{
			case 0 :
			if (HeroPropertyController_MainRole.instance == null)
			{
				var res = Instantiate (prefHeroPropertyController) ;
				res.transform.SetParent (LoadContainer.transform , false) ;
				res.Data = DataPort.user.Role ;
			}
			else
			{
				HeroPropertyController_MainRole.instance.transform.localScale = Vector3.one ;
				HeroPropertyController_MainRole.instance.Data = DataPort.user.Role ;
			}


			if (HeroEquipController.instance != null)
			{
				HeroEquipController.instance.gameObject.SetActive (false) ;
			}
			
			if (HeroSkillControllerMainRole.Instance != null)
			{
				HeroSkillControllerMainRole.Instance.gameObject.SetActive (false) ;
			}
			
			openType = HeroUpgradeOpenType.PROPERTY ;
			break ;

			case 1 :
			if (HeroEquipController.instance == null)
			{
				var res = Instantiate (prefHeroEquip) ;
				res.transform.SetParent (LoadContainer.transform , false) ;
				res.Data = DataPort.user.Role ;
			}
			else
			{
				HeroEquipController.instance.gameObject.SetActive (true) ;
				HeroEquipController.instance.Data = DataPort.user.Role ;
			}

			if (HeroPropertyController_MainRole.instance != null)
			{
				HeroPropertyController_MainRole.instance.transform.localScale = Vector3.zero ;
			}

			if (HeroSkillControllerMainRole.Instance != null)
			{
				HeroSkillControllerMainRole.Instance.gameObject.SetActive (false) ;
			}

			openType = HeroUpgradeOpenType.EQUIP ;
			break ;

			case 2 :
			if (HeroSkillControllerMainRole.Instance == null)
			{
				var res = Instantiate (prefHeroSkillController) ;
				res.transform.SetParent (LoadContainer.transform , false) ;
				res.Data = DataPort.user.Role ;
			}
			else
			{
				HeroSkillControllerMainRole.Instance.gameObject.SetActive (true) ;
				HeroSkillControllerMainRole.Instance.Data = DataPort.user.Role ;
			}


			if (HeroPropertyController_MainRole.instance != null)
			{
				HeroPropertyController_MainRole.instance.transform.localScale = Vector3.zero ;
			}

			if (HeroEquipController.instance != null)
			{
				HeroEquipController.instance.gameObject.SetActive (false) ;
			}

			openType = HeroUpgradeOpenType.SKILL ;
			break ;
		}

		// Runs after every real page change.
		Teach.StepNext (-1, -1) ;
	}
}
