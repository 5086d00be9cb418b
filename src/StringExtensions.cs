using System;

/// <summary>
/// Splitting and joining of the tables' list strings.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// "a,b,c" split on the separator; removeEmpty drops empty pieces, trim trims each piece.
    /// </summary>
    public static string[] ToArray(this string str, char separator, bool removeEmpty = false, bool trim = false)
    {
        StringSplitOptions options = (removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None) | (trim ? StringSplitOptions.TrimEntries : StringSplitOptions.None);
        return str.Split(separator, options);
    }

    public static string ToString<T>(this T[] array, string separator)
    {
        return string.Join(separator, array);
    }
}
