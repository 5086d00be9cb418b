using UnityEngine;

/// <summary>
/// A row of the server list: two server cells.
/// </summary>
public class CellServers : MonoBehaviour
{
    public CellServer[] cell;
}
