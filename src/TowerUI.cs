using UnityEngine;

public class TowerUI : MonoBehaviour
{
    public class TowerPetVO
    {
        public User_pet pvo;
    }
}
