using System;

/// <summary>
/// The bundle-update test panel: tells when it is shown or hidden.
/// </summary>
public static class UpdateTestingUI
{
    public static Action onShowHideChanged;
}
