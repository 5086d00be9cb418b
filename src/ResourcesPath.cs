/// <summary>
/// Resource path prefixes kept as constants. Each ends with a slash so that a file name can be
/// appended directly; for example, Items followed by a name gives Icon/Items/ and then that name.
/// </summary>
public static class ResourcesPath
{
    public struct Image
    {
        public const string Career = "Icon/Career/";
        public const string Equips = "Icon/Equips/";
        public const string Items = "Icon/Items/";
        public const string Pets = "Icon/Pets/";
        public const string Skills = "Icon/Skills/";
        public const string oldEquips = "Icon/oldEquips/";
        public const string oldItems = "Icon/oldItems/";
        public const string oldPets = "Icon/oldPet/";
        public const string oldSkills = "Icon/oldSkills/";
        public const string Card = "CardView/";
    }

    public struct Skill
    {
        public const string path = "Icon/SkillCard/";
    }
}
