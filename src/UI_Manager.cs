/*
 * Mirrors the battle variables of a Fungus flowchart onto the battle screen, every frame. OnEnable
 * sets the current enemy from the enemy list and hides the skill-effect panels whose flowchart
 * slot is zero. Update then rewrites each slot's name, color and value text, and shows or hides
 * each panel by whether its slot is nonzero. It also refreshes the unique-skill cooldown, base
 * damage, combo and shield readouts. This class only reads flowchart variables, by string name,
 * and never writes them, so the flowchart is the single source of battle state.
 */
using UnityEngine;
using UnityEngine.UI;
using Fungus;
using TMPro;
public class UI_Manager : MonoBehaviour
{
    /// <summary>
    /// Every readout reads its variable from this flowchart by string name, so the names used below
    /// must match the flowchart's variables exactly.
    /// </summary>
    [Header("UI控制")]
    public Flowchart flowchart;
    /// <summary>
    /// This is the player's baseline: RefreshUpdatedColor turns a player value label green when the
    /// flowchart value is greater than the matching effect field here.
    /// </summary>
    public SO_Characters playerNow;
    public SO_Characters playerBeginning;
    /// <summary>
    /// OnEnable replaces this with the enemy for the current mission, and RefreshUpdatedColor then
    /// uses it as the enemy baseline.
    /// </summary>
    public SO_Characters enemyNow;//目前敌人

    [Header("Test")]
    public Text testText;
    //技能CD
    [Header("技能CD文字")]
    public GameObject playerUniqueCD;
    /// <summary>
    /// These are the cooldown widgets for the unique skill on each side; UniqueCDRefresh drives
    /// them from P16CD and E16CD.
    /// </summary>
    public GameObject enemyUniqueCD;
    public Text playerUniqueCDText;
    public Text enemyUniqueCDText;
    [Header("技能列表")]
    public SO_Skills_List skillsList;
    [Header("玩家杀技背景")]
    public GameObject playerUniqueBG;
    /// <summary>
    /// Its presentMisson index decides which entry of enemyList becomes enemyNow in OnEnable.
    /// </summary>
    [Header("敌人列表")]
    public SO_EnemyList enemysList;
    //技能UI
    [Header("玩家技能效果")]
    public GameObject pSEM1;
    [Header("玩家技能效果")]
    public GameObject pSEM2;
    [Header("玩家技能效果")]
    public GameObject pSEM3;
    [Header("玩家技能效果")]
    public GameObject pSEM4;
    [Header("玩家技能效果")]
    public GameObject pSEM5;
    [Header("玩家技能效果")]
    public GameObject pSEM6;
    /// <summary>
    /// Name labels for the six player slots: KeepSEValue sets their text from GetSEName and their
    /// color from GetSEColor.
    /// </summary>
    public Text pSE1;
    public Text pSE2;
    public Text pSE3;
    public Text pSE4;
    public Text pSE5;
    public Text pSE6;
    /// <summary>
    /// Value labels: their text comes from PSE_Value1 to PSE_Value6, and RefreshUpdatedColor sets
    /// their color.
    /// </summary>
    public Text pSEV1;//AttackValue
    public Text pSEV2;//DefenseValue
    public Text pSEV3;//BreakValue
    public Text pSEV4;//DodgeValue
    public Text pSEV5;//ChargeValue
    public Text pSEV6;//UniqueValue
     [Header("敌人技能效果")]
    public GameObject eSEM1;
     [Header("敌人技能效果")]
    public GameObject eSEM2;
     [Header("敌人技能效果")]
    public GameObject eSEM3;
     [Header("敌人技能效果")]
    public GameObject eSEM4;
     [Header("敌人技能效果")]
    public GameObject eSEM5;
     [Header("敌人技能效果")]
    public GameObject eSEM6;
    public Text eSE1;
    public Text eSE2;
    public Text eSE3;
    public Text eSE4;
    public Text eSE5;
    public Text eSE6;
    public Text eSEV1;//AttackValue
    public Text eSEV2;//DefenseValue
    public Text eSEV3;//BreakValue
    public Text eSEV4;//DodgeValue
    public Text eSEV5;//ChargeValue
    public Text eSEV6;//UniqueValue

    //Base Damage
     [Header("基础攻击力")]
     public Text pDamage;
     [Header("基础攻击力")]
     public Text eDamage;

     //Combo
     [Header("连击点数")]
     public  GameObject pCombo;
     [Header("连击点数")]
     public GameObject eCombo;
     public Text pComboValue;
     public Text eComboValue;

     //Shield
     [Header("护盾")]
     public GameObject pShield;
     [Header("护盾")]
     public GameObject eShield;
     public Text pShieldValue;
     public Text eShieldValue;
    

    private void OnEnable() 
    {
        Debug.Log("UI重新加载！");
        
        //设置敌人为当前关卡的敌人
        for(int i = 0;i<enemysList.enemyList.Length;i++)
        {
            if(enemysList.presentMisson == i)
            {
                
                enemyNow = enemysList.enemyList[i];
            }
        }
        
        
            // This only deactivates the slots that are zero and never activates any; ShowSEUIorNot
            // in Update sets the active state of every slot each frame after this.
            HideSEUI();          
    }
  
    // Update is called once per frame
    void Update()
    {
        // The labels are rewritten every frame, so the screen tracks the flowchart without any
        // events. KeepSEValue needs playerNow and enemyNow to be set before it runs, and OnEnable
        // provides enemyNow.
        KeepSEValue();
        ShowSEUIorNot("PlayerSE1",pSEM1);
        ShowSEUIorNot("PlayerSE2",pSEM2);
        ShowSEUIorNot("PlayerSE3",pSEM3);
        ShowSEUIorNot("PlayerSE4",pSEM4);
        ShowSEUIorNot("PlayerSE5",pSEM5);
        ShowSEUIorNot("PlayerSE6",pSEM6);

        ShowSEUIorNot("EnemySE1",eSEM1);
        ShowSEUIorNot("EnemySE2",eSEM2);
        ShowSEUIorNot("EnemySE3",eSEM3);
        ShowSEUIorNot("EnemySE4",eSEM4);
        ShowSEUIorNot("EnemySE5",eSEM5);
        ShowSEUIorNot("EnemySE6",eSEM6);

        //杀技只有一个
        UniqueCDRefresh();
        //刷新伤害计算
        BasicDamageRefresh();
        //刷新连击点数
        ComboRefresh();
        //刷新护盾
        ShieldRefresh();

        
        // Each frame, this label shows the raw P31ComboDamage float from the flowchart.
        testText.text = flowchart.GetFloatVariable("P31ComboDamage").ToString();
    }//end of update

   
    /*
        Hide all icons at the beginning
     */
    public void HideSEUI()
    {
        
        // A zero slot value means the slot is empty; nonzero slots keep whatever active state the
        // scene gave them.
        if(flowchart.GetIntegerVariable("PlayerSE1") == 0)
        {
            pSEM1.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("PlayerSE2") == 0)
        {
            pSEM2.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("PlayerSE3") == 0)
        {
            pSEM3.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("PlayerSE4") == 0)
        {
            pSEM4.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("PlayerSE5") == 0)
        {
            pSEM5.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("PlayerSE6") == 0)
        {
            pSEM6.SetActive(false);
        }

        if(flowchart.GetIntegerVariable("EnemySE1") == 0)
        {
            eSEM1.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("EnemySE2") == 0)
        {
            eSEM2.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("EnemySE3") == 0)
        {
            eSEM3.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("EnemySE4") == 0)
        {
            eSEM4.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("EnemySE5") == 0)
        {
            eSEM5.SetActive(false);
        }
        if(flowchart.GetIntegerVariable("EnemySE6") == 0)
        {
            eSEM6.SetActive(false);
        }
    }//end of HideSEUI

    /*
     UI dispaly or not
    */
    public void ShowSEUIorNot(string se,GameObject gameObject)
    {
        // Any nonzero value, negative ones included, counts as present. UniqueCDRefresh reuses
        // this same helper for the cooldown widgets.
        if(flowchart.GetIntegerVariable(se) != 0)
        {
            gameObject.SetActive(true);
        }else
        {
            gameObject.SetActive(false);
        }
    }//end of ShowSEUIorNot

    /*
        Keep value and Show name
     */
     public void KeepSEValue()
     {
       
        
        // The names are set first. GetSEName also assigns colors to the pSE labels as a side
        // effect, but the GetSEColor assignments below overwrite all twelve name colors, so the
        // final label color always comes from GetSEColor.
        pSE1.text = GetSEName("PlayerSE1");
        pSE2.text = GetSEName("PlayerSE2");
        pSE3.text = GetSEName("PlayerSE3");
        pSE4.text = GetSEName("PlayerSE4");
        pSE5.text = GetSEName("PlayerSE5");
        pSE6.text = GetSEName("PlayerSE6");

        eSE1.text = GetSEName("EnemySE1");
        eSE2.text = GetSEName("EnemySE2");
        eSE3.text = GetSEName("EnemySE3");
        eSE4.text = GetSEName("EnemySE4");
        eSE5.text = GetSEName("EnemySE5");
        eSE6.text = GetSEName("EnemySE6");

        //Keep color
        pSE1.color = GetSEColor("PlayerSE1");
        pSE2.color = GetSEColor("PlayerSE2");
        pSE3.color = GetSEColor("PlayerSE3");
        pSE4.color = GetSEColor("PlayerSE4");
        pSE5.color = GetSEColor("PlayerSE5");
        pSE6.color = GetSEColor("PlayerSE6");

        eSE1.color = GetSEColor("EnemySE1");
        eSE2.color = GetSEColor("EnemySE2");
        eSE3.color = GetSEColor("EnemySE3");
        eSE4.color = GetSEColor("EnemySE4");
        eSE5.color = GetSEColor("EnemySE5");
        eSE6.color = GetSEColor("EnemySE6");

        // The value-label colors depend on both the flowchart value and the slot's current skill,
        // so they are set in their own step, apart from the name colors.
        RefreshUpdatedColor();

        //Keep damage
        pSEV1.text = flowchart.GetFloatVariable("PSE_Value1").ToString();
        pSEV2.text = flowchart.GetFloatVariable("PSE_Value2").ToString();
        pSEV3.text = flowchart.GetFloatVariable("PSE_Value3").ToString();
        pSEV4.text = flowchart.GetFloatVariable("PSE_Value4").ToString();
        pSEV5.text = flowchart.GetFloatVariable("PSE_Value5").ToString();
        pSEV6.text = flowchart.GetFloatVariable("PSE_Value6").ToString();
        
        eSEV1.text = flowchart.GetFloatVariable("ESE_Value1").ToString();
        eSEV2.text = flowchart.GetFloatVariable("ESE_Value2").ToString();
        eSEV3.text = flowchart.GetFloatVariable("ESE_Value3").ToString();
        eSEV4.text = flowchart.GetFloatVariable("ESE_Value4").ToString();
        eSEV5.text = flowchart.GetFloatVariable("ESE_Value5").ToString();
        eSEV6.text = flowchart.GetFloatVariable("ESE_Value6").ToString();
     }//end of KeepSEValue
     //And get name of SE
    public string GetSEName(string se)
    {
        // This stays null when the slot integer matches none of the SkillsEnum cases, as with an
        // empty slot of zero; KeepSEValue then assigns that null to the label.
        string SEName = null;
        // The colors set in these cases always go to the player labels pSE1 to pSE6, chosen by the
        // skill's position, even when se names an enemy slot.
        switch(flowchart.GetIntegerVariable(se))
         {
            //Yellow======================
            case (int)SkillsEnum.SkillName.HUZHEN:
                SEName = "虎震";
                pSE1.color = new Color(255,99,88,255);
            break;

            case (int)SkillsEnum.SkillName.HUBI:
                SEName = "虎臂";
                pSE2.color = new Color(255,99,88,255);
            break;

            case (int)SkillsEnum.SkillName.MANGONG:
                 SEName = "蛮攻";
                 pSE3.color = new Color(255,99,88,255);
            break;

            case (int)SkillsEnum.SkillName.HUXIAO:
                SEName = "虎啸";
                pSE6.color = new Color(255,99,88,255);
            break;
            //Blue======================
            case (int)SkillsEnum.SkillName.TIEBI:
                SEName = "铁壁";
                pSE2.color = new Color(112,217,255,255);
            break;

            case (int)SkillsEnum.SkillName.BAIWEI:
                SEName = "摆尾";
                pSE4.color = new Color(112,217,255,255);
            break;

            case (int)SkillsEnum.SkillName.TIESHANKAO:
                 SEName = "铁山靠";
                 pSE5.color = new Color(112,217,255,255);
            break;

            case (int)SkillsEnum.SkillName.JINZHONGZHAO:
                SEName = "金钟罩";
                pSE6.color = new Color(112,217,255,255);
            break;
            //Green======================
            case (int)SkillsEnum.SkillName.LIANJI:
                SEName = "连击";
                pSE1.color = new Color(88,255,113,255);
            break;

            case (int)SkillsEnum.SkillName.RUANLE:
                SEName = "软肋";
                pSE3.color = new Color(88,255,113,255);
            break;

            case (int)SkillsEnum.SkillName.MAOFAN:
                 SEName = "猫反";
                 pSE4.color = new Color(88,255,113,255);
            break;


            case (int)SkillsEnum.SkillName.YAOSHAZHEN:
                SEName = "妖杀阵";
                pSE6.color = new Color(88,255,113,255);
            break;
            //Purple======================
            case (int)SkillsEnum.SkillName.SHEDU:
                SEName = "蛇毒";
                pSE1.color = new Color(255,242,88,255);
            break;

            case (int)SkillsEnum.SkillName.LONGLIN:
                SEName = "龙鳞";
                pSE2.color = new Color(255,242,88,255);
            break;

            case (int)SkillsEnum.SkillName.QICUN:
                 SEName = "七寸";
                 pSE3.color = new Color(255,242,88,255);
            break;

            case (int)SkillsEnum.SkillName.DONGCHA:
                SEName = "洞察";
                pSE6.color = new Color(255,242,88,255);
            break;

            case (int)SkillsEnum.SkillName.XIELONGZHAN:
                SEName = "邪龙斩";
                pSE6.color = new Color(255,242,88,255);
            break;     
         }
         return SEName;
    }//end of GetSEName

    /*
        Get color from project
     */
    public Color GetSEColor(string se)
    {
        // Maps the skill id to a color in bands of ten: 11–20 gives color1, 21–30 color2, 31–40
        // color3 and 41–50 color4. Any other id, including 0, 10 and 51, falls through to white.
        // For example, id 25 fails the first test, passes the second and returns color2.
        int id = flowchart.GetIntegerVariable(se);
        
        //Attack
        if(10 < id && id<= 20 )
        {
            return skillsList.color1;
        }

        //Defense
        if(20 < id && id<= 30 )
        {
            return skillsList.color2;
        }
        //Break
        if(30 < id && id<= 40 )
        {
            return skillsList.color3;
        }
        //Charge
        if(40 < id && id<= 50 )
        {
            return skillsList.color4;
        }
             
        return Color.white;
    }
     
     //更新UI(数值发生变化竟可能显示绿色)
     /*
        Base Damage Refresh
     */
    public void BasicDamageRefresh()
    {
        
        // These are direct copies of two flowchart floats, with no comparison or coloring.
        pDamage.text = flowchart.GetFloatVariable("PlayerDamage").ToString();
        eDamage.text = flowchart.GetFloatVariable("EnemyDamage").ToString();
    }//end of BasicDamageRefresh

    /*
        ComboRefresh
     */
    public void ComboRefresh()
    {
       // The counter is hidden at zero, so 0 is never displayed. For example, a P31ComboTime of 3
       // activates the widget and shows "3".
       if(flowchart.GetIntegerVariable("P31ComboTime") == 0)
       {
            pCombo.SetActive(false);
       }else
       {
            pCombo.SetActive(true);
            // The text is written only in the nonzero branch, so while the widget is hidden the
            // label keeps its last count.
            pComboValue.text = flowchart.GetIntegerVariable("P31ComboTime").ToString();
       }

       if(flowchart.GetIntegerVariable("E31ComboTime") == 0)
       {
            eCombo.SetActive(false);
       }else
       {
            eCombo.SetActive(true);
            eComboValue.text = flowchart.GetIntegerVariable("E31ComboTime").ToString();
       }
    }//end of ComboRefresh

    /*
        Shield Refresh
     */
    public void ShieldRefresh()
    {
        // This is an exact float comparison with zero, so even a shield of 0.001 keeps the widget
        // visible and shows the value.
        if(flowchart.GetFloatVariable("PShield") == 0)
       {
            pShield.SetActive(false);
       }else
       {
            pShield.SetActive(true);
            pShieldValue.text = flowchart.GetFloatVariable("PShield").ToString();
       }

       if(flowchart.GetFloatVariable("EShield") == 0)
       {
            eShield.SetActive(false);
       }else
       {
            eShield.SetActive(true);
            eShieldValue.text = flowchart.GetFloatVariable("EShield").ToString();
       }
    }
    /*
        Refresh Unique CD/Value
     */
    public void UniqueCDRefresh()
    {
        //十六品技能CD
        ShowSEUIorNot("P16CD",playerUniqueCD);
        ShowSEUIorNot("E16CD",enemyUniqueCD);
        // The cooldown text is written every frame, even while ShowSEUIorNot has just hidden the
        // widget for a zero cooldown.
        playerUniqueCDText.text = flowchart.GetIntegerVariable("P16CD").ToString();
        enemyUniqueCDText.text = flowchart.GetIntegerVariable("E16CD").ToString();
    }
    /*
        Refresh updated color
     */
    public void RefreshUpdatedColor()
    {
        //if new value outbound of original color, then set green
            //player
            if(flowchart.GetFloatVariable("PSE_Value1") > playerNow.attack_Effect_Value )
            {
                pSEV1.color = Color.green;
            }else
            {
                pSEV1.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("PlayerSE1"));
            }

            if(flowchart.GetFloatVariable("PSE_Value2") > playerNow.defense_Effect_Value )
            {
                pSEV2.color = Color.green;
            }else
            {
                pSEV2.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("PlayerSE2"));
            }

            if(flowchart.GetFloatVariable("PSE_Value3") > playerNow.break_Effect_Value )
            {
                pSEV3.color = Color.green;
            }else
            {
                pSEV3.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("PlayerSE3"));
            }

            if(flowchart.GetFloatVariable("PSE_Value4") > playerNow.dodge_Effect_Value )
            {
                pSEV4.color = Color.green;
            }else
            {
                pSEV4.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("PlayerSE4"));
            }

            if(flowchart.GetFloatVariable("PSE_Value5") > playerNow.charge_Effect_Value )
            {
                pSEV5.color = Color.green;
            }else
            {
                pSEV5.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("PlayerSE5"));
            }

            if(flowchart.GetFloatVariable("PSE_Value6") > playerNow.unique_Effect_Value )
            {
                pSEV6.color = Color.green;
            }else
            {
                pSEV6.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("PlayerSE6"));
            }
            //enemy
             if(flowchart.GetFloatVariable("ESE_Value1") > enemyNow.attack_Effect_Value )
            {
                eSEV1.color = Color.green;
            }else
            {
                eSEV1.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("EnemySE1"));
            }

            if(flowchart.GetFloatVariable("ESE_Value2") > enemyNow.defense_Effect_Value )
            {
                eSEV2.color = Color.green;
            }else
            {
                eSEV2.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("EnemySE2"));
            }

            if(flowchart.GetFloatVariable("ESE_Value3") > enemyNow.break_Effect_Value )
            {
                eSEV3.color = Color.green;
            }else
            {
                eSEV3.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("EnemySE3"));
            }

            if(flowchart.GetFloatVariable("ESE_Value4") > enemyNow.dodge_Effect_Value )
            {
                eSEV4.color = Color.green;
            }else
            {
                eSEV4.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("EnemySE4"));
            }

            if(flowchart.GetFloatVariable("ESE_Value5") > enemyNow.charge_Effect_Value )
            {
                eSEV5.color = Color.green;
            }else
            {
                eSEV5.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("EnemySE5"));
            }

            if(flowchart.GetFloatVariable("ESE_Value6") > enemyNow.unique_Effect_Value )
            {
                eSEV6.color = Color.green;
            }else
            {
                eSEV6.color = skillsList.GetSkillColor(flowchart.GetIntegerVariable("EnemySE6"));
            }

                

            
    }//end of RefreshUpdatedcolor
}// end of UI_Mangaer
