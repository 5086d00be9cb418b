using System.Collections.Generic;
using LitJson;

/// <summary>
/// Buy-backs (user_buyback). No file reads a column of these rows, so only their count is kept.
/// </summary>
public class Port_bugBack : IPort
{
    private int count;
    private List<Base_buyback> listBase;

    /// <summary>
    /// Every base_buyback row, read once.
    /// </summary>
    public List<Base_buyback> ListBase
    {
        get
        {
            if (listBase == null)
            {
                listBase = Singleton.Instance.DBH.SelectDB<Base_buyback>("base_buyback", string.Empty, string.Empty);
            }
            return listBase;
        }
    }

    public bool HasBuyBack()
    {
        return count > 0;
    }

    public void Load(JsonData json)
    {
        count = json.Count;
    }

    public void Destroy()
    {
        count = 0;
    }
}
