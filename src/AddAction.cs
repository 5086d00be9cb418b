/// <summary>
/// Buying action points: made, it opens its view.
/// </summary>
public class AddAction
{
    public AddAction()
    {
        MainController.OpenUI(typeof(AddAction).Name);
    }
}
