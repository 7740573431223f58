using UnityEngine;

/// <summary>
/// A fighter's asset. Each *_Effect_Num holds the skill ID in that slot (0 for an empty slot) and
/// the matching *_Effect_Value its strength.
/// </summary>
public class SO_Characters : ScriptableObject
{
    public int hp;
    public int attack_Damage;

    public int attack_Effect_Num;
    public int attack_Effect_Value;
    public int defense_Effect_Num;
    public int defense_Effect_Value;
    public int break_Effect_Num;
    public int break_Effect_Value;
    public int dodge_Effect_Num;
    public int dodge_Effect_Value;
    public int charge_Effect_Num;
    public int charge_Effect_Value;
    public int unique_Effect_Num;
    public int unique_Effect_Value;
}
