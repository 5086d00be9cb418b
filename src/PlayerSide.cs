/*
 * Serializable sides: Friend as zero and Enemy as one.
 */
using System;

[Serializable]
public enum PlayerSide
{
    Friend,
    Enemy
}
