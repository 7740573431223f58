/*
 * Sets the middle background sprite when the object is enabled, choosing it from the mission index
 * in enemyList.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level_BG_Manager : MonoBehaviour
{
    public SO_EnemyList enemyList;
    public Image level_BG_Image_Middle;
    public Sprite[] bgSprites;

    private void OnEnable()
    {
        if (enemyList.presentMisson<=7)
        {
            // Missions 0 to 7 index the sprites directly, and an index past the array is clamped.
            // With 5 sprites, mission 6 uses index 4.
            if (enemyList.presentMisson> bgSprites.Length-1)
            {
                level_BG_Image_Middle.sprite = bgSprites[bgSprites.Length - 1];
            }
            else
            {
                level_BG_Image_Middle.sprite = bgSprites[enemyList.presentMisson];

            }
        }
        else
        {
            // Missions 8 and above use a random sprite. The int Range excludes its max, so every
            // index from 0 to Length-1 can be picked.
            level_BG_Image_Middle.sprite = bgSprites[UnityEngine.Random.Range(0,bgSprites.Length)];
        }
    }
}
