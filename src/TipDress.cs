/*
 * Shows a dress item tip from a Base_dress: a freshly created icon cell, its stats one per line,
 * its name and description, and one of two texts chosen by whether DataPort.dress already contains
 * the dress id. The previous cell is cleared before each rebuild and again in OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TipDress : UIViewController<Base_dress>
{
  [SerializeField]
  private Transform conComCell;
  [SerializeField]
  private Text txtName;
  [SerializeField]
  private Text txtProp;
  [SerializeField]
  private Text txtInfo;
  [SerializeField]
  private Text txtProcess;

  private CommonCell cell;

  public override void UpdateUI () {
    base.UpdateUI();

    if (cell != null) {
      cell.Clear();
    }
    cell = CommonCell.Create(conComCell, data);

    Property prop = new Property();
    prop.InitValueFromJson(data.property, String.Empty, false, false);
    txtProp.text = prop.ToStringArray(":", false).ToString("\n");

    txtName.text = data.name;

    txtInfo.text = data.info;

    txtProcess.text = DataPort.dress.IsContainDressId(data.id) ? Language.Get(121, null, '#') : Language.Get(122, null, '#');
  }

  private void OnDestroy () {
    if (cell != null) {
      cell.Clear();
    }
  }
}
