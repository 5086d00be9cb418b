using UnityEngine;

namespace Effect
{
    public class EffectManager : BaseISingleton<EffectManager>
    {
    }
}
