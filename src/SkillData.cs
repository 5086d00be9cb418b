public class SkillData
{
}
