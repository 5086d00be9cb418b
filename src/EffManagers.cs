using System.Collections.Generic;

/// <summary>
/// The fight's effects by role: the attack states of each role (by name) whose hits make effects.
/// </summary>
public static class EffManagers
{
    static readonly Dictionary<string, List<string>> atkStates = new Dictionary<string, List<string>>();

    public static void SetAtkState(string name, List<string> states)
    {
        atkStates[name] = states;
    }
}
