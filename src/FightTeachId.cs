/// <summary>
/// Teach ids, with Null as zero and two fight entries.
/// </summary>
public enum FightTeachId
{
    Null = 0,
    Fight1011 = 1,
    Fight1021 = 2
}
