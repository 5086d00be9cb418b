using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the coming-functions list; a tap selects it.
/// </summary>
public class TipFuncTrailerCell : MonoBehaviour
{
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private GameObject objSelect;
    [SerializeField]
    private Button btnSelect;

    private Base_openFunc data;
    private Action<Base_openFunc> onSelect;

    void Awake()
    {
        // The listener reads data and onSelect at tap time, so setData must have run before the
        // first tap.
        btnSelect.onClick.AddListener(() => onSelect(data));
    }

    public void setData(Base_openFunc _data, Action<Base_openFunc> _onSelect, bool isSelect)
    {
        data = _data;
        onSelect = _onSelect;
        txtName.text = data.name2;
        objSelect.SetActive(isSelect);
    }
}
