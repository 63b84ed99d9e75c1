using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // Starts the game as the host does: build index 0, then one frame.
    static void Boot(int lastLevel = 1)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("lastLevel", lastLevel);
        SceneManager.scenes = Enumerable.Range(1, 10).Select(i => i.ToString()).ToArray();
        SceneManager.build = Level.Build;
        SceneManager.LoadScene(0);
        Engine.Frame(0.05f);
    }

    [Fact]
    public void LevelStartsPausedWithDeathZoneSizedToFinish()
    {
        Boot();
        GameManager game = GameManager.instance;
        Assert.Equal(1, game.level);
        Assert.Equal(40, game.levelDistance);
        Assert.Equal(60, game.deathZone.size.x);
        Assert.Equal(25, game.deathZone.offset.x);
        Assert.Equal("2", GameObject.Find("NextLevel").GetComponent<Text>().text);
        Assert.True(GameObject.Find("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GameResumesAtSavedLevel()
    {
        Boot(lastLevel: 3);
        Engine.Frame(0.05f);
        Assert.Equal("3", SceneManager.GetActiveScene().name);
        Assert.Equal(3, GameManager.instance.level);
    }
}
