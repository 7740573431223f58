/*
 * Adds up elapsed time in FixedUpdate while isVictory is false, shows it in timerText, and sets
 * the button label from the mission number. TimerPause stops the count, TimerPlay resumes it, and
 * ResetTimer zeroes it and resumes. SwitchTimerActive only shows or hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Fungus;

public class TimerWatch : MonoBehaviour
{
    public Text timerText;
    public GameObject panel;
    /// <summary>
    /// This tracks whether the panel is visible, not whether time is being counted.
    /// </summary>
    public bool isTimerActive = false;     //开始计时
    public bool isVictory = false;           //胜利

    public Text buttonText;
    public SO_EnemyList enemyList;

    private int hour, minute, second, millisecond;
    private float timeSpend = 0;

    void FixedUpdate()
    {
        if(!isVictory)
        {
            timeSpend = timeSpend + Time.fixedDeltaTime;
            hour = (int)timeSpend / 3600;
            minute = ((int)timeSpend - hour * 3600) / 60;
            second = (int)timeSpend - (hour * 3600) - minute*60;
            // For example, 75.25 s gives minute 1, second 15 and millisecond 250, shown as
            // "01:15:250". Hours are left out of the text, so 3700 s shows as "01:40:000".
            millisecond = (int)((timeSpend - (int)timeSpend)*1000);
            timerText.text = string.Format("{0:D2}:{1:D2}:{2:D3}",minute,second,millisecond);
        }
        if(enemyList.presentMisson >= 8)
        {
            // From mission 8 on, the label numbers stages from 1, so mission 9 shows stage 2.
            buttonText.text = "第" + (enemyList.presentMisson - 7).ToString() + "关";
        }
        else
        {
            buttonText.text = "计时面板";

        }
    }

    public void SwitchTimerActive()         //开关计时板
    {
        if(!isTimerActive)
        {
            panel.SetActive(true);
            isTimerActive = true;
        }
        else
        {
            panel.SetActive(false);
            isTimerActive = false;
        }
    }

    public void ResetTimer()              //清零
    {
        isVictory = false;
        timeSpend = 0;
    }

    public void TimerPlay()
    {
        isVictory = false;
    }

    public void TimerPause()
    {
        isVictory = true;
    }

}
