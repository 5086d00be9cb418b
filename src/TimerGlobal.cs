using System;

/// <summary>The clock that requests carry.</summary>
public class TimerGlobal
{
    /// <summary>Now, in seconds since 1970: sent with each call (RSize) and signed for the login.</summary>
    public static int SEVER_TIME
    {
        get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }
}
