namespace LitJson
{
    public static class JsonDataExtends
    {
        /// <summary>Whether a JSON object has the key; false for any other kind of value.</summary>
        public static bool Contains(this JsonData data, string key)
        {
            return data != null && data.IsObject && data.ContainsKey(key);
        }
    }
}
