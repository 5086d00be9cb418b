/// <summary>
/// View states Show, Hide, ToggleIn and ToggleOut, numbered from zero.
/// </summary>
public enum ViewState
{
    Show,
    Hide,
    ToggleIn,
    ToggleOut
}
