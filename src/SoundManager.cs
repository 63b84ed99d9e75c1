using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public AudioSource player;
    void Awake()
    {
        UpdateSounds();
    }
    public void UpdateSounds()
    {
        if (PlayerPrefs.GetString("sound", "true") == "true")
        {
            player.volume = 1;
        }
        else
        {
            player.volume = 0;
        }
    }

}
