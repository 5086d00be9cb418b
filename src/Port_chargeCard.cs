using LitJson;

/// <summary>
/// Month cards (user_charge_card). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_chargeCard : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
