/// <summary>
/// A result-screen button: the action it carries out.
/// </summary>
public class BtnData
{
    public ResultBtnState state;
}
