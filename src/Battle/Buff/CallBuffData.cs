using System.Collections.Generic;
using LitJson;

namespace Battle.Buff
{
    /// <summary>
    /// A buff that calls roles into the fight: its data lists them ({"roles":[{"assetBundle",
    /// "name", "eid"}]}).
    /// </summary>
    public static class CallBuffData
    {
        /// <summary>
        /// The called roles' resources, three entries a role: bundle, asset, id.
        /// </summary>
        public static List<string> GetResources(string data)
        {
            List<string> urls = new List<string>();
            JsonData roles = JsonMapper.ToObject(data)["roles"];
            for (int i = 0; i < roles.Count; i++)
            {
                urls.Add(roles[i]["assetBundle"].ToString());
                urls.Add(roles[i]["name"].ToString());
                urls.Add(roles[i]["eid"].ToString());
            }
            return urls;
        }
    }
}
