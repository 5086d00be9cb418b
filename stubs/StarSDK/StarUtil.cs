// Stand-in for the StarSDK plug-in's StarUtil (com.pelsalio.starutil): the device side of the SDK.
// The meta settings are read from Assets/StreamingAssets/meta.json, {"versionCode": N, "<section>":
// {"<key>": value}}, a key that is not set coming back as "[<key>]"; the version code is that file's
// versionCode; the coin mark is the ISO currency of this machine's region; local notifications are
// kept, one an id, until they are cancelled, and nothing is shown; the signature of a request's
// parameters is the MD5 digest of the text that the caller joins from them, in lower-case hex.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace com.pelsalio.starutil
{
    public class StarUtil
    {
        static readonly List<StarNotification> notifications = new List<StarNotification>();

        /// <summary>Set to the platform's main activity; nothing here reads it.</summary>
        public static string mainActivityClassName;

        /// <summary>The notifications set and not cancelled, in the order they were set.</summary>
        public static IReadOnlyList<StarNotification> Notifications
        {
            get { return notifications; }
        }

        public static string Sign(string text)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>A meta setting as text, or "[key]" when the file, the section or the key is missing.</summary>
        public static string GetMeta(string section, string key)
        {
            JsonElement meta = ReadMeta();
            if (meta.ValueKind == JsonValueKind.Object
                && meta.TryGetProperty(section, out JsonElement values)
                && values.ValueKind == JsonValueKind.Object
                && values.TryGetProperty(key, out JsonElement value))
            {
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            }
            return "[" + key + "]";
        }

        /// <summary>The app's version code, 0 when the meta file has none.</summary>
        public static int GetVersionCode()
        {
            JsonElement meta = ReadMeta();
            if (meta.ValueKind == JsonValueKind.Object && meta.TryGetProperty("versionCode", out JsonElement code))
            {
                return code.GetInt32();
            }
            return 0;
        }

        public static string GetLocaleCoinMark()
        {
            return RegionInfo.CurrentRegion.ISOCurrencySymbol;
        }

        /// <summary>Keeps a notification due in that many seconds; one set with the same id replaces it.</summary>
        public static void SetNotification(int id, long seconds, string title, string content, bool sound, bool vibrate, bool lights, string icon)
        {
            notifications.RemoveAll(n => n.id == id);
            StarNotification notification = new StarNotification();
            notification.id = id;
            notification.seconds = seconds;
            notification.title = title;
            notification.content = content;
            notification.sound = sound;
            notification.vibrate = vibrate;
            notification.lights = lights;
            notification.icon = icon;
            notifications.Add(notification);
        }

        public static void CancelAllNotification()
        {
            notifications.Clear();
        }

        static JsonElement ReadMeta()
        {
            string path = Path.Combine(Application.streamingAssetsPath, "meta.json");
            if (!File.Exists(path))
            {
                return default(JsonElement);
            }
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path)))
            {
                return document.RootElement.Clone();
            }
        }
    }

    /// <summary>A local notification as it was set.</summary>
    public class StarNotification
    {
        public int id;
        public long seconds;
        public string title;
        public string content;
        public bool sound;
        public bool vibrate;
        public bool lights;
        public string icon;
    }
}
