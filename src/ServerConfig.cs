using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The servers' addresses, read from StreamingAssets/settings.json, which points at this machine.
/// </summary>
public class ServerConfig
{
    internal static JsonData settings
    {
        get { return JsonMapper.ToObject(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "settings.json"))); }
    }

    public static string WORLD_IP
    {
        get { return (string)settings["WORLD_IP"]; }
    }

    public static int WORLD_PORT
    {
        get { return (int)settings["WORLD_PORT"]; }
    }
}
