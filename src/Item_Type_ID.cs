/// <summary>
/// The kinds of cost in a material string ("gold:100,card:5"): gold, and the hero's own cards.
/// </summary>
public enum Item_Type_ID
{
    Gold,
    Pet_Coin
}
