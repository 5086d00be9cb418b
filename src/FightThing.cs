using LitJson;

/// <summary>
/// A thing placed in a fight's scene (a "Transfer" gate, ...): its key, place and size.
/// </summary>
public class FightThing
{
    public string key;
    public int pos;
    public float size;
    public float x;

    public FightThing(JsonData d)
    {
        key = FightJson.Str(d, "key", string.Empty);
        pos = FightJson.Int(d, "pos", 0);
        size = FightJson.Float(d, "size", 1f);
        x = FightJson.Float(d, "x", 0f);
    }
}
