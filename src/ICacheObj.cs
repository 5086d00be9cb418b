/*
 * Contract for cached UI objects that track a cache record and the current cache time.
 */
using UnityEngine;

public interface ICacheObj
{
    UICacheVo CacheVo { get; set; }

    int cacheTimeCurr { get; set; }

    GameObject gameobj { get; }
}
