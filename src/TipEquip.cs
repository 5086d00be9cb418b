/*
 * Shows an item tip for equipment or runes, dispatching on the exact runtime type of data among
 * User_equip, Base_equip, User_rune and Base_rune. Each update rebuilds the icon cell and fills
 * the name, stats and description in the form that type needs. The CardAnimEquipEff effect is
 * hidden while the tip is open and restored in OnDestroy, which also shows the ResetHero model if
 * its object is active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TipEquip : UIViewController<object>
{
  [SerializeField]
  private Transform conComCell;
  [SerializeField]
  private Text txtName;
  [SerializeField]
  private Text txtProp;
  [SerializeField]
  private Text txtInfo;
  private CommonCell cell;

  public override void UpdateUI () {
    if (CardAnimEquipEff.instance) {
      CardAnimEquipEff.instance.showHideEff(false);
    }
    base.UpdateUI();
    if (cell != null) {
      cell.Clear();
    }
    cell = CommonCell.Create(conComCell, this.data);
    Type type = this.data.GetType();
    // This is an exact type comparison, so a subclass instance matches no branch and the texts
    // keep their previous values.
    if (type == typeof(User_equip)) {
      User_equip uequip = this.data as User_equip;
      string[] props = uequip.BaseProperty.ToStringArray(":", false);
      // The rank bonus is appended to every stat line; for example, a coefficient of 0.125 adds a
      // green "+12.5%".
      if (uequip.RankCoefficient > 0f) {
        for (int i = 0; i < props.Length; i++) {
          props[i] = props[i] + " <color=green>+" + (uequip.RankCoefficient * 100f).ToString("f1") + "%</color>";
        }
      }
      txtProp.text = props.ToString("\n");
      txtName.text = uequip.BaseEquip.name;
      txtInfo.text = uequip.BaseEquip.info;
    } else if (type == typeof(Base_equip)) {
      Base_equip baseEquip = data as Base_equip;
      txtProp.text = DataPort.equip.BasePropertyStr(baseEquip, 1);
      txtName.text = baseEquip.name;
      txtInfo.text = baseEquip.info;
    } else if (type == typeof(User_rune)) {
      User_rune userRune = this.data as User_rune;
      txtName.text = userRune.BaseRune.name;
      Property prop = new Property();
      prop.InitValueFromJson(userRune.BaseRune.property, String.Empty, false, false);
      // Rune stats are multiplied by the held count and joined on one line, separated by spaces,
      // into txtInfo.
      prop = prop * userRune.num;
      txtInfo.text = prop.ToStringArray("+", false).ToString(" ");
      this.cell.Data.num = 0;
      this.cell.UpdateUI();
    } else if (type == typeof(Base_rune)) {
      Base_rune baseRune = data as Base_rune;
      txtName.text = baseRune.name;
      txtInfo.text = baseRune.info;
    }
  }




  private void OnDestroy () {
    if (ResetHero.Instance != null && ResetHero.Instance.gameObject.activeSelf) {
      ResetHero.Instance.showHideModel(true);
    } if (CardAnimEquipEff.instance) {
      CardAnimEquipEff.instance.showHideEff(true);
    }
    if (cell != null) {
      cell.Clear();
    }
  }
}
