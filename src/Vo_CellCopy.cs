/// <summary>
/// A stage as the ReadyFight panel opens on it; isFightClick when it comes from a fight button.
/// </summary>
public class Vo_CellCopy
{
    public User_copy copy;
    public bool isFightClick;

    public Vo_CellCopy(User_copy copy)
    {
        this.copy = copy;
    }
}
