using System;

/// <summary>
/// The logo shown while the bundles update; it tells when they are done.
/// </summary>
public static class LogoScript
{
    public static Action OnDownloadCompleted;
}
