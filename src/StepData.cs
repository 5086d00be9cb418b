using System;

/// <summary>
/// A step of the test fight screen.
/// </summary>
[Serializable]
public class StepData
{
}
