/*
 * Drives the game end to end through the same stubs: each test boots the level scenes with a
 * chosen saved level, sends messages to objects as taps and collisions, runs frames and checks
 * objects, saved settings and the active scene. Engine state is static (object list, time, scenes
 * and the PlayerPrefs file), so the tests cannot run side by side. Each test starts by clearing
 * saved settings and loading scene "1", whose load destroys the previous test's objects. Frames
 * are 0.05 seconds, and Time.time advances only while Time.timeScale is non-zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // Starts the game as the host does, with lastLevel saved.
    static void Boot(int lastLevel = 1)
    {
        // Clearing first keeps a skin, background or sound choice saved by an earlier test from
        // leaking in.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("lastLevel", lastLevel);
        Level.StartGame();
    }

    // A tap or a click as the host delivers it, then a frame.
    static void Tap(string name, string method, object value = null)
    {
        Find(name).SendMessage(method, value);
        Engine.Frame(0.05f);
    }

    static void Wait(float seconds)
    {
        // Runs 0.05-second frames until their sum reaches seconds: Wait(1) is about 20 frames,
        // Wait(4) about 80.
        for (float waited = 0; waited < seconds; waited += 0.05f)
            Engine.Frame(0.05f);
    }

    /// <summary>
    /// Returns the first object of that name, inactive ones included, or null when there is none.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    /// <summary>
    /// Looked up each time, since a reload replaces the player object.
    /// </summary>
    static Player Player => Object.FindObjectOfType<Player>();
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void LevelStartsPausedWithDeathZoneSizedToFinish()
    {
        Boot();
        GameManager game = GameManager.instance;
        Assert.Equal(1, game.level);
        // Level 1's finish is at x 10 * (1 + 3) = 40.
        Assert.Equal(40, game.levelDistance);
        Assert.Equal(60, game.deathZone.size.x);
        Assert.Equal(25, game.deathZone.offset.x);
        Assert.Equal("2", Get<Text>("NextLevel").text);
        Assert.Equal("Level 1", Get<Text>("LevelText").text);
        // Because a level starts paused, later tests tap Resume before waiting on timed steps.
        Assert.True(Find("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GameResumesAtSavedLevel()
    {
        Boot(lastLevel: 3);
        // A load asked for during Boot's frame is only built at the start of the next frame, so
        // this extra frame must run before scene "3" can be checked.
        Engine.Frame(0.05f);
        Assert.Equal("3", Scene);
        Assert.Equal(3, GameManager.instance.level);
    }

    [Fact]
    public void ProgressBarFollowsPlayer()
    {
        Boot();
        // The player starts at x 0 and level 1's finish is at x 40, so x 10 is a quarter of the
        // way; the frame lets the progress bar update.
        Player.transform.position = new Vector3(10, 5);
        Engine.Frame(0.05f);
        Assert.Equal(0.25f, Get<Slider>("Progress").normalizedValue);
    }

    [Fact]
    public void RopeHooksToReadyNodeAndSwingsUntilReleased()
    {
        Boot();
        // Node1 at (10, 15) is the first node ahead of the nodes point at (5, 5), so it is the one
        // marked ready.
        Assert.True(Find("Ready1").activeSelf);
        Tap("Player", "GrabRope");
        var joint = Player.GetComponent<DistanceJoint2D>();
        Assert.True(joint.enabled);
        Assert.Equal("Node1", joint.connectedBody.name);
        Assert.Equal("nodeActive", Get<SpriteRenderer>("Node1").sprite.name);
        // The rope's first point is Node1's position.
        Assert.Equal(new Vector3(10, 15), Player.GetComponent<LineRenderer>().positions[0]);
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.x > 0);

        // Putting the player on one side of the node and then the other, each time with a frame,
        // checks that swinging keeps changing the velocity while hooked.
        Player.transform.position = new Vector3(15, 5);
        Engine.Frame(0.05f);
        Player.transform.position = new Vector3(5, 5);
        Vector2 before = Player.GetComponent<Rigidbody2D>().velocity;
        Engine.Frame(0.05f);
        Assert.NotEqual(before, Player.GetComponent<Rigidbody2D>().velocity);

        Tap("Player", "ReleaseRope");
        Assert.False(joint.enabled);
        Assert.Equal(Vector3.zero, Player.GetComponent<LineRenderer>().positions[1]);
        Assert.Equal(Quaternion.identity, Player.transform.rotation);
    }

    /// <summary>
    /// A collision whose contact normal points straight up, the same shape the console's hit
    /// command builds for a hit from above.
    /// </summary>
    static void Hit(string name) =>
        Tap("Player", "OnCollisionEnter2D", new Collision2D { gameObject = Find(name), normal = new Vector2(0, 1) });

    [Fact]
    public void GroundReleasesRopeAndPlatformBounces()
    {
        Boot();
        Tap("Player", "GrabRope");
        Hit("Ground");
        Assert.False(Player.GetComponent<DistanceJoint2D>().enabled);
        Hit("BouncePlatform");
        Assert.Equal(new Vector2(0, 100), Player.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void FinishSavesNextLevelAndGoesOnToIt()
    {
        Boot();
        // Resume lifts the paused start's Time.timeScale of 0; without it frames would not advance
        // Time.time, and a coroutine waiting on WaitForSeconds would never resume.
        Tap("UI", "Resume");
        Tap("Player", "OnTriggerEnter2D", Get<Collider2D>("Finish"));
        // The next level is saved at once, before any frames of waiting.
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel"));
        Assert.False(Find("PlayerInput").activeSelf);
        Assert.True(Get<ParticleSystem>("Confetti").isPlaying);
        // Scene "2" is checked only after four seconds of frames, so the load may happen anywhere
        // within them.
        Wait(4);
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void LeavingDeathZoneRestartsLevel()
    {
        Boot();
        Tap("UI", "Resume");
        GameManager before = GameManager.instance;
        // The player's collider is off at once, while the restart shows only later as a new
        // GameManager.instance from a rebuilt scene.
        Tap("Player", "OnTriggerExit2D", Get<Collider2D>("DeathZone"));
        Assert.False(Player.GetComponent<Collider2D>().enabled);
        Wait(1);
        Assert.NotSame(before, GameManager.instance);
        Assert.Equal("1", Scene);
    }

    [Fact]
    public void BowShootsAndClosestEnemyLeavesTheList()
    {
        Boot();
        Tap("Player", "ShootArrow");
        // Instantiate appends (Clone) to a copy's name, so the shot arrow is found under this
        // name.
        Assert.NotNull(Find("Arrow(Clone)"));
        // From (40, 10), Enemy2 at x 35 is 5 away and Enemy1 at x 25 is 15 away.
        Assert.Equal("Enemy2", GameManager.instance.ClosestEnemy(new Vector2(40, 10)).name);
        Assert.Equal("Enemy1", GameManager.instance.enemies.Single().name);
    }

    [Fact]
    public void BowHoldsFireAndPassesOverDestroyedEnemy()
    {
        Boot();
        Player.canShoot = false;
        Tap("Player", "ShootArrow");
        // Destroy takes effect at once in these stubs and a destroyed enemy compares equal to
        // null, so from Enemy1's own spot the nearest enemy left is Enemy2.
        Object.Destroy(Find("Enemy1"));
        Assert.Equal("Enemy2", GameManager.instance.ClosestEnemy(new Vector2(25, 10)).name);
        Player.canShoot = true;
        // With shooting held for the first shot and no enemies for the second, neither shot may
        // leave a copy of the arrow.
        GameManager.instance.enemies.Clear();
        Tap("Player", "ShootArrow");
        Assert.Null(Find("Arrow(Clone)"));
    }

    [Fact]
    public void SkipLevelAfterRewardVideo()
    {
        Boot();
        Tap("UI", "Resume");
        // The stub ad button runs its callback at once, so skipping needs no real video.
        Tap("GameManager", "SkipLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel"));
        Wait(1);
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void PauseMenuOpensAndClosesThemes()
    {
        Boot();
        Tap("UI", "Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PausePanel").activeSelf);
        Tap("UI", "OpenThemes");
        Assert.True(Find("ThemesPanel").activeSelf);
        Assert.False(Find("GamePanel").activeSelf);
        Tap("UI", "CloseThemes");
        Assert.False(Find("ThemesPanel").activeSelf);
        Assert.True(Find("PausePanel").activeSelf);
    }

    [Fact]
    public void SoundSettingFlipsVolume()
    {
        Boot();
        Tap("UI", "SetSound");
        // UpdateSounds applies the setting that SetSound stored as "false" to the player's
        // AudioSource.
        Tap("Sound", "UpdateSounds");
        Assert.Equal("false", PlayerPrefs.GetString("sound"));
        Assert.Equal(0, Player.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void LockedSkinUnlocksByVideoAndStaysUnlocked()
    {
        Boot();
        Assert.True(Find("BlueLocked").activeSelf);
        // The stub reward video counts as watched at once, so one tap both unlocks and selects
        // Blue.
        Tap("BlueSkin", "SetSkin");
        Assert.Equal("Blue(Clone)", Player.animator.name);
        Assert.True(Find("BlueSelected").activeSelf);
        // Reloading rebuilds every object, so the skin and its unlocked state must come back from
        // saved settings.
        Tap("LevelLoader", "Reload");
        Wait(1);
        Assert.Equal("Blue(Clone)", Player.animator.name);
        Assert.False(Find("BlueLocked").activeSelf);
    }

    [Fact]
    public void FreeSkinNeedsNoVideo()
    {
        Boot();
        PlayerPrefs.SetString("skin", "Blue");
        // With no reward-video button left in the scene, the change to Orange has to succeed
        // without one.
        Object.Destroy(Find("ButtonAD"));
        Tap("OrangeSkin", "SetSkin");
        Assert.Equal("Orange", PlayerPrefs.GetString("skin"));
        Assert.Equal("Orange(Clone)", Player.animator.name);
    }

    [Fact]
    public void BackgroundIsShownSavedAndMarked()
    {
        Boot();
        // The value is a sprite's name as a string, matched against the three background sprites.
        Tap("Backgrounds", "SetBackground", "back2");
        Assert.Equal("back2", Get<SpriteRenderer>("Background").sprite.name);
        Assert.Equal("back2", PlayerPrefs.GetString("background"));
        var choose = Get<UIBackgroundChoose>("Backgrounds");
        Assert.Equal(choose.activeColor, Get<Image>("back2").color);
        Assert.Equal(choose.unactiveColor, Get<Image>("back1").color);
    }

    [Fact]
    public void UnknownBackgroundKeepsTheShownOne()
    {
        Boot();
        // back9 is not one of back1 to back3, so the first background stays shown and saved.
        Tap("Backgrounds", "SetBackground", "back9");
        Assert.Equal("back1", Get<SpriteRenderer>("Background").sprite.name);
        Assert.Equal("back1", PlayerPrefs.GetString("background"));
    }

    [Fact]
    public void LockersOpenUpToLastLevel()
    {
        Boot(lastLevel: 3);
        Engine.Frame(0.05f);
        // Levels up to 3 are open: their locker image is clear and no longer takes clicks, while
        // locker 4 still does.
        Assert.False(Get<Image>("3").raycastTarget);
        Assert.Equal(Color.clear, Get<Image>("3").color);
        Assert.True(Get<Image>("4").raycastTarget);
    }

    [Fact]
    public void ReloadGoesThroughTransition()
    {
        Boot();
        Tap("UI", "Resume");
        GameManager before = GameManager.instance;
        Tap("LevelLoader", "Reload");
        // The stub's SetTrigger leaves the parameter true, so it can be read right after the tap.
        Assert.True((bool)Get<Animator>("LevelLoader").parameters["transition"]);
        Wait(1);
        Assert.NotSame(before, GameManager.instance);
        Assert.Equal("1", Scene);
    }

    [Fact]
    public void NewGameClearsSavesAndStartsOver()
    {
        Boot(lastLevel: 3);
        Engine.Frame(0.05f);
        Tap("NewGame", "ResetGame");
        // Scene "1" is already active after the tap's single frame, so the reset loads without
        // waiting on any timed step.
        Assert.Equal("1", Scene);
        // Reads 0, which is also what GetInt gives for a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("lastLevel"));
    }

    [Fact]
    public void NodeBehindPlayerIsPassedOver()
    {
        Boot();
        // The nodes point is a child, so setting its world position to (11, 5) stores (-1, 0)
        // relative to the player at (12, 5); Node1 at x 10 is then behind it and Node2 at x 20
        // becomes the ready one.
        Player.transform.position = new Vector3(12, 5);
        Player.findNodesPoint.position = new Vector3(11, 5);
        Engine.Frame(0.05f);
        Assert.True(Find("Ready2").activeSelf);
        Assert.False(Find("Ready1").activeSelf);
    }
}
