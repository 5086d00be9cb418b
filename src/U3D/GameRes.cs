using UnityEngine;

namespace U3D
{
	namespace Utils
	{
		public static class GameRes
		{
			/// <summary>
			/// Returns null when the path has no GameObject prefab, so callers must check.
			/// </summary>
			public static GameObject Instance(string path)
			{
				GameObject preb = Resources.Load<GameObject>(path);
				if (preb)
				{
					return GameObject.Instantiate(preb);
				}
				return null;
			}

			public static GameObject Instance(string path, Vector3 vec3, Quaternion qua)
			{
				GameObject preb = Resources.Load<GameObject>(path);
				if (preb)
				{
					return Object.Instantiate(preb, vec3, qua) as GameObject;
				}
				return null;
			}
		}
	}
}
