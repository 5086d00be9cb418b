/// <summary>
/// Contract for UI roles that gives skill cooldowns and readiness by id, plus role data.
/// </summary>
public interface IUIRole
{
    float GetCd(string id);
    float GetCdMax(string id);
    bool GetCanSkill(string id);
    FightRoleVo Data { get; }
}
