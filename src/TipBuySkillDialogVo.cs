/*
 * Carries the two click callbacks that TipBuySkillDialog runs after closing itself.
 */
using System;


public class TipBuySkillDialogVo
{
	public Action OnClickVIP;

	public Action OnClickBuySkill;
}
