using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A server of the list: its name and status, whether it is new, and the player's role there; a tap
/// selects it.
/// </summary>
public class CellServer : MonoBehaviour
{
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtRole;
    [SerializeField]
    private GameObject objNew;

    public JsonData data;
    public Action<JsonData> delegateOnSelect;

    /// <summary>
    /// Shows the server; with the player's accounts by zone, his role on it.
    /// </summary>
    public void SetData(JsonData server, Dictionary<int, JsonData> accounts = null)
    {
        data = server;
        txtName.text = server["name"].ToString();
        objNew.SetActive(server.Contains("isNew") && server["isNew"].ToString() == "1");
        JsonData account;
        txtRole.text = accounts != null && accounts.TryGetValue(int.Parse(server["id"].ToString()), out account) ? account["name"] + " Lv" + account["lv"] : string.Empty;
    }

    public void OnClick()
    {
        if (delegateOnSelect != null)
        {
            delegateOnSelect(data);
        }
    }
}
