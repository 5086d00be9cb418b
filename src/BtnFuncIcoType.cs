/// <summary>
/// Kinds of button or icon display: Ico, Btn, FuncBtn and Pic.
/// </summary>
public enum BtnFuncIcoType
{
    Ico,
    Btn,
    FuncBtn,
    Pic
}
