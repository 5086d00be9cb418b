/// <summary>
/// A view's controller, told by the switcher when its view is shown or hidden.
/// </summary>
public interface IViewController
{
    void Show(object data);

    void Hide();
}
