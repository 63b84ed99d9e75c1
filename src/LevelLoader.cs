using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public static LevelLoader instance;
    public Animator transition;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this);
        }
    }
    void Start()
    {
        if (GameManager.instance.level != PlayerPrefs.GetInt("lastLevel", 1))
        {
            SceneManager.LoadScene(PlayerPrefs.GetInt("lastLevel", 1).ToString());
        }

    }
    public void Reload()
    {
        SDKManager.Instance.AdShowRequest_Unity(ADSort.IMAGE, 1);
        int buildIndex = GameManager.instance.level;

        StartCoroutine(Load(buildIndex.ToString()));

    }

    public void LoadLevel(int lvlID)
    {
         StartCoroutine(Load(lvlID.ToString()));
    }
    IEnumerator Load(string name)
    {
        transition.SetTrigger("transition");

        yield return new WaitForSeconds(.5f);

        SceneManager.LoadScene(name);
    }
}
