public enum RoleCareerType
{
}
