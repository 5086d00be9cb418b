/*
 * Contract for ports that exposes only a Destroy call.
 */
using UnityEngine;

public interface IPort
{
    void Destroy();
}
