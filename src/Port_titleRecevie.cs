/// <summary>
/// The view telling of a title received.
/// </summary>
public class Port_titleRecevie : IPort
{
    /// <summary>
    /// Closes the view, if it is open.
    /// </summary>
    public void Close()
    {
        if (UIViewManager.FindPanel("TitleRecevie") != null)
        {
            MainController.CloseUI("TitleRecevie");
        }
    }

    public void Destroy()
    {
    }
}
