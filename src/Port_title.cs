using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Titles (user_title). No file reads a column of these rows, so nothing is kept: a load after the
/// login's brings a new title, and tells OnReceiveTitle to light the title badge.
/// </summary>
public class Port_title : IPort
{
    public Action<string, int> OnReceiveTitle;

    private List<Base_title> listBase;
    private bool isLoaded;

    /// <summary>
    /// Every base_title row, read once.
    /// </summary>
    public List<Base_title> GetBaseTitle
    {
        get
        {
            if (listBase == null)
            {
                listBase = Singleton.Instance.DBH.SelectDB<Base_title>("base_title", string.Empty, string.Empty);
            }
            return listBase;
        }
    }

    public void Load(JsonData json)
    {
        if (isLoaded && OnReceiveTitle != null)
        {
            OnReceiveTitle("role/property/title", 1);
        }
        isLoaded = true;
    }

    public void Destroy()
    {
        listBase = null;
        isLoaded = false;
    }
}
