using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The texts of the cover scene, read before the game's tables are there: languageCover.json in
/// the streaming assets, {id: {language: text}}.
/// </summary>
public static class LanguageCoverData
{
    static JsonData texts;

    static void Load()
    {
        if (texts == null)
        {
            string path = Path.Combine(Application.streamingAssetsPath, "languageCover.json");
            texts = File.Exists(path) ? JsonMapper.ToObject(File.ReadAllText(path)) : new JsonData();
        }
    }

    /// <summary>
    /// The text of that id in the chosen language, with each # filled in order; empty if there
    /// is none.
    /// </summary>
    public static string GetCover(int id, string[] replaceStrings = null, char split = '#')
    {
        Load();
        string key = id.ToString();
        if (!texts.Contains(key) || !texts[key].Contains(LanguageKit.Lang))
        {
            return string.Empty;
        }
        string str = texts[key][LanguageKit.Lang].ToString();
        if (replaceStrings == null)
        {
            return str;
        }
        string[] parts = str.Split(split);
        string result = string.Empty;
        for (int i = 0; i < parts.Length; i++)
        {
            result += parts[i] + (i < parts.Length - 1 && i < replaceStrings.Length ? replaceStrings[i] : string.Empty);
        }
        return result;
    }

    /// <summary>
    /// The careers' names by id: the text of "CAREER", a comma list.
    /// </summary>
    public static string[] CAREER
    {
        get { return GetCover(ENumber2String.CAREER).ToArray(','); }
    }

    /// <summary>
    /// The guild duties' names by duty: the text of "GUILD_DUTY", a comma list.
    /// </summary>
    public static string[] GUILD_DUTY
    {
        get { return GetCover(ENumber2String.GUILD_DUTY).ToArray(','); }
    }

    static string GetCover(ENumber2String key)
    {
        Load();
        string name = key.ToString();
        return texts.Contains(name) && texts[name].Contains(LanguageKit.Lang) ? texts[name][LanguageKit.Lang].ToString() : string.Empty;
    }

    /// <summary>
    /// The cover's fonts: 0 for titles and buttons, 1 for the rest.
    /// </summary>
    public static Font GetFontLanguage(int index)
    {
        return Resources.Load<Font>("font/cover" + index);
    }
}
