using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A material in a list: its cell, and how many of it are chosen against how many there are.
/// </summary>
public class TipMaterialCell : UIDataController<CommonCellData>
{
    [SerializeField]
    private CommonCell cell;
    [SerializeField]
    private Text txtSelect;

    public override void UpdateUI()
    {
        cell.Data = data;
    }

    public void SetSelectNumber(int number)
    {
        txtSelect.text = number + "/" + data.num;
    }
}
