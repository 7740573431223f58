/*
 * Shows a tooltip panel when a button is held longer than Ping seconds, and fills its title and
 * detail texts from skill data. Callers pass true to LongPress on press and false on release.
 * Update measures the hold on unscaled time. Once the threshold passes, it fills the texts for the
 * level-up option numbered updateBtnNumber and shows longPressUI. The other public methods fill
 * the same texts directly: one from effect IDs stored in Fungus integer variables, one from fixed
 * text for six basic actions.
 */
using UnityEngine;
using Fungus;
using UnityEngine.UI;

public class LongPressController : MonoBehaviour
{
    //长按间隔感应时长
    public float Ping = 0.4f;

    /// <summary>
    /// Source of option1TempID to option4TempID, which OnOptionsLongPressed turns into tooltip
    /// text.
    /// </summary>
    public SkillUpUI_Manager skillUpUI_Manager;
    /// <summary>
    /// Which level-up card (1 to 4) this controller describes. Any other value only clears
    /// uniqueDetail and leaves title and detail unchanged.
    /// </summary>
    public int updateBtnNumber;


    /// <summary>
    /// When true, OnSEBtnLongPressed reads the EnemySE1 to EnemySE6 variables instead of PlayerSE1
    /// to PlayerSE6.
    /// </summary>
    public bool isEnemysBtn;
    /// <summary>
    /// Shown when the hold passes the threshold, and hidden only by a release that comes before it.
    /// </summary>
    public GameObject longPressUI;
    public Flowchart flowchart;
    public SO_Skills_List skillsList;
    public SO_Skills_List basicSkillsList;

    public Text title;
    public Text detail;
    public Text uniqueDetail;

    //ispointerdown
    private bool IsStart;
    //当前时间
    private float LastTime;


    // Update is called once per frame
    void Update()
    {
        if (IsStart)
        {
            // Unscaled time keeps counting while Time.timeScale is 0, which SkillUpUI_Manager sets
            // while its panel is open. For example, a press at 10.0 with Ping 0.4 fires on the
            // first frame after 10.4.
            if(Ping>0&&LastTime>0&&Time.unscaledTime-LastTime>Ping)
            {
                Debug.Log("长按触发");
                OnOptionsLongPressed(updateBtnNumber);
                longPressUI.SetActive(true);
                // Clearing both flags makes the tooltip fire once per press. A release after this
                // point finds LastTime at 0, so the panel stays open.
                IsStart = false;
                LastTime = 0;
            }
        }
    }

    public void LongPress(bool bStart)
    {
        IsStart = bStart;

        if (IsStart)
        {
            LastTime = Time.unscaledTime;
            Debug.Log("长按开始");
        }
        else
        {
            //抬起
            if (LastTime!=0)
            {
                LastTime = 0;
                longPressUI.SetActive(false);
                Debug.Log("长按取消");
            }
        }
    }

    public void OnSEBtnLongPressed(int idIdx)
    {
        int seID;

        // Indices 1 to 6 select a Fungus integer variable. Any other index gives 0, which leaves
        // every text unchanged.
        if (!isEnemysBtn)
        {
            switch (idIdx)
            {
                case 1:
                    seID = flowchart.GetIntegerVariable("PlayerSE1");
                    break;
                case 2:
                    seID = flowchart.GetIntegerVariable("PlayerSE2");
                    break;
                case 3:
                    seID = flowchart.GetIntegerVariable("PlayerSE3");
                    break;
                case 4:
                    seID = flowchart.GetIntegerVariable("PlayerSE4");
                    break;
                case 5:
                    seID = flowchart.GetIntegerVariable("PlayerSE5");
                    break;
                case 6:
                    seID = flowchart.GetIntegerVariable("PlayerSE6");
                    break;
                default:
                    seID = 0;
                    break;
            }
        }
        else
        {
            switch (idIdx)
            {
                case 1:
                    seID = flowchart.GetIntegerVariable("EnemySE1");
                    break;
                case 2:
                    seID = flowchart.GetIntegerVariable("EnemySE2");
                    break;
                case 3:
                    seID = flowchart.GetIntegerVariable("EnemySE3");
                    break;
                case 4:
                    seID = flowchart.GetIntegerVariable("EnemySE4");
                    break;
                case 5:
                    seID = flowchart.GetIntegerVariable("EnemySE5");
                    break;
                case 6:
                    seID = flowchart.GetIntegerVariable("EnemySE6");
                    break;
                default:
                    seID = 0;
                    break;
            }
        }

        if (seID!=0)
        {
            // The title is set before the ID is classified, so the return branch below still
            // changes the title.
            title.text = skillsList.GetSkillName(seID);
            
            // 针对系统技能的描述框修改
            if (seID%10==6)
            {
                // C# % keeps the dividend's sign, so -16 % 10 is -6. Negative IDs therefore skip
                // this branch and reach the seID < 0 case.
                detail.text = $"{skillsList.GetDetailExplain(seID)}\n{skillsList.GetSkillParaExplain(seID)}";
                
            }
            // 针对主角技能的描述框修改
            else if (seID>10)
            {
                uniqueDetail.text = "";
                detail.text = $"{skillsList.GetSkillBrifExplain(seID)}\n{skillsList.GetSkillParaExplain(seID)}";
            }
            //抗性描述
            else if (seID<0)
            {
                uniqueDetail.text = "";
                detail.text = $"{basicSkillsList.GetSkillBrifExplain(seID)}";

            }
            else
            {
                // IDs 1 to 10 that do not end in 6 change only the title; the detail texts keep
                // their previous content.
                return;
            }
        }
    }

    public void OnSkillBtnLongPressed(int idIdx)
    {
        // Cleared first so that every case, including default, drops any leftover unique text.
        uniqueDetail.text = "";

        switch (idIdx)
        {
            case 1:
                title.text = "攻";
                detail.text = "试图向敌人发起攻击。\n如果敌我双方同时使用“攻”，则会形成一次“<color=#FF6A6A>拼刀</color>”";
                break;
            case 2:
                title.text = "守";
                detail.text = "试图格挡敌方的攻击";
                break;
            case 3:
                title.text = "破";
                detail.text = "试图识破敌人的防守，使敌人在本回合无法再进行防守";
                break;
            case 4:
                title.text = "闪";
                detail.text = "试图闪开敌人的攻击，进入<color=#B2DFEE>拉开身位</color>判定：立即结束当前回合。" +
                    "\n如果敌人发动“攻”，则闪避敌人攻击。" +
                    "\n如果敌人发动“进”，则<color=#B2DFEE>拉开身位</color>判定为无效。";
                break;
            case 5:
                title.text = "进";
                detail.text = "贴近敌人，组织敌人拉开身位。" +
                    "\n如果敌人发动“闪”，使敌人本回合“守”和“闪”失效。";

                break;
            case 6:
                title.text = "杀";
                detail.text = "发动杀招，撼动敌人。" +
                    "\n发动此技能需要满足一定前提，并且一旦被敌人破解，则会付出血的代价。";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each option's texts come from the list it was drawn from: options 1 and 2 from skillsList,
    /// option 3 from the basic list, option 4 from skillsList when its ID is above 10.
    /// </summary>
    public void OnOptionsLongPressed(int optionSelectedID)
    {
        // Selection is by the updateBtnNumber field that Update passes in. For example,
        // option4TempID 23 reads skillsList and 1 reads basicSkillsList.
        uniqueDetail.text = "";

        switch (updateBtnNumber)
        {
            case 1:
                //SkillUpUI
                title.text = skillsList.GetSkillName(skillUpUI_Manager.option1TempID);
                detail.text = $"{skillsList.GetSkillBrifExplain(skillUpUI_Manager.option1TempID)}" +
                    $"\n\n{skillsList.GetSkillParaExplain(skillUpUI_Manager.option1TempID)}";
                break;
            case 2:
                title.text = skillsList.GetSkillName(skillUpUI_Manager.option2TempID);

                detail.text = $"{skillsList.GetSkillBrifExplain(skillUpUI_Manager.option2TempID)}" +
                   $"\n\n{skillsList.GetSkillParaExplain(skillUpUI_Manager.option2TempID)}";
                break;
            case 3:
                title.text = basicSkillsList.GetSkillName(skillUpUI_Manager.option3TempID);
                detail.text = $"{basicSkillsList.GetSkillBrifExplain(skillUpUI_Manager.option3TempID)}" +
                    $"\n\n{basicSkillsList.GetSkillParaExplain(skillUpUI_Manager.option3TempID)}"; 
                break;
            case 4:
                SO_Skills_List option4List = skillUpUI_Manager.option4TempID > 10 ? skillsList : basicSkillsList;
                title.text = option4List.GetSkillName(skillUpUI_Manager.option4TempID);
                detail.text = $"{option4List.GetSkillBrifExplain(skillUpUI_Manager.option4TempID)}" +
                    $"\n\n{option4List.GetSkillParaExplain(skillUpUI_Manager.option4TempID)}";
                break;

            default:
                break;
        }
    }

}
