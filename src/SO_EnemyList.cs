using UnityEngine;

/// <summary>
/// The enemies in mission order; presentMisson is the index of the current one.
/// </summary>
public class SO_EnemyList : ScriptableObject
{
    public int presentMisson;
    public SO_Characters[] enemyList;
}
