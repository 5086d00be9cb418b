/*
 * Serializable shape kinds Empty, Circle and Rect, numbered from zero.
 */
using System;

[Serializable]
public enum EmptyType
{
    Empty,
    Circle,
    Rect
}
