/*
 * Drives the battle HUD, buff icons, timer, background and LeanTester timeout through host
 * commands, then asserts on the components' wired fields. Flowchart variables are set by name and
 * a frame is run so Update can read them.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleScreenTests : SceneTests
{
    [Fact]
    public void HudTakesTheMissionsEnemyAndMirrorsTheSlots()
    {
        UI_Manager ui = Get<UI_Manager>("UI_Manager");
        // Closing and reopening sends OnEnable, where the HUD takes the enemy of the current
        // mission.
        Run("mission 2", "close UI_Manager", "open UI_Manager");
        Assert.Same(host.enemyList.enemyList[2], ui.enemyNow);
        Assert.False(ui.pSEM1.activeSelf);

        // Enemy 2 holds 软肋 at 1, so an enemy value of 1 keeps the family colour.
        Run("set PlayerSE1 31", "set PSE_Value1 2", "set EnemySE3 33", "set ESE_Value3 1",
            "set PlayerDamage 7.5", "set P31ComboTime 3", "set EShield 2", "set P16CD 2", "frame");
        // After one frame, slot 1 holds 31 and is shown, while slot 2, never set, stays hidden.
        Assert.True(ui.pSEM1.activeSelf);
        Assert.False(ui.pSEM2.activeSelf);
        Assert.Equal("连击", ui.pSE1.text);
        Assert.Equal(host.skillsList.color3, ui.pSE1.color);
        Assert.Equal("2", ui.pSEV1.text);
        Assert.Equal(Color.green, ui.pSEV1.color);
        Assert.Equal("软肋", ui.eSE3.text);
        Assert.Equal(host.skillsList.color3, ui.eSEV3.color);
        Assert.Equal("7.5", ui.pDamage.text);
        Assert.Equal("3", ui.pComboValue.text);
        Assert.True(ui.eShield.activeSelf);
        Assert.False(ui.pShield.activeSelf);
        Assert.True(ui.playerUniqueCD.activeSelf);

        // Setting a slot back to 0 hides its row on the next frame.
        Run("set PlayerSE1 0", "frame");
        Assert.False(ui.pSEM1.activeSelf);
    }

    [Fact]
    public void BuffIconsFollowTheirVariablesEachSideItsOwn()
    {
        BuffManager buffs = Get<BuffManager>("BuffManager");
        Run("set P41PoisonRound 2", "set P41PoiDamage 3", "set E41PoiDamage 5", "set PlayerSE4 34",
            "set E16Round 1", "set P46FarSeer 1", "set P46Updated true", "frame");
        Assert.True(buffs.pSnakePoisonDebuff.activeSelf);
        Assert.False(buffs.eSnakePoisonDebuff.activeSelf);
        Assert.Equal("3", buffs.pPoiDamaged.text);
        Assert.Equal("5", buffs.ePoiDamaged.text);
        Assert.True(buffs.pCatbackBuff.activeSelf);
        Assert.True(buffs.eTigerBuff.activeSelf);
        Assert.Equal("1", buffs.eTiger.text);
        Assert.True(buffs.pSnakeUpEyeBuff.activeSelf);

        // When the eye ends, the upgraded icon keeps its last state.
        Run("set P46FarSeer 0", "set P46Updated false", "frame");
        // The plain eye icon follows P46FarSeer, while the upgraded one stays as it was.
        Assert.False(buffs.pSnakeEyeBuff.activeSelf);
        Assert.True(buffs.pSnakeUpEyeBuff.activeSelf);
    }

    [Fact]
    public void TimerCountsFixedStepsUntilPausedAndNamesExtraStages()
    {
        TimerWatch timer = Get<TimerWatch>("TimerWatch");
        // 3075 frames of 0.02 s make 61.5 s, one minute 1.5 seconds, so the text starts "01:01:5".
        Run("frame 3075");
        Assert.StartsWith("01:01:5", timer.timerText.text);
        string paused = timer.timerText.text;
        Assert.Equal("计时面板", timer.buttonText.text);

        Run("click TimerWatch TimerPause", "mission 9", "frame 10");
        Assert.Equal(paused, timer.timerText.text);
        Assert.Equal("第2关", timer.buttonText.text);

        // After a reset, one frame adds 0.02 s, shown as "00:00:020".
        Run("click TimerWatch ResetTimer", "frame");
        Assert.Equal("00:00:020", timer.timerText.text);

        Run("click TimerWatch SwitchTimerActive");
        Assert.True(timer.panel.activeSelf);
        Run("click TimerWatch SwitchTimerActive");
        Assert.False(timer.panel.activeSelf);
    }

    [Fact]
    public void BackgroundFollowsTheMissionWhenEnabled()
    {
        Level_BG_Manager bg = Get<Level_BG_Manager>("Level_BG_Manager");
        Run("mission 3", "close Level_BG_Manager", "open Level_BG_Manager");
        Assert.Equal("bg3", bg.level_BG_Image_Middle.sprite.name);

        // With only two sprites, mission 3 shows bg1.
        bg.bgSprites = new[] { bg.bgSprites[0], bg.bgSprites[1] };
        Run("close Level_BG_Manager", "open Level_BG_Manager");
        Assert.Equal("bg1", bg.level_BG_Image_Middle.sprite.name);

        // Mission 8 must still land on one of the two sprites.
        Run("mission 8", "close Level_BG_Manager", "open Level_BG_Manager");
        Assert.Contains(bg.level_BG_Image_Middle.sprite, bg.bgSprites);
    }

    [Fact]
    public void LeanTesterReportsOnlyTestsUnfinishedAtTheTimeout()
    {
        // LeanTest keeps its counters in static fields, so they are reset here or an earlier run
        // would leak in.
        LeanTest.testsFinished = false;
        LeanTest.passes = LeanTest.fails = 0;
        LeanTest.expected = 2;
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            // 740 frames are 14.8 s and no timeout is logged yet; 20 more make 15.2 s and it is,
            // so the timeout lies between.
            Run("open LeanTester", "click LeanTest expect true", "frame 740");
            Assert.DoesNotContain("timed out", log.ToString());
            Run("frame 20");
            Assert.Contains("<b>Tests timed out!</b>", log.ToString());
            Assert.Contains("passed 1, failed 0", log.ToString());

            log.GetStringBuilder().Clear();
            host = new SceneHost();
            // The counters still hold one pass from above, so this fail makes 2 of 2 expected,
            // testsFinished becomes true and no timeout follows.
            Run("open LeanTester", "click LeanTest expect false", "frame 800");
            Assert.DoesNotContain("timed out", log.ToString());
        }
        finally
        {
            // Restored in finally so a failed assert does not leave later output going to the
            // buffer.
            Console.SetOut(console);
        }
    }
}
