/*
 * Serializable far-ratio kinds, with UseData as zero, then Front through Far3.
 */
using System;

[Serializable]
public enum RatioFarType
{
    UseData,
    Front,
    Ground,
    Far0,
    Far1,
    Far2,
    Far3
}
