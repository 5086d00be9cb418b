/*
 * Contract for AI data that handles a role's change and returns AIVo data.
 */
namespace AI
{
    using Battle;
    using Battle.Effect;

    public interface IAIData
    {
        void CaseType(AIChangeVo vo, RoleBase role);

        AIVo AtkData();

        AIVo HurtUpData();
    }
}
