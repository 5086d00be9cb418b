using UnityEngine;

/// <summary>
/// The plain background shown while a fight loads or closes.
/// </summary>
public class DefalutBg : BaseISingleton<DefalutBg>
{
    public void View(bool view)
    {
        gameObject.SetActive(view);
    }
}
