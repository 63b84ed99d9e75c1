using UnityEngine;
using UnityEngine.UI;

public class UICharacterChoose : MonoBehaviour
{
    public string skinName;
    public int levelNeeded;

    public Sprite icon;
    public Image iconHolder;
    public GameObject selected;
    public GameObject select;
    public bool isFree;

    [Space]
    public GameObject locked;
    public GameObject unlocked;
    public Button button;
    bool isUnlocked
    {
        get
        {
            if (PlayerPrefs.GetInt(skinName, 0) == 1)
            {
                return true;
            }
            return false;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(skinName, 1);
            }
            else
            {
                PlayerPrefs.SetInt(skinName, 0);
            }
        }
    }
    private void Awake()
    {
        iconHolder.sprite = icon;
        button.interactable = true;
    }
    void Start()
    {
        locked.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load("视频解锁2", typeof(Sprite)) as Sprite;
        locked.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        locked.transform.GetChild(0).localPosition = new Vector3(0, -76f);
        if (skinName == "Orange")
        {
            isFree = true;
        }
        else
        {
            isFree = false;
        }
    }
    public void SetSkin()
    {
        if (isFree)
        {
            PlayerPrefs.SetString("skin", skinName);
            SetTheme.instance.SetPlayerSkin();
            SetTheme.instance.UpdateButtons(skinName);
        }
        else if (isUnlocked)
        {
            PlayerPrefs.SetString("skin", skinName);
            SetTheme.instance.SetPlayerSkin();
            SetTheme.instance.UpdateButtons(skinName);
        }
        else
        {
            FindObjectOfType<ButtonAD>().OnClick(UnlockedByVedioCallBack);

        }

    }
    public void UnlockedByVedioCallBack()
    {
        isUnlocked = true;
        PlayerPrefs.SetString("skin", skinName);
        SetTheme.instance.SetPlayerSkin();
        SetTheme.instance.UpdateButtons(skinName);
    }
    public void UpdateState(string currentSkin)
    {
        if (currentSkin == skinName)
        {
            select.SetActive(false);
            selected.SetActive(true);
        }
        else
        {
            select.SetActive(true);
            selected.SetActive(false);
        }

        if (isFree)
        {
            unlocked.SetActive(true);
            locked.SetActive(false);
        }
        else if (isUnlocked)
        {
            unlocked.SetActive(true);
            locked.SetActive(false);
        }
        else
        {
            unlocked.SetActive(false);
            locked.SetActive(true);
        }
    }
}
