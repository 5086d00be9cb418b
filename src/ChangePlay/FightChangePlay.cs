using UnityEngine;

namespace ChangePlay
{
    public class FightChangePlay : BaseISingleton<FightChangePlay>
    {
    }
}
