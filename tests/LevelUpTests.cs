/*
 * Drives the level-up panel and the long-press help buttons through host commands. Each check
 * opens the panel, runs a frame, may overwrite the rolled options, then selects and accepts,
 * reading the results from the shared main character asset and the flowchart variables.
 */
using UnityEngine;
using Xunit;

public class LevelUpTests : SceneTests
{
    SkillUpUI_Manager panel;
    SO_Characters main;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh panel and main
    /// reference; the frame lets Start run on the shown components.
    /// </summary>
    public LevelUpTests()
    {
        panel = Get<SkillUpUI_Manager>("SkillUpUI_Manager");
        main = host.mainCharacter;
        Run("frame");
    }

    [Fact]
    public void OpeningRollsFourOptionsByTheRulesFillsTheCardsAndPausesTime()
    {
        // A fixed seed makes the 40 rolls below repeat run to run.
        Random.InitState(1);
        // Two held effects are why playerSECount is expected to be 2.
        main.attack_Effect_Num = 31;
        main.unique_Effect_Num = 46;
        // Each reopen rolls again; the rules checked are that options 1 and 2 are never a slot 6
        // skill and differ, option 3 is 0, 1 or 2, and option 4 is never 3 or 47.
        for (int i = 0; i < 40; i++)
        {
            Run("close SkillUpUI_Manager", "open SkillUpUI_Manager", "frame");
            Assert.NotEqual(6, panel.option1TempID % 10);
            Assert.NotEqual(6, panel.option2TempID % 10);
            Assert.NotEqual(panel.option1TempID, panel.option2TempID);
            Assert.InRange(panel.option3TempID, 0, 2);
            Assert.NotEqual(3, panel.option4TempID);
            Assert.NotEqual(47, panel.option4TempID);
        }
        Assert.Equal(host.skillsList.GetSkillName(panel.option2TempID), panel.optionName2.text);
        Assert.Equal(host.basicSkillsList.GetSkillBrifExplain(panel.option3TempID), panel.explain3.text);
        Assert.Equal("随机", panel.optionName4.text);
        Assert.Equal(panel.optionValueInt1.ToString(), panel.optionValue1.text);
        Assert.Equal(2, panel.playerSECount);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SelectingAnOptionShowsItsBorderAndSayWordsAndOthersAreIgnored()
    {
        // Option 5 does not exist, so border 2 stays selected.
        Run("open SkillUpUI_Manager", "frame", "click SkillUpUI_Manager OptionSelected 2", "click SkillUpUI_Manager OptionSelected 5", "frame");
        Assert.True(panel.selectedBorder2.activeSelf);
        Assert.False(panel.selectedBorder1.activeSelf);
        Assert.True(panel.acceptBtn.activeSelf);
        Assert.Contains(host.skillsList.GetSkillName(panel.option2TempID) + " " + panel.optionValueInt2 + "】",
            host.flowchart.GetStringVariable("SayWords"));
    }

    [Fact]
    public void AcceptingATechniqueAppliesTheShownValueResumesTimeAndSignalsTheFlowchart()
    {
        Run("open SkillUpUI_Manager", "frame");
        // Overwritten after the frame that rolled them, so selecting and accepting use these
        // values.
        panel.option1TempID = 31;
        panel.optionValueInt1 = 3;
        Run("click SkillUpUI_Manager OptionSelected 1", "frame");
        Assert.Contains("连击 3】", host.flowchart.GetStringVariable("SayWords"));
        Run("click SkillUpUI_Manager OnAcceptBtnClicked");
        Assert.Equal(31, main.attack_Effect_Num);
        Assert.Equal(3, main.attack_Effect_Value);
        Assert.Equal(1, Time.timeScale);
        Assert.True(host.flowchart.GetBooleanVariable("IsUpdated"));

        // The same technique raises the slot; another one in that slot replaces it.
        Run("close SkillUpUI_Manager", "open SkillUpUI_Manager", "frame");
        panel.option4TempID = 31;
        panel.optionValueInt4 = 2;
        Run("click SkillUpUI_Manager OptionSelected 4", "click SkillUpUI_Manager OnAcceptBtnClicked");
        // The same skill again adds its value: 3 + 2 = 5.
        Assert.Equal(5, main.attack_Effect_Value);
        Run("close SkillUpUI_Manager", "open SkillUpUI_Manager", "frame");
        // 41 also sits in the attack slot, so it replaces 31 and the value starts again at 2.
        panel.option2TempID = 41;
        panel.optionValueInt2 = 2;
        Run("click SkillUpUI_Manager OptionSelected 2", "click SkillUpUI_Manager OnAcceptBtnClicked");
        Assert.Equal(41, main.attack_Effect_Num);
        Assert.Equal(2, main.attack_Effect_Value);
    }

    [Fact]
    public void BasicUpgradesAddAttackOrHpOrRaiseAHeldEffect()
    {
        Accept(3, 0, 2);
        Assert.Equal(7, main.attack_Damage);
        Accept(3, 1, 2);
        Assert.Equal(110, main.hp);

        // With no held effect, strengthening falls back to attack.
        Accept(4, 2, 3);
        Assert.Equal(10, main.attack_Damage);

        // Once break holds 33, ID 2 raises that effect by 2, from 0 to 2.
        main.break_Effect_Num = 33;
        Accept(3, 2, 2);
        Assert.Equal(2, main.break_Effect_Value);
        Assert.Equal("{b}{size=70}你的技能效果{color=#58FF71}软肋{/color}提升了2点！{/size}{/b}", host.flowchart.GetStringVariable("SayWords"));
    }

    /// <summary>
    /// Sets options 3 and 4 alike, so either option number accepts the same ID and value.
    /// </summary>
    void Accept(int option, int id, int value)
    {
        Run("close SkillUpUI_Manager", "open SkillUpUI_Manager", "frame");
        panel.option3TempID = panel.option4TempID = id;
        panel.optionValueInt3 = panel.optionValueInt4 = value;
        Run("click SkillUpUI_Manager OptionSelected " + option, "click SkillUpUI_Manager OnAcceptBtnClicked");
    }

    [Fact]
    public void HoldingOpensTheHelpOnceAndAnEarlyReleaseHidesIt()
    {
        LongPressController button = Get<LongPressController>("SkillButton");
        // Held for 10 frames then released: the help never shows, even after 20 more frames.
        Run("click SkillButton LongPress true", "frame 10", "click SkillButton LongPress false", "frame 20");
        Assert.False(button.longPressUI.activeSelf);

        Run("click SkillButton LongPress true", "frame 21");
        Assert.True(button.longPressUI.activeSelf);
        // Hidden by hand while still held; 30 more frames do not reopen it, so it opens once per
        // hold.
        button.longPressUI.SetActive(false);
        Run("frame 30", "click SkillButton LongPress false");
        Assert.False(button.longPressUI.activeSelf);
    }

    [Fact]
    public void SkillAndEffectButtonsShowTheirSkillsTexts()
    {
        LongPressController button = Get<LongPressController>("SkillButton");
        // The title stays "闪" after 9, so only 4 sets it.
        Run("click SkillButton OnSkillBtnLongPressed 4", "click SkillButton OnSkillBtnLongPressed 9");
        Assert.Equal("闪", button.title.text);

        Run("set PlayerSE1 31", "set EnemySE1 41", "set EnemySE6 46", "click PlayerSEButton OnSEBtnLongPressed 1");
        Assert.Equal("连击", button.title.text);
        Assert.Equal(host.skillsList.GetSkillBrifExplain(31) + "\n" + host.skillsList.GetSkillParaExplain(31), button.detail.text);

        // EnemySE2 was never set, so slot 2 leaves the texts from slot 6; the enemy button shows
        // the detail text where the player button shows the brief one.
        Run("click EnemySEButton OnSEBtnLongPressed 6", "click EnemySEButton OnSEBtnLongPressed 2");
        Assert.Equal("洞察", button.title.text);
        Assert.Equal(host.skillsList.GetDetailExplain(46) + "\n" + host.skillsList.GetSkillParaExplain(46), button.detail.text);
    }

    [Fact]
    public void HoldingAnOptionCardWhileThePanelPausesTimeShowsThatOptionsTexts()
    {
        Run("open SkillUpUI_Manager");
        panel.option4TempID = 22;
        AssertHoldShows("Option2", host.skillsList, panel.option2TempID);
        AssertHoldShows("Option3", host.basicSkillsList, panel.option3TempID);
        AssertHoldShows("Option4", host.skillsList, 22);
        // The option 4 ID picks the list: 22 reads skillsList, while 1 reads basicSkillsList.
        panel.option4TempID = 1;
        AssertHoldShows("Option4", host.basicSkillsList, 1);
    }

    void AssertHoldShows(string option, SO_Skills_List list, int id)
    {
        LongPressController button = Get<LongPressController>(option);
        button.longPressUI.SetActive(false);
        // 21 frames is long enough to open the help, as the hold test above shows.
        Run("click " + option + " LongPress true", "frame 21");
        Assert.True(button.longPressUI.activeSelf);
        Assert.Equal(list.GetSkillName(id), button.title.text);
        Assert.Equal(list.GetSkillBrifExplain(id) + "\n\n" + list.GetSkillParaExplain(id), button.detail.text);
    }
}
