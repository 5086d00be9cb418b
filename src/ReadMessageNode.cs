using UnityEngine;

/// <summary>
/// A red-dot node on a button: while the button is shown its badge follows the node of
/// Port_RedMessage, and a tap on the button is handed to the node.
/// </summary>
public class ReadMessageNode : MonoBehaviour
{
    [SerializeField]
    private string noteName;
    [SerializeField]
    private GameObject red;

    private Port_RedMessage port;

    void OnEnable()
    {
        port = DataPort.redMessage;
        port.HandlerNodeListener(noteName, OnNodeUpdate);
        port.UpdateMessageByName(noteName);
    }

    void OnDisable()
    {
        port.HandlerNodeListener(noteName, OnNodeUpdate, -1);
    }

    void OnNodeUpdate(bool isRed, int index)
    {
        red.SetActive(isRed);
    }

    public void OnClick()
    {
        port.OnRedNodeClick(noteName);
    }
}
