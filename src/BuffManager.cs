/*
 * Every frame, mirrors the battle state held in the Fungus flowchart onto the buff bar for the
 * player (p fields) and the enemy (e fields). Each method reads flowchart variables named with a P
 * or E prefix, writes the counter into a Text where there is one, and turns an icon GameObject on
 * while its value is above zero. No state is kept here, so the display always follows whatever
 * other code last wrote into those variables.
 */
using UnityEngine;
using Fungus;
using UnityEngine.UI;
using DG.Tweening;

public class BuffManager : MonoBehaviour
{
    /// <summary>
    /// Every value comes from this flowchart, so it must be assigned before the first Update runs.
    /// </summary>
    public Flowchart flowchart;
    //Buff物体
    public GameObject pClockBuff, pTigerBuff, pCatbackBuff, pSoftBoneBuff, pSnakeEyeBuff, pSnakeUpEyeBuff, pSnakePoisonDebuff, pEazyHurtDebuff;
    /// <summary>
    /// The enemy side has no snake-eye objects, so SnakeEyeBuff only drives the player.
    /// </summary>
    public GameObject eClockBuff, eTigerBuff, eCatbackBuff, eSoftBoneBuff, eSnakePoisonDebuff, eEazyHurtDebuff;

    //BUFF显示
    public Text pTiger, pSnakePoison, pSoftBone, pEzyHurt, pSnakeEye;
    public Text eTiger, eSnakePoison, eSoftBone, eEzyHurt;
    /// <summary>
    /// These show the poison damage value, which is read as a float and not as a round counter.
    /// </summary>
    public Text pPoiDamaged, ePoiDamaged;

    // Update is called once per frame
    void Update()
    {
        // Each call writes to its own separate objects, so the order of these calls does not
        // change the result.
        CatBakkBuff();
        ClockBuff();
        TigerBuff();
        SoftBoneBuff();
        SnakePoisonDebuff();
        EazyHurtDebuff();
        SnakeEyeBuff();
    }

    public void ClockBuff()
    {
        // The shield is a float with no counter text: any positive amount, such as 0.5, shows the
        // icon, and zero or a negative amount hides it.
        if(flowchart.GetFloatVariable("PShield") > 0f)
        {
            pClockBuff.SetActive(true);
        }
        else
        {
            pClockBuff.SetActive(false);
        }
        if(flowchart.GetFloatVariable("EShield") > 0f)
        {
            eClockBuff.SetActive(true);
        }
        else
        {
            eClockBuff.SetActive(false);
        }
    }

    public void TigerBuff()
    {
        // The text is written before the icon check, so a counter of 0 still shows as "0" on its
        // Text while the icon is hidden.
        pTiger.text = flowchart.GetIntegerVariable("P16Round").ToString();
        eTiger.text = flowchart.GetIntegerVariable("E16Round").ToString();
        if(flowchart.GetIntegerVariable("P16Round") > 0) pTigerBuff.SetActive(true);
        else pTigerBuff.SetActive(false);

        if(flowchart.GetIntegerVariable("E16Round") > 0) eTigerBuff.SetActive(true);
        else eTigerBuff.SetActive(false);
    }

    public void CatBakkBuff()
    {
        // Catback has no counter; its icon shows only while the SE4 slot holds exactly MAOFAN, and
        // any other value hides it.
        if(flowchart.GetIntegerVariable("PlayerSE4") == (int)SkillsEnum.SkillName.MAOFAN) pCatbackBuff.SetActive(true);
        else pCatbackBuff.SetActive(false);

        if(flowchart.GetIntegerVariable("EnemySE4") == (int)SkillsEnum.SkillName.MAOFAN) eCatbackBuff.SetActive(true);
        else eCatbackBuff.SetActive(false);
    }

    public void SnakePoisonDebuff()
    {
        pSnakePoison.text = flowchart.GetIntegerVariable("P41PoisonRound").ToString();
        eSnakePoison.text = flowchart.GetIntegerVariable("E41PoisonRound").ToString();
        // Default float formatting is used, so a damage of 12.5 is shown as "12.5" and a damage of
        // 12 as "12".
        pPoiDamaged.text = flowchart.GetFloatVariable("P41PoiDamage").ToString();
        ePoiDamaged.text = flowchart.GetFloatVariable("E41PoiDamage").ToString();

        if(flowchart.GetIntegerVariable("P41PoisonRound") > 0) pSnakePoisonDebuff.SetActive(true);
        else pSnakePoisonDebuff.SetActive(false);

        if(flowchart.GetIntegerVariable("E41PoisonRound") > 0) eSnakePoisonDebuff.SetActive(true);
        else eSnakePoisonDebuff.SetActive(false);
    }

    public void EazyHurtDebuff()
    {
        pEzyHurt.text = flowchart.GetIntegerVariable("P43SevenRound").ToString();
        eEzyHurt.text = flowchart.GetIntegerVariable("E43SevenRound").ToString();

        if(flowchart.GetIntegerVariable("P43SevenRound") > 0) pEazyHurtDebuff.SetActive(true);
        else pEazyHurtDebuff.SetActive(false);

        if(flowchart.GetIntegerVariable("E43SevenRound") > 0) eEazyHurtDebuff.SetActive(true);
        else eEazyHurtDebuff.SetActive(false);
    }

    public void SoftBoneBuff()
    {
        pSoftBone.text = flowchart.GetIntegerVariable("P33AtkUpRound").ToString();
        eSoftBone.text = flowchart.GetIntegerVariable("E33AtkUpRound").ToString();

        if(flowchart.GetIntegerVariable("P33AtkUpRound") > 0) pSoftBoneBuff.SetActive(true);
        else pSoftBoneBuff.SetActive(false);

        if(flowchart.GetIntegerVariable("E33AtkUpRound") > 0) eSoftBoneBuff.SetActive(true);
        else eSoftBoneBuff.SetActive(false);
    }

    public void SnakeEyeBuff()
    {
        pSnakeEye.text = flowchart.GetIntegerVariable("P46FarSeer").ToString();     

        // The upgraded-eye icon is set only inside this branch, from the P46Updated flag, while
        // the counter is positive.
        if(flowchart.GetIntegerVariable("P46FarSeer") > 0)
        {
            pSnakeEyeBuff.SetActive(true);
            if(flowchart.GetBooleanVariable("P46Updated")) pSnakeUpEyeBuff.SetActive(true);
            else pSnakeUpEyeBuff.SetActive(false);
        }
        else pSnakeEyeBuff.SetActive(false);
    }
}
