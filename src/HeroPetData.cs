/// <summary>
/// What the HeroPet view opens on: the hero and its tab (counted from one).
/// </summary>
public class HeroPetData
{
    public User_pet userPet;
    public int selectTab;
}
