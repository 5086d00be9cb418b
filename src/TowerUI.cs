using UnityEngine;

public class TowerUI : MonoBehaviour
{
    public class TowerPetVO
    {
        public User_pet pvo;
    }

    /// <summary>
    /// The tower's formation panel.
    /// </summary>
    public class TowerFormation
    {
        /// <summary>
        /// Opens the formation panel (view TowerFormation) under the parent.
        /// </summary>
        public static void ShowTowerFormat(Transform parent)
        {
            MainController.OpenUI("TowerFormation", parent);
        }
    }
}
