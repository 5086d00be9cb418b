using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Where and how roles come into a fight: heroes on the left, enemies on the right, in a row by
    /// their place; the first wave stands there from the start, later ones come in.
    /// </summary>
    public static class AppearManager
    {
        const float SPACE = 1.5f;
        static readonly Dictionary<string, int> taken = new Dictionary<string, int>();

        public static void Init()
        {
            taken.Clear();
        }

        public static bool IsAppear(FightRoleVo vo, AppearVo avo, int index, int numEnemy)
        {
            return !avo.isFirst;
        }

        /// <summary>
        /// The place of the index-th role of a side: roles sharing a place stand one behind another.
        /// </summary>
        public static Vector3 AppearPos(FightRoleVo vo, AppearVo avo, int index)
        {
            string key = vo.type + vo.posId + "_" + index;
            int behind;
            taken.TryGetValue(key, out behind);
            taken[key] = behind + 1;
            float side = vo.type == "Role" ? -1f : 1f;
            float x = side * (2f + (vo.posId + index + behind) * SPACE);
            if (vo.posOffsets != null && vo.posOffsets.Length > 0)
            {
                x += vo.posOffsets[0];
            }
            return new Vector3(x, 0f, 0f) + vo.RP;
        }

        public static void Destroy()
        {
            taken.Clear();
        }
    }
}
