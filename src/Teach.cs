/// <summary>
/// The tutorial: the step it waits on (0: none is running). StepNext moves a running tutorial on
/// when it waits on the step given (-1: whichever), to the step given (-1: the next one).
/// </summary>
public static class Teach
{
    public static int step;

    public static void StepNext(int at = -1, int to = -1)
    {
        if (step == 0 || at != -1 && at != step)
        {
            return;
        }
        step = to == -1 ? step + 1 : to;
    }
}
