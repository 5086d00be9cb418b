/*
 * StartLoad accepts a scene and a role list but does nothing.
 */
using System.Collections.Generic;
using UnityEngine; 
public class FightLoader : MonoBehaviour
{ 
    public static void StartLoad(string scene, List<string> listAppearRole)
    { 
    }
}
