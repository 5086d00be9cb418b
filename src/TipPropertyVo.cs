/// <summary>
/// The values a TipProperty shows, and which fields of them (all held ones when null).
/// </summary>
public class TipPropertyVo
{
    public Property propData;
    public PropertyField[] propertyfield;
}
