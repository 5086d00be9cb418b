/// <summary>
/// A hero's card in the sorted hero list.
/// </summary>
public class HeroPetCardSort
{
    public User_pet userPet;
}
