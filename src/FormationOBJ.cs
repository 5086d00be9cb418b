/// <summary>
/// A hero in a formation.
/// </summary>
public class FormationOBJ
{
    public User_pet userPet;
}
