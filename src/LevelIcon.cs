/*
 * Drives one level button on the level-select screen. SetLock and SetUnLock set the lock image,
 * stars and two-digit level number, and OnClick starts the level only when it is unlocked. level
 * and starCount must be set before either call, as LevelSelect does.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;
public class LevelIcon : MonoBehaviour
{

    public Text levelText;
    public Image lockimage;
    public Image[] stars;
    public Image star;
    public int level;
    public int starCount;

    public bool islock;

    public Image levelImg;
    public Sprite unlockImage;
    public Sprite lockImage;

    public Text unlockText;

    public Image levelText1;
    public Image levelText2;
    public Sprite[] levelIcon;


    void Start()
    {

    }

    public void SetLock()
    {
        islock = true;
        SetLevelText();
        lockimage.enabled = true;
        star.transform.localScale = Vector3.zero;

        unlockText.text = string.Empty + level;
        unlockText.enabled = false;
        levelImg.sprite = lockImage;
        levelText.enabled = false;
    }
    public void SetUnLock()
    {
        islock = false;
        SetLevelText();
        lockimage.enabled = false;
        star.transform.localScale = Vector3.one;
        levelText.enabled = false;
        unlockText.enabled = false;
        levelText.text = string.Empty + level;
        levelImg.sprite = unlockImage;
        // Shows the first starCount star images; with starCount 2 and three stars, only the first
        // two are shown.
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < starCount)
            {
                stars[i].enabled = true;
            }
            else
            {
                stars[i].enabled = false;
            }
        }
    }
    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (!islock)
        {
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("ingame","Loading");
        }
    }
    void SetLevelText()
    {
        // Level 23 gives tens 2 and ones 3, picking levelIcon[2] and levelIcon[3]. Level 7 gives
        // tens 0 and hides the first digit, which nothing here shows again. Needs a level below
        // 100 and ten digit sprites.
        int tens = level / 10;
        if (tens == 0)
        {
            levelText1.gameObject.SetActive(false);
        }
        else
        {
            levelText1.sprite = levelIcon[tens];
        }
        levelText2.sprite = levelIcon[level % 10];
    }
}
