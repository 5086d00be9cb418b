/// <summary>
/// The tutorial, at the player's step (the user's teachID).
/// </summary>
public static class Teach
{
    /// <summary>
    /// The tutorial waiting at the step goes on to the next one.
    /// </summary>
    public static void StepNext(int step)
    {
        User user = DataPort.user.GetUser();
        if (user != null && user.teachID == step)
        {
            user.teachID = step + 1;
        }
    }
}
