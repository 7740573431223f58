/*
 * Offers a level-up choice among four randomly rolled options and applies the chosen one to the
 * main character asset. OnEnable resets the choice, rolls option IDs and values, fills the cards,
 * records which effect slots are filled, and pauses scaled time. OptionSelected stores the pick.
 * Each frame, Update redraws the selection borders and, until acceptance, rebuilds the Fungus
 * "SayWords" string describing the pending pick. OnAcceptBtnClicked writes the reward into
 * mainCharacter, may rewrite SayWords, resumes time and sets the flowchart flag "IsUpdated".
 * LongPressController reads the option ID fields for its tooltips.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Fungus;

public class SkillUpUI_Manager : MonoBehaviour
{
    // 测试时需要用到的技能列表的长度
    public int testSkillLLength;

    public int testBSkillLLength;

    /// <summary>
    /// False from OnEnable until the accept button is clicked. While false, Update rewrites
    /// SayWords every frame.
    /// </summary>
    private bool isAccecpted;

    public Flowchart flowchart;

    /// <summary>
    /// 0 means nothing is picked. OptionSelected sets 1 to 4. This value drives the border, the
    /// accept button, the SayWords text and which reward is applied.
    /// </summary>
    public int optionSelected;


    /// <summary>
    /// Options 1 and 2 come from skillsList, option 3 from basicSkillsList, and option 4 from
    /// either list. Technique IDs above 10 are grouped by tens into the four families Update names,
    /// and the units digit selects an effect slot.
    /// </summary>
    [Header("随机选项缓存")]
    public int option1TempID;
    public int option2TempID;
    public int option3TempID;
    public int option4TempID;



    [Header("玩家")]
    public SO_Characters mainCharacter;


    [Header("敌人列表")]
    public SO_EnemyList enemyList;


    [Header("技能列表")]
    public SO_Skills_List skillsList;
    public SO_Skills_List basicSkillsList;


    [Header("图标库")]
    public Sprite attackIcon;
    public Sprite defenseIcon;
    public Sprite breakIcon;
    public Sprite dodgeIcon;
    public Sprite chargeIcon;
    public Sprite uniqueIcon;
    public Sprite heartIcon;
    public Sprite damageIcon;
    public Sprite seValueUpIcon;
    public Sprite randomIcon;




    /// <summary>
    /// The three parts are concatenated into the Fungus "SayWords" variable in this order: style
    /// prefix, name, value suffix. The braces are Fungus text tags. These initial values are
    /// replaced before use.
    /// </summary>
    [Header("SayWords值")]
    public string saySkillStyle = "{b}{size=70}你领悟了{color=#58FF71}猫舞{/color}系武功";
    public string saySkillName = "连击 " ;
    public string saySkillValue = "1】{/color}！{/size}{/b}";


    [Header("选项所包含的所有内容")]
    public Text optionName1;
    public Text optionName2;
    public Text optionName3;
    public Text optionName4;

    public Text optionValue1;
    public Text optionValue2;
    public Text optionValue3;
    public Text optionValue4;
    /// <summary>
    /// Each is 1, 2 or 3, rolled in OnEnable. The same number is shown on the card and applied on
    /// accept.
    /// </summary>
    public int optionValueInt1;
    public int optionValueInt2;
    public int optionValueInt3;
    public int optionValueInt4;

    public Text explain1;
    public Text explain2;
    public Text explain3;
    public Text explain4;

    public Image optionIcon1;
    public Image optionIcon2;
    public Image optionIcon3;
    public Image optionIcon4;

    /// <summary>
    /// KeepSelectedBorder keeps at most one of these visible: the one matching optionSelected.
    /// </summary>
    public GameObject selectedBorder1,selectedBorder2,selectedBorder3,selectedBorder4;

    public GameObject acceptBtn;

    [Header("寄存玩家SE的列表")]
    List<int> seTempList = new List<int>();
    /// <summary>
    /// Count of seTempList, used as the exclusive upper bound when drawing a slot index.
    /// </summary>
    public int playerSECount;

    // Start is called before the first frame update
    void Start()
    {
        optionSelected = 0;
    }

    private void OnEnable()
    {
        isAccecpted = false;
        // Hidden until a pick is made. KeepSelectedBorder shows it again for optionSelected 1 to
        // 4.
        acceptBtn.SetActive(false);

        optionSelected = 0;

        // IDs and values must be rolled before OptionsGetUI reads them to fill the cards.
        OptionsIDGenerate();
        // Random.Range with int arguments excludes the maximum, so each value is 1, 2 or 3.
        optionValueInt1 = Random.Range(1, 4);
        optionValueInt2 = Random.Range(1, 4);
        optionValueInt3 = Random.Range(1, 4);
        optionValueInt4 = Random.Range(1, 4);
        OptionsGetUI();


        //为玩家随机技能提供技能序号列表
        seTempList.Clear();
        // Cleared first so that slots from an earlier opening of the panel are not counted twice.
        // A slot whose effect ID is 0 counts as empty.
        if (mainCharacter.attack_Effect_Num != 0)
        {
            seTempList.Add(1);
        }
        if (mainCharacter.defense_Effect_Num != 0)
        {
            seTempList.Add(2);
        }
        if (mainCharacter.break_Effect_Num != 0)
        {
            seTempList.Add(3);
        }
        if (mainCharacter.dodge_Effect_Num != 0)
        {
            seTempList.Add(4);
        }
        if (mainCharacter.charge_Effect_Num != 0)
        {
            seTempList.Add(5);
        }
        if (mainCharacter.unique_Effect_Num != 0)
        {
            seTempList.Add(6);
        }

        playerSECount = seTempList.Count;
        Debug.Log("玩家所持技能效果数量为：" + seTempList.Count);

        // Pauses scaled time while the choice is open. OnAcceptBtnClicked sets it back to 1.
        Time.timeScale = 0;
    }
    public void Update()
    {
        KeepSelectedBorder();
        // Rebuilding every frame makes the text follow the latest pick; switching cards replaces
        // the whole string.
        if (isAccecpted == false)
        {
            switch (optionSelected)
            {
                case (1):
                    // The name is read from skillsList even for IDs that match no family band
                    // below.
                    saySkillName = $"{skillsList.GetSkillName(option1TempID)} ";
                    // In an interpolated string, {{ and }} produce single braces, so value 2
                    // yields "2】{/color}！{/size}{/b}".
                    saySkillValue = $"{optionValueInt1}】{{/color}}！{{/size}}{{/b}}";
                    //灵蛇系增程
                    if (option1TempID >40)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#FFF258}灵蛇{/color}系武功{color=#9AFF9A} 【 ";
                    }
                    //猫舞系灵动
                    else if (option1TempID > 30)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#58FF71}猫舞{/color}系武功{color=#58FF71} 【 ";
                    }
                    //玄武系稳固
                    else if (option1TempID > 20)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#70D9FF}玄武{/color}系武功{color=#70D9FF} 【 ";
                    }
                    //虎躯系力量
                    else if (option1TempID > 10)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#FA6E60}虎躯{/color}系武功{color=#FA6E60} 【 ";
                    }
                    else
                    {
                        // IDs of 10 or below only log here. saySkillStyle keeps whatever it last
                        // held, and SayWords is still written below.
                        Debug.Log("{color=#FA6E60}怎么回事{/color}？第1个选项文字加载到了else情况！");
                    }
                    flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                    break;
                case (2):
                    // Option 2 uses the same bands and text rules as option 1, with its own ID and
                    // value.
                    saySkillName = $"{skillsList.GetSkillName(option2TempID)} ";
                    saySkillValue = $"{optionValueInt2}】{{/color}}！{{/size}}{{/b}}";

                    //灵蛇系增程
                    if (option2TempID > 40)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#FFF258}灵蛇{/color}系武功{color=#9AFF9A} 【 ";
                    }
                    //猫舞系灵动
                    else if (option2TempID > 30)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#58FF71}猫舞{/color}系武功{color=#58FF71} 【 ";
                    }
                    //玄武系稳固
                    else if (option2TempID > 20)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#70D9FF}玄武{/color}系武功{color=#70D9FF} 【 ";
                    }
                    //虎躯系力量
                    else if (option2TempID > 10)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#FA6E60}虎躯{/color}系武功{color=#FA6E60} 【 ";
                    }
                    else
                    {
                        Debug.Log("{color=#FA6E60}怎么回事{/color}？第1个选项文字加载到了else情况！");
                    }
                    flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                    break;
                case (3):
                    // Option 3 is a basic entry, so its name is read from basicSkillsList and
                    // wrapped in a white color tag.
                    saySkillName = "{color=white}" + basicSkillsList.GetSkillName(option3TempID) + "{/color} ";
                    saySkillValue = $"{optionValueInt3}】{{/color}}效果！{{/size}}{{/b}}";

                    // ID 0 replaces all three parts, so value 2 gives a stat line ending in
                    // "增加了2点". ID 1 replaces only the style prefix.
                    if (option3TempID == 0)
                    {
                        saySkillStyle = "{b}你的攻击力 ";
                        saySkillName = "增加了";
                        saySkillValue = $"{optionValueInt3}点";
                    }
                    else if (option3TempID == 1)
                    {
                        saySkillStyle = "{b}你获得了【 ";

                    }
                    else if (option3TempID != 2)
                    {
                        Debug.Log("{color=#FA6E60}怎么回事{/color}？第2个选项文字加载到了else情况！");
                    }

                    flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                    break;
                case (4):
                    // The name and value are first built from skillsList. IDs 0 and 1 then swap
                    // them for the basic-list name and the "效果" suffix, because option 4 may come
                    // from either list.
                    saySkillName = $"{skillsList.GetSkillName(option4TempID)} ";
                    saySkillValue = $"{optionValueInt4}】{{/color}}！{{/size}}{{/b}}";
                    //灵蛇系增程
                    if (option4TempID > 40)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#FFF258}灵蛇{/color}系武功{color=#FFF258} 【 ";
                    }
                    //猫舞系灵动
                    else if (option4TempID > 30)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#58FF71}猫舞{/color}系武功{color=#58FF71} 【 ";
                    }
                    //玄武系稳固
                    else if (option4TempID > 20)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#70D9FF}玄武{/color}系武功{color=#70D9FF} 【 ";
                    }
                    //虎躯系力量
                    else if (option4TempID > 10)
                    {
                        saySkillStyle = "{b}{size=70}你领悟了{color=#FA6E60}虎躯{/color}系武功{color=#FA6E60} 【 ";
                    }
                    else if (option4TempID == 0)
                    {
                        saySkillName = "{color=white}" + basicSkillsList.GetSkillName(option4TempID) + "{/color} ";
                        saySkillValue = $"{optionValueInt4}】{{/color}}效果！{{/size}}{{/b}}";

                        saySkillStyle = "{b}你获得了【 ";

                    }
                    else if (option4TempID == 1)
                    {
                        saySkillName = "{color=white}" + basicSkillsList.GetSkillName(option4TempID) + "{/color} ";
                        saySkillValue = $"{optionValueInt4}】{{/color}}效果！{{/size}}{{/b}}";
                        saySkillStyle = "{b}你获得了【 ";
                    }
                    else if (option4TempID != 2)
                    {
                        Debug.Log("{color=#FA6E60}怎么回事{/color}？第3个选项文字加载到了else情况！");
                    }
                    flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                    break;
                // 0 means no pick yet. This branch logs every frame until a card is chosen.
                case (0):
                    Debug.Log("KeepSelectedBorder()的switch语句进行到了case 0！");
                    break;
                default:
                    Debug.Log("KeepSelectedBorder()的switch语句进行到了default！");
                    break;
            }
        }
    }


    /// <summary>
    /// Values outside 1 to 4 are ignored and the previous pick stays, so this can never reset the
    /// choice to 0.
    /// </summary>
    public void OptionSelected(int option)
    {
        if (option > 0 && option <= 4)
        {
            optionSelected = option;
        }
        else
        {
            return;
        }

    }

    /// <summary>
    /// Runs every frame from Update. The accept button is visible only while a card is picked.
    /// Values outside 0 to 4 leave every border as it was.
    /// </summary>
    public void KeepSelectedBorder()
    {
        switch (optionSelected)
        {
            case (1):
                selectedBorder1.SetActive(true);
                selectedBorder2.SetActive(false);
                selectedBorder3.SetActive(false);
                selectedBorder4.SetActive(false);
                acceptBtn.SetActive(true);
                break;
            case (2):
                selectedBorder1.SetActive(false);
                selectedBorder2.SetActive(true);
                selectedBorder3.SetActive(false);
                selectedBorder4.SetActive(false);
                acceptBtn.SetActive(true);
                break;
            case (3):
                selectedBorder1.SetActive(false);
                selectedBorder2.SetActive(false);
                selectedBorder3.SetActive(true);
                selectedBorder4.SetActive(false);
                acceptBtn.SetActive(true);
                break;
            case (4):
                selectedBorder1.SetActive(false);
                selectedBorder2.SetActive(false);
                selectedBorder3.SetActive(false);
                selectedBorder4.SetActive(true);
                acceptBtn.SetActive(true);
                break;
            case (0):
                selectedBorder1.SetActive(false);
                selectedBorder2.SetActive(false);
                selectedBorder3.SetActive(false);
                selectedBorder4.SetActive(false);
                acceptBtn.SetActive(false);
                break;

            default:
                Debug.Log("KeepSelectedBorder()的switch语句进行到了default！");
                break;
        }
    }


    public void OptionsIDGenerate()
    {

        int randomIndex;

        // With presentMisson at 2 or more, any rolled technique is accepted, including IDs ending
        // in 6.
        if (enemyList.presentMisson>=2)
        {
            randomIndex = UnityEngine.Random.Range(0, skillsList.skillsList.Length-1);
            option1TempID = skillsList.GetSkillID(randomIndex);
            Debug.Log("if");
        }
        else
        {
            // Before that, option 1 is redrawn until its ID does not end in 6.
            do
            {
                randomIndex = UnityEngine.Random.Range(0, skillsList.skillsList.Length-1);
                option1TempID = skillsList.GetSkillID(randomIndex);
                Debug.Log("else if");
                Debug.Log(UnityEngine.Random.Range(0, skillsList.skillsList.Length));
            }
            //当技能编号以6结尾时，说明是杀技，重新进行随机
            while (skillsList.GetSkillID(randomIndex)%10==6) ;
        }

        // Option 2 is redrawn until its ID does not end in 6 and differs from option 1, so the
        // first two cards never match.
        do { 
        randomIndex = UnityEngine.Random.Range(0, skillsList.skillsList.Length-1);
        option2TempID = skillsList.GetSkillID(randomIndex);
        Debug.Log("else if");
        Debug.Log(UnityEngine.Random.Range(0, skillsList.skillsList.Length));
        }
            while (skillsList.GetSkillID(randomIndex) % 10 == 6
            || option1TempID == option2TempID) ;


        randomIndex = UnityEngine.Random.Range(0, basicSkillsList.skillsList.Length-1);
        option3TempID = basicSkillsList.GetSkillID(randomIndex);

            // Random.Range(0,4) gives 0 to 3. Results 2 and 3 draw option 4 from basicSkillsList,
            // and 0 and 1 draw it from skillsList. That skillsList draw is not filtered, so it may
            // repeat option 1 or 2 or end in 6.
            if (UnityEngine.Random.Range(0,4)>=2)
        {
            randomIndex = UnityEngine.Random.Range(0, basicSkillsList.skillsList.Length-1);
            option4TempID = basicSkillsList.GetSkillID(randomIndex);
        }
        else
        {
            randomIndex = UnityEngine.Random.Range(0, skillsList.skillsList.Length-1);
            option4TempID = skillsList.GetSkillID(randomIndex);
        }
    }


    //UI美术资源配置
    public void OptionsGetUI()
    {
        // Cards 1 and 2 read skillsList by ID and card 3 reads basicSkillsList by ID. This must
        // run after OptionsIDGenerate and the value rolls.
        optionName1.text = skillsList.GetSkillName(option1TempID);
        optionName2.text = skillsList.GetSkillName(option2TempID);
        optionName3.text = basicSkillsList.GetSkillName(option3TempID);
        optionName4.text = basicSkillsList.GetSkillName(3);

        optionIcon1.sprite = skillsList.GetSkillIcon(option1TempID);
        optionIcon2.sprite = skillsList.GetSkillIcon(option2TempID);
        optionIcon3.sprite = basicSkillsList.GetSkillIcon(option3TempID);
        optionIcon4.sprite = basicSkillsList.GetSkillIcon(3);


        optionValue1.text = optionValueInt1.ToString();
        optionValue2.text = optionValueInt2.ToString();
        optionValue3.text = optionValueInt3.ToString();
        optionValue4.text = optionValueInt4.ToString();

        explain1.text = skillsList.GetSkillBrifExplain(option1TempID);
        explain2.text = skillsList.GetSkillBrifExplain(option2TempID);
        explain3.text = basicSkillsList.GetSkillBrifExplain(option3TempID);
        explain4.text = basicSkillsList.GetSkillBrifExplain(3);

    }

    /// <summary>
    /// Each option's rolled value, as its card shows it, is what the branches below add or set.
    /// Setting isAccecpted first stops Update from rebuilding SayWords.
    /// </summary>
    public void OnAcceptBtnClicked()
    {
        isAccecpted = true;
        switch (optionSelected)
        {
            case (1):
                // The units digit of a technique ID picks the slot: 1 attack, 2 defense, 3 break,
                // 4 dodge, 5 charge, 6 unique. If the slot already holds the same ID, its value
                // grows. Otherwise the new ID replaces the old one and the value restarts. For
                // example, holding 31 at value 2 and choosing 31 rolled at 1 gives 3, while choosing
                // 41 rolled at 1 gives 41 at value 1.
                switch (option1TempID % 10)
                {
                    case (1):
                        //原技能存在
                        if (mainCharacter.attack_Effect_Num == option1TempID)
                        {
                            mainCharacter.attack_Effect_Value += optionValueInt1;
                        }
                        //原技能不存在
                        else
                        {
                            mainCharacter.attack_Effect_Num = option1TempID;
                            mainCharacter.attack_Effect_Value = optionValueInt1;
                        }
                        break;
                    case (2):
                        if (mainCharacter.defense_Effect_Num == option1TempID)
                        {
                            mainCharacter.defense_Effect_Value += optionValueInt1;
                        }
                        else
                        {
                            mainCharacter.defense_Effect_Num = option1TempID;
                            mainCharacter.defense_Effect_Value = optionValueInt1;
                        }
                        break;
                    case (3):
                        if (mainCharacter.break_Effect_Num == option1TempID)
                        {
                            mainCharacter.break_Effect_Value += optionValueInt1;
                        }
                        else
                        {
                            mainCharacter.break_Effect_Num = option1TempID;
                            mainCharacter.break_Effect_Value = optionValueInt1;
                        }
                        break;
                    case (4):
                        if (mainCharacter.dodge_Effect_Num == option1TempID)
                        {
                            mainCharacter.dodge_Effect_Value += optionValueInt1;
                        }
                        else
                        {
                            mainCharacter.dodge_Effect_Num = option1TempID;
                            mainCharacter.dodge_Effect_Value = optionValueInt1;
                        }
                        break;
                    case (5):
                        if (mainCharacter.charge_Effect_Num == option1TempID)
                        {
                            mainCharacter.charge_Effect_Value += optionValueInt1;
                        }
                        else
                        {
                            mainCharacter.charge_Effect_Num = option1TempID;
                            mainCharacter.charge_Effect_Value = optionValueInt1;
                        }
                        break;
                    case (6):
                        if (mainCharacter.unique_Effect_Num == option1TempID)
                        {
                            mainCharacter.unique_Effect_Value += optionValueInt1;
                        }
                        else
                        {
                            mainCharacter.unique_Effect_Num = option1TempID;
                            mainCharacter.unique_Effect_Value = optionValueInt1;
                        }
                        break;
                    // A units digit of 0, such as ID 20, changes nothing. Digits 7 to 9 match no
                    // case and also change nothing.
                    case (0):
                        Debug.Log("1选项取余后效果值为0！");
                        break;
                }
                break;
            // Option 2 follows the same slot rule as option 1, with option2TempID and
            // optionValueInt2.
            case (2):
                switch (option2TempID % 10)
                {
                    case (1):
                        //原技能存在
                        if (mainCharacter.attack_Effect_Num == option2TempID)
                        {
                            mainCharacter.attack_Effect_Value += optionValueInt2;
                        }
                        //原技能不存在
                        else
                        {
                            mainCharacter.attack_Effect_Num = option2TempID;
                            mainCharacter.attack_Effect_Value = optionValueInt2;
                        }
                        break;
                    case (2):
                        if (mainCharacter.defense_Effect_Num == option2TempID)
                        {
                            mainCharacter.defense_Effect_Value += optionValueInt2;
                        }
                        else
                        {
                            mainCharacter.defense_Effect_Num = option2TempID;
                            mainCharacter.defense_Effect_Value = optionValueInt2;
                        }
                        break;
                    case (3):
                        if (mainCharacter.break_Effect_Num == option2TempID)
                        {
                            mainCharacter.break_Effect_Value += optionValueInt2;
                        }
                        else
                        {
                            mainCharacter.break_Effect_Num = option2TempID;
                            mainCharacter.break_Effect_Value = optionValueInt2;
                        }
                        break;
                    case (4):
                        if (mainCharacter.dodge_Effect_Num == option2TempID)
                        {
                            mainCharacter.dodge_Effect_Value += optionValueInt2;
                        }
                        else
                        {
                            mainCharacter.dodge_Effect_Num = option2TempID;
                            mainCharacter.dodge_Effect_Value = optionValueInt2;
                        }
                        break;
                    case (5):
                        if (mainCharacter.charge_Effect_Num == option2TempID)
                        {
                            mainCharacter.charge_Effect_Value += optionValueInt2;
                        }
                        else
                        {
                            mainCharacter.charge_Effect_Num = option2TempID;
                            mainCharacter.charge_Effect_Value = optionValueInt2;
                        }
                        break;
                    case (6):
                        if (mainCharacter.unique_Effect_Num == option2TempID)
                        {
                            mainCharacter.unique_Effect_Value += optionValueInt2;
                        }
                        else
                        {
                            mainCharacter.unique_Effect_Num = option2TempID;
                            mainCharacter.unique_Effect_Value = optionValueInt2;
                        }
                        break;
                    case (0):
                        Debug.Log("1选项取余后效果值为0！");
                        break;
                }
                break;
            // Basic IDs: 0 adds the value to attack_Damage, for example 2 gives +2. 1 adds five
            // times the value to hp, for example 3 gives +15. 2 strengthens a random filled slot.
            // For 0 and 1, SayWords keeps the text Update last built.
            case (3):
                switch (option3TempID)
                {
                    case (0):
                        mainCharacter.attack_Damage += optionValueInt3;
                        break;
                    case (1):
                        mainCharacter.hp += 5*optionValueInt3;
                        break;
                    case (2):
                        // playerSECount was counted when the panel opened, and it bounds the
                        // random index below.
                        if (playerSECount > 0)
                        {
                            saySkillStyle = "{b}{size=70}你的技能效果";
                            saySkillValue = $"{optionValueInt3}点！{{/size}}{{/b}}";
                            //如果玩家有技能SE，则随机为玩家一个技能SE+1
                            Debug.Log("为玩家随机选择一个效果进行增强!");


                            // The index runs from 0 to count minus 1. For example, with the attack
                            // and dodge slots filled, seTempList is [1,4], and either slot's value
                            // grows by optionValueInt3.
                            switch (seTempList[Random.Range(0, playerSECount)])
                            {
                                //攻击SE
                                case (1):
                                    mainCharacter.attack_Effect_Value += optionValueInt3;
                                    saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.attack_Effect_Num) + "提升了";
                                    break;
                                //防守SE
                                case (2):
                                    mainCharacter.defense_Effect_Value += optionValueInt3;
                                    saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.defense_Effect_Num) + "提升了";
                                    break;
                                //破招SE
                                case (3):
                                    mainCharacter.break_Effect_Value += optionValueInt3;
                                    saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.break_Effect_Num) + "提升了";
                                    break;
                                //抢跑SE
                                case (4):
                                    mainCharacter.dodge_Effect_Value += optionValueInt3;
                                    saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.dodge_Effect_Num) + "提升了";
                                    break;
                                //引导SE
                                case (5):
                                    mainCharacter.charge_Effect_Value += optionValueInt3;
                                    saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.charge_Effect_Num) + "提升了";
                                    break;
                                //无SE的补丁
                                case (6):
                                    mainCharacter.unique_Effect_Value += optionValueInt3;
                                    saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.unique_Effect_Num) + "提升了";
                                    break;
                            }

                            // Written after isAccecpted is set, so Update no longer overwrites
                            // this message.
                            flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                            break;
                        }
                        else
                        {
                            // With no filled slot, attack_Damage grows by exactly 1, and a fixed
                            // message replaces SayWords.
                            mainCharacter.attack_Damage ++;

                            flowchart.SetStringVariable("SayWords", "你的攻击力提升了1点！");
                        }
                        break;
                }
                break;
            case (4):
                // IDs above 10 are techniques and use the same slot rule as options 1 and 2. IDs
                // of 10 or below are basic entries and are handled like option 3.
                if (option4TempID > 10)
                {
                    switch (option4TempID % 10)
                    {
                        case (1):
                            //原技能存在
                            if (mainCharacter.attack_Effect_Num == option4TempID)
                            {
                                mainCharacter.attack_Effect_Value += optionValueInt4;
                            }
                            //原技能不存在
                            else
                            {
                                mainCharacter.attack_Effect_Num = option4TempID;
                                mainCharacter.attack_Effect_Value = optionValueInt4;
                            }
                            break;
                        case (2):
                            if (mainCharacter.defense_Effect_Num == option4TempID)
                            {
                                mainCharacter.defense_Effect_Value += optionValueInt4;
                            }
                            else
                            {
                                mainCharacter.defense_Effect_Num = option4TempID;
                                mainCharacter.defense_Effect_Value = optionValueInt4;
                            }
                            break;
                        case (3):
                            if (mainCharacter.break_Effect_Num == option4TempID)
                            {
                                mainCharacter.break_Effect_Value += optionValueInt4;
                            }
                            else
                            {
                                mainCharacter.break_Effect_Num = option4TempID;
                                mainCharacter.break_Effect_Value = optionValueInt4;
                            }
                            break;
                        case (4):
                            if (mainCharacter.dodge_Effect_Num == option4TempID)
                            {
                                mainCharacter.dodge_Effect_Value += optionValueInt4;
                            }
                            else
                            {
                                mainCharacter.dodge_Effect_Num = option4TempID;
                                mainCharacter.dodge_Effect_Value = optionValueInt4;
                            }
                            break;
                        case (5):
                            if (mainCharacter.charge_Effect_Num == option4TempID)
                            {
                                mainCharacter.charge_Effect_Value += optionValueInt4;
                            }
                            else
                            {
                                mainCharacter.charge_Effect_Num = option4TempID;
                                mainCharacter.charge_Effect_Value = optionValueInt4;
                            }
                            break;
                        case (6):
                            if (mainCharacter.unique_Effect_Num == option4TempID)
                            {
                                mainCharacter.unique_Effect_Value += optionValueInt4;
                            }
                            else
                            {
                                mainCharacter.unique_Effect_Num = option4TempID;
                                mainCharacter.unique_Effect_Value = optionValueInt4;
                            }
                            break;
                        case (0):
                            Debug.Log("4选项大于10，取余后效果值为0！");
                            break;
                    }
                }
                else
                {
                    switch (option4TempID)
                    {
                        case (0):
                            mainCharacter.attack_Damage += optionValueInt4;
                            break;
                        case (1):
                            mainCharacter.hp += 5 * optionValueInt4;
                            break;
                        case (2):
                            saySkillStyle = "{b}{size=70}你的技能效果";
                            saySkillValue = $"{optionValueInt4}点！{{/size}}{{/b}}";
                            if (playerSECount > 0)
                            {

                                //如果玩家有技能SE，则随机为玩家一个技能SE+1
                                Debug.Log("为玩家随机选择一个效果进行增强!");


                                switch (seTempList[Random.Range(0, playerSECount)])
                                {
                                    //攻击SE
                                    case (1):
                                        mainCharacter.attack_Effect_Value += optionValueInt4;
                                        saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.attack_Effect_Num) + "提升了";
                                        break;
                                    //防守SE
                                    case (2):
                                        mainCharacter.defense_Effect_Value += optionValueInt4;
                                        saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.defense_Effect_Num) + "提升了";
                                        break;
                                    //破招SE
                                    case (3):
                                        mainCharacter.break_Effect_Value += optionValueInt4;
                                        saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.break_Effect_Num) + "提升了";
                                        break;
                                    //抢跑SE
                                    case (4):
                                        mainCharacter.dodge_Effect_Value += optionValueInt4;
                                        saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.dodge_Effect_Num) + "提升了";
                                        break;
                                    //引导SE
                                    case (5):
                                        mainCharacter.charge_Effect_Value += optionValueInt4;
                                        saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.charge_Effect_Num) + "提升了";
                                        break;
                                    //无SE的补丁
                                    case (6):
                                        mainCharacter.unique_Effect_Value += optionValueInt4;
                                        saySkillName = skillsList.GetSkillNameAndColor(mainCharacter.unique_Effect_Num) + "提升了";
                                        break;
                                }

                                flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                            }
                            else
                            {
                                // Unlike option 3, the fallback here adds the rolled value to
                                // attack_Damage. For example, 3 gives +3, and the message reports
                                // 3 points.
                                saySkillStyle = "{b}{size=70}你的攻击力";
                                saySkillName = "提升了";
                                saySkillValue = $"{optionValueInt4}点！{{/size}}{{/b}}";
                                mainCharacter.attack_Damage += optionValueInt4;
                                flowchart.SetStringVariable("SayWords", saySkillStyle + saySkillName + saySkillValue);
                            }
                            break;
                        default:
                            break;
                    }
                }
                break;
            default:
                break;
        }

        // Resumes the scaled time that OnEnable paused, then sets the Fungus boolean "IsUpdated"
        // so the flowchart can see that the level-up finished.
        Time.timeScale = 1;
        flowchart.SetBooleanVariable("IsUpdated", true);



    }


}
