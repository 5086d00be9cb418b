/// <summary>
/// Contract for strengthenable equipment that exposes its id, an eligibility flag and its
/// strengthen experience values.
/// </summary>
public interface IEquipStrengthenable
{
    int EquipableId { get; }
    bool IsCanStrengthen { get; }
    int EquipStrengthenExp { get; }
    int EquipStrengthenPartType { get; }
    float EquipStrengthenPartExpEx { get; }
    int EquipStrengthenBaseExp { get; }
    int EquipStrengthenType { get; }
}
