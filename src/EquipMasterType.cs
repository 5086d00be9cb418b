/// <summary>
/// Equip master kinds: strengthen as zero and refine as one.
/// </summary>
public enum EquipMasterType
{
    strengthen = 0,
    refine = 1
}
