using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    [HideInInspector]
    public int level;
    [HideInInspector]
    public float levelDistance;
    public BoxCollider2D deathZone;
    public GameObject playerInput;
    public ParticleSystem confetti;
    private Transform winBoundary;
    private Transform player;
    private UIScore UIScore;
    public List<Transform> enemies = new List<Transform>();
    [Header("Background")]
    public Sprite[] backgrounds;
    public SpriteRenderer bg;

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

        int randSprite = UnityEngine.Random.Range(0, backgrounds.Length);
        bg.sprite = backgrounds[randSprite];

        level = Convert.ToInt32(SceneManager.GetActiveScene().name);

        winBoundary = GameObject.FindGameObjectWithTag("Finish").transform;
        player = FindObjectOfType<Player>().transform;
        this.UIScore = FindObjectOfType<UIScore>();
        deathZone.size = new Vector2(winBoundary.position.x + 20, 46);
        deathZone.offset = new Vector2((winBoundary.position.x + 20) / 2 - 5, 8);

        levelDistance = winBoundary.position.x;
    }

    private void Update()
    {
        SendInfoToUI();
    }

    private void SendInfoToUI()
    {
        float distance = player.position.x;
        float completion = distance / levelDistance;
        UIScore.SetSlider(completion);
    }
    public void PlayerWon()
    {
        PlayerPrefs.SetInt("lastLevel", level + 1);
        playerInput.SetActive(false);
        StartCoroutine(WonActions());
        confetti.Play();
    }
    public void PlayerLost()
    {
        player.gameObject.GetComponent<Collider2D>().enabled = false;
        LevelLoader.instance.LoadLevel(level);
    }
    IEnumerator WonActions()
    {
        SDKManager.Instance.AdShowRequest_Unity(ADSort.IMAGE, 1);

        yield return new WaitForSeconds(3f);
        LevelLoader.instance.LoadLevel(level);
    }
    public Transform ClosestEnemy(Vector2 arrowPos)
    {
        float distance = Mathf.Infinity;
        Transform closestEnemy = null;
        if (enemies == null)
            return null;
        foreach (Transform enemy in enemies)
        {
            if (enemy != null)
            {
                float currentDistance = Vector2.Distance(arrowPos, enemy.position);

                if (currentDistance < distance)
                {
                    distance = currentDistance;
                    closestEnemy = enemy;
                }
            }
        }
        enemies.Remove(closestEnemy);
        return closestEnemy;
    }
    public void SkipLevel()
    {
        FindObjectOfType<ButtonAD>().OnClick(SkipAfterAdsCallBack);

    }
    public void SkipAfterAdsCallBack()
    {
        PlayerPrefs.SetInt("lastLevel", level + 1);
        playerInput.SetActive(false);
        LevelLoader.instance.LoadLevel(level);

    }
    public void SkipAfterAds(bool completed = true)
    {
        PlayerPrefs.SetInt("lastLevel", level + 1);
        playerInput.SetActive(false);
        LevelLoader.instance.LoadLevel(level);
    }
}
