using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>The device's description that the login call sends.</summary>
public class DeviceInfo
{
    /// <summary>
    /// The values are read once, when this instance is built, and are never refreshed.
    /// </summary>
    public static readonly DeviceInfo deviceInfo = new DeviceInfo();

    public string deviceid = SystemInfo.deviceUniqueIdentifier;
    public string SystemHardward = RuntimeInformation.ProcessArchitecture.ToString();
    public string SystemSoftware = RuntimeInformation.OSDescription;
    public string resolution = string.Empty;
    public string network = string.Empty;
    /// <summary>
    /// These three stay empty unless they are set elsewhere.
    /// </summary>
    public string TelcomOper = string.Empty;
}
