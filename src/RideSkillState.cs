/*
 * Ride skill states CanNot, Once, Infinity and Off, numbered from zero.
 */
using UnityEngine;

public enum RideSkillState
{
    CanNot,
    Once,
    Infinity,
    Off
}
