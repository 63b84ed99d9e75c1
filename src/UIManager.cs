using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Sprite soundOn;
    public Sprite soundOff;
    public GameObject pausePanel;
    public  GameObject gamePanel;
    public GameObject themesPanel;
    public Text currentLevel;
    public Text nextLevel;

    [Header("Character Unlock")]
    public GameObject unlockPanel;
    public bool showAnimation;

    void Start()
    {
        int currentLvl = GameManager.instance.level;
        currentLevel.text = currentLvl.ToString();
        nextLevel.text = (currentLvl + 1).ToString();

        showAnimation = false;
        if (showAnimation)
        {
            unlockPanel.SetActive(true);
        }

       Pause();
    }
    public void Pause()
    {
        SDKManager.Instance.AdShowRequest_Unity(ADSort.IMAGE, 2);
        pausePanel.SetActive(true);
        Time.timeScale=0;
    }
    public void Resume()
    {
        SDKManager.Instance.AdShowRequest_Unity(ADSort.IMAGE, 2);
        pausePanel.SetActive(false);
        Time.timeScale=1;
    }
    public void OpenThemes()
    {
        pausePanel.SetActive(false);
        gamePanel.SetActive(false);
        themesPanel.SetActive(true);
    }
    public void CloseThemes()
    {
        pausePanel.SetActive(true);
        gamePanel.SetActive(true);
        themesPanel.SetActive(false);
    }
    public void SetSound()
    {
        if (PlayerPrefs.GetString("sound", "true") == "true")
        {
            PlayerPrefs.SetString("sound", "false");
        }
        else
        {
            PlayerPrefs.SetString("sound", "true");
        }
    }


}
