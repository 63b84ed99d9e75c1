using UnityEngine;
using UnityEngine.UI;

public class SetTheme : MonoBehaviour
{
    public static SetTheme instance;
    public Player player;
    public GameObject[] sets;
    public UICharacterChoose[] listOfButtons;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        string currentSkin = PlayerPrefs.GetString("skin", "Orange");
        UpdateButtons(currentSkin);
        SetPlayerSkin();
    }



    public void UpdateButtons(string currentSkin)
    {
        foreach (var item in listOfButtons)
        {
            item.UpdateState(currentSkin);
        }
    }
    public void SetPlayerSkin()
    {

        if (player.animator != null)
            Destroy(player.animator.gameObject);

        string currentSkin = PlayerPrefs.GetString("skin", "Orange");
        foreach (GameObject set in sets)
        {
            if (set.name == currentSkin)
            {
                player.animator = Instantiate(set, player.transform).GetComponent<Animator>();
                return;
            }
        }

        // DefaultSkin
        player.animator = Instantiate(sets[0], player.transform).GetComponent<Animator>();

    }
}
