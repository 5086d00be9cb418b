/// <summary>Fixed names of the game's data.</summary>
public class DataConfig
{
    public const string coverName = "cover";
}
