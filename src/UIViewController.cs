/// <summary>
/// A view's controller: when its view is shown it gets the view's data, runs its before-show hook (which
/// may take other data) and updates the UI.
/// </summary>
public class UIViewController<T> : UIDataController<T>, IViewController
{
    protected virtual void OnBeforeShow()
    {
    }

    protected virtual void OnAfterShow()
    {
    }

    protected virtual void OnBeforeHide()
    {
    }

    public void Show(object viewData)
    {
        if (viewData is T)
        {
            data = (T)viewData;
        }
        OnBeforeShow();
        UpdateUI();
        OnAfterShow();
    }

    public void Hide()
    {
        OnBeforeHide();
    }
}
