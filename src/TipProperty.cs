using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists fighting values, one "name:value" a line.
/// </summary>
public class TipProperty : UIDataController<TipPropertyVo>
{
    [SerializeField]
    private Text txtProperty;

    public override void UpdateUI()
    {
        // With no field list, all of propData is shown as it formats itself; otherwise only the
        // listed fields, in list order.
        if (data.propertyfield == null)
        {
            txtProperty.text = data.propData.ToStringArray(":", false).ToString("\n");
            return;
        }
        List<string> lines = new List<string>();
        foreach (PropertyField field in data.propertyfield)
        {
            lines.Add(Property.GetFieldName(field) + ":" + data.propData.GetValue(field));
        }
        txtProperty.text = lines.ToArray().ToString("\n");
    }
}
