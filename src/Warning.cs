using UnityEngine;

public class Warning : BaseISingleton<Warning>
{
}
