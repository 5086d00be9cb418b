/// <summary>
/// A material a wish costs: "type_id:count".
/// </summary>
public class WishCellMatrialVo
{
    public string costData;
}
