using SimpleSQL;

/// <summary>
/// A hero's level (base_pet_lv, by the level as id): the exp it takes to rise from it.
/// </summary>
public class Base_pet_lv
{
    [PrimaryKey]
    public int id { get; set; }

    public int exp { get; set; }
}
