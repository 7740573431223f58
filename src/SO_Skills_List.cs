using System;
using UnityEngine;

/// <summary>
/// A list of skills with their texts and icons. Lookups take a skill ID; an ID that no entry holds
/// gives an empty text.
/// </summary>
public class SO_Skills_List : ScriptableObject
{
    public Skill[] skillsList;

    [Header("系别颜色")]
    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;

    [Serializable]
    public class Skill
    {
        public int skillID;
        public string skillName;
        public Sprite skillIcon;
        public string skillBrifExplain;
        public string skillDetailExplain;
        public string skillParaExplain;
    }

    public int GetSkillID(int index)
    {
        return skillsList[index].skillID;
    }

    public string GetSkillName(int id)
    {
        return FindSkill(id).skillName;
    }

    public string GetSkillBrifExplain(int id)
    {
        return FindSkill(id).skillBrifExplain;
    }

    public string GetDetailExplain(int id)
    {
        return FindSkill(id).skillDetailExplain;
    }

    public string GetSkillParaExplain(int id)
    {
        return FindSkill(id).skillParaExplain;
    }

    public Sprite GetSkillIcon(int id)
    {
        return FindSkill(id).skillIcon;
    }

    /// <summary>
    /// The family colour by ID band, as UI_Manager.GetSEColor: 11-20 color1, 21-30 color2, 31-40
    /// color3, 41-50 color4, white outside them.
    /// </summary>
    public Color GetSkillColor(int id)
    {
        if (10 < id && id <= 20) return color1;
        if (20 < id && id <= 30) return color2;
        if (30 < id && id <= 40) return color3;
        if (40 < id && id <= 50) return color4;
        return Color.white;
    }

    /// <summary>
    /// The name in Fungus colour markup, for the SayWords line.
    /// </summary>
    public string GetSkillNameAndColor(int id)
    {
        return "{color=#" + ColorUtility.ToHtmlStringRGB(GetSkillColor(id)) + "}" + GetSkillName(id) + "{/color}";
    }

    // What an ID that no entry holds reads: empty texts and no icon.
    static readonly Skill noSkill = new Skill { skillName = "", skillBrifExplain = "", skillDetailExplain = "", skillParaExplain = "" };

    Skill FindSkill(int id)
    {
        return Array.Find(skillsList, s => s.skillID == id) ?? noSkill;
    }
}
