using UnityEngine;

/// <summary>
/// A component that shows one piece of data: setting Data updates the UI.
/// </summary>
public class UIDataController<T> : MonoBehaviour
{
    protected T data;

    public T Data
    {
        get { return data; }
        set
        {
            data = value;
            UpdateUI();
        }
    }

    protected virtual void Awake()
    {
    }

    public virtual void UpdateUI()
    {
    }
}
