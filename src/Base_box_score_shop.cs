using SimpleSQL;

/// <summary>
/// An offer of the points shop (base_box_score_shop): the award ("pf_" + offer id), how many, and
/// its price in points.
/// </summary>
public class Base_box_score_shop
{
    [PrimaryKey]
    public int id { get; set; }
    public string award { get; set; }
    public int num { get; set; }
    public int score { get; set; }

    /// <summary>
    /// The amount at index 0, the price at index 1.
    /// </summary>
    public int[] numOrScore
    {
        get { return new int[] { num, score }; }
    }
}
