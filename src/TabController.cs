using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A row of tabs: tapping one marks it chosen and tells onSwitch its number (firstIndex for the
/// first tab); OnSwitchTab only marks one, counted from zero. The chosen tab's button is not
/// interactable.
/// </summary>
public class TabController : MonoBehaviour
{
    [System.Serializable]
    public class TabEvent : UnityEvent<int>
    {
    }

    [SerializeField]
    private Button[] tabs = null;
    [SerializeField]
    private int firstIndex = 0;
    [SerializeField]
    private TabEvent onSwitch = new TabEvent();

    void Awake()
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            int index = i;
            tabs[i].onClick.AddListener(() =>
            {
                OnSwitchTab(index);
                onSwitch.Invoke(index + firstIndex);
            });
        }
    }

    public void OnSwitchTab(int index)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i].interactable = i != index;
        }
    }
}
