using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top bar of a copy's fight: the wave being fought and the coins picked up.
/// </summary>
public class FightCopyTopUI : BaseISingleton<FightCopyTopUI>
{
    [SerializeField] Text txtWave;
    [SerializeField] Text txtGolds;
    int golds;

    /// <summary>
    /// Shows the wave being fought, counted from 1, of the fight's waves.
    /// </summary>
    public void ViewInfo()
    {
        FightWaveManager waves = BaseISingleton<FightWaveManager>.I;
        txtWave.text = (waves.curWave + 1) + "/" + waves.maxWave;
    }

    /// <summary>
    /// Adds the coins picked up to the count shown.
    /// </summary>
    public void ViewGolds(int num)
    {
        golds += num;
        txtGolds.text = golds.ToString();
    }
}
