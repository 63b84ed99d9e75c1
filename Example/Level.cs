/*
 * Builds each numbered level's objects in code and starts the game on the first scene. StartGame
 * gives SceneManager the ten scene names and Build as the scene maker, then asks for build index
 * 0. The frame it runs loads that pending scene, which calls Build with the scene's name. Build
 * parses the name as the level number, which sets how many nodes there are and where the finish
 * lies. It then wires the player, nodes, GameManager, UI and theme pickers to each other's objects
 * through Make and SkinButton; every object is a root unless Make is given a parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's level scenes, made in code as their scene files would make them: each script on its object, with what the inspector sets.
public static class Level
{
    // Starts the game as the engine would: the build's scenes "1" to "10", build index 0, then one frame.
    public static void StartGame()
    {
        // Scene names are the level numbers as text, so build index 0 is "1" and Build can turn a
        // scene's name straight back into its level.
        SceneManager.scenes = Enumerable.Range(1, 10).Select(i => i.ToString()).ToArray();
        SceneManager.build = Build;
        // LoadScene only marks the scene as pending; the Frame call below is what destroys any old
        // objects, runs Build and then wakes the new scripts.
        SceneManager.LoadScene(0);
        Engine.Frame(0.05f);
    }

    /// <summary>
    /// Gets a scene name from SceneManager; int.Parse throws a FormatException on a name that is
    /// not a whole number.
    /// </summary>
    public static void Build(string name)
    {
        int level = int.Parse(name);
        // The same three sprite objects go to GameManager and to UIBackgroundChoose, with back1
        // first, so both hold the very same sprites.
        Sprite[] backgrounds = { new Sprite { name = "back1" }, new Sprite { name = "back2" }, new Sprite { name = "back3" } };
        var background = Make<SpriteRenderer>("Background");

        // The player starts at (0, 5), the left end of the level; nodes and the finish are placed
        // to the right of x 0.
        var player = Make<Player>("Player", null, 0, 5, typeof(Rope), typeof(LineRenderer), typeof(DistanceJoint2D),
            typeof(Rigidbody2D), typeof(AudioSource), typeof(BoxCollider2D));
        // The joint starts off, so the player is not tied to any node until a rope is grabbed.
        player.GetComponent<DistanceJoint2D>().enabled = false;
        player.GetComponent<DistanceJoint2D>().distance = 10;
        player.swingForce = 10;
        // NodesPoint is a child, so (5, 0) is relative to the player and lies at (5, 5) in the
        // world until the player moves.
        player.findNodesPoint = Make<Transform>("NodesPoint", player.gameObject, 5, 0);
        player.particles = Make<ParticleSystem>("Particles").gameObject;
        player.arrowPrefab = Make<Rigidbody2D>("Arrow").gameObject;
        player.canShoot = true;

        // A level gets two more nodes than its number, 10 apart at height 15: level 1 has Node1 to
        // Node3 at x 10, 20 and 30.
        for (int i = 1; i <= level + 2; i++)
        {
            var node = Make<Node>("Node" + i, null, 10 * i, 15, typeof(SpriteRenderer), typeof(Rigidbody2D));
            node.activeSprite = new Sprite { name = "nodeActive" };
            node.unactiveSprite = new Sprite { name = "node" };
            node.readyIndicator = Make<Transform>("Ready" + i, node.gameObject).gameObject;
        }
        // The finish sits one spacing past the last node: level 1's three nodes end at x 30, so
        // Finish is at x 40.
        Make<BoxCollider2D>("Finish", null, 10 * (level + 3), 5).gameObject.tag = "Finish";
        Make<BoxCollider2D>("Ground", null, 0, -10).gameObject.tag = "Ground";
        // The tag has a space that the object's name lacks: GameObject.Find needs BouncePlatform,
        // while a tag check needs "Bounce Platform".
        Make<BoxCollider2D>("BouncePlatform", null, 15, 0).gameObject.tag = "Bounce Platform";

        var gameManager = Make<GameManager>("GameManager");
        gameManager.deathZone = Make<BoxCollider2D>("DeathZone");
        gameManager.deathZone.gameObject.tag = "DeathZone";
        gameManager.playerInput = Make<Transform>("PlayerInput").gameObject;
        gameManager.confetti = Make<ParticleSystem>("Confetti");
        // Enemies are listed in this order, Enemy1 at (25, 10) before Enemy2 at (35, 10).
        gameManager.enemies.Add(Make<Transform>("Enemy1", null, 25, 10));
        gameManager.enemies.Add(Make<Transform>("Enemy2", null, 35, 10));
        gameManager.backgrounds = backgrounds;
        gameManager.bg = background;

        // The loader's transition is the Animator on its own object, added through the extra
        // component types.
        var loader = Make<LevelLoader>("LevelLoader", null, 0, 0, typeof(Animator));
        loader.transition = loader.GetComponent<Animator>();

        var ui = Make<UIManager>("UI");
        ui.pausePanel = Make<Transform>("PausePanel").gameObject;
        ui.gamePanel = Make<Transform>("GamePanel").gameObject;
        ui.themesPanel = Make<Transform>("ThemesPanel").gameObject;
        // Only the themes panel starts hidden; the pause and game panels start active.
        ui.themesPanel.SetActive(false);
        ui.currentLevel = Make<Text>("CurrentLevel");
        ui.nextLevel = Make<Text>("NextLevel");

        var progress = Make<UIScore>("Progress", null, 0, 0, typeof(Slider));
        progress.score = progress.GetComponent<Slider>();
        // The sound manager gets the player's AudioSource, the only AudioSource built here.
        Make<SoundManager>("Sound").player = player.GetComponent<AudioSource>();
        Make<LevelIndicator>("LevelText", null, 0, 0, typeof(Text)).preText = "Level ";

        var themes = Make<SetTheme>("Themes");
        themes.player = player;
        themes.sets = new[] { Make<Animator>("Orange").gameObject, Make<Animator>("Blue").gameObject };
        // Both arrays list Orange then Blue, so index 0 and 1 mean the same skin in each; Orange
        // is the free one.
        themes.listOfButtons = new[] { SkinButton("Orange", true), SkinButton("Blue", false) };

        var backgroundChoose = Make<UIBackgroundChoose>("Backgrounds");
        backgroundChoose.activeColor = new Color(1, 1, 1, 1);
        backgroundChoose.unactiveColor = new Color(0.5f, 0.5f, 0.5f, 1);
        backgroundChoose.backgrounds = backgrounds;
        // One button per background, named after its sprite, so the object back1 holds back1's
        // Button and Image.
        backgroundChoose.buttons = backgrounds.Select(b => Make<Button>(b.name, null, 0, 0, typeof(Image))).ToArray();
        backgroundChoose.bg = background;

        // Five locker images named "1" to "5"; GameObject.Find returns the first object with a
        // name, and no other object here uses these names.
        Make<Locker>("Levels").lockers = Enumerable.Range(1, 5).Select(i => Make<Image>(i.ToString()).gameObject).ToArray();
        Make<NewGame>("NewGame");
        Make<ButtonAD>("ButtonAD");
    }

    /// <summary>
    /// Builds one skin button whose child objects are named from the skin, such as BlueLocked,
    /// which Find looks up; VideoIcon sits under the locked object, so it is inactive in the
    /// hierarchy whenever that object is.
    /// </summary>
    static UICharacterChoose SkinButton(string skin, bool free)
    {
        var button = Make<UICharacterChoose>(skin + "Skin", null, 0, 0, typeof(Button));
        button.skinName = skin;
        button.isFree = free;
        button.icon = new Sprite { name = skin };
        button.iconHolder = Make<Image>(skin + "Icon", button.gameObject);
        button.selected = Make<Transform>(skin + "Selected", button.gameObject).gameObject;
        button.select = Make<Transform>(skin + "Select", button.gameObject).gameObject;
        button.locked = Make<Transform>(skin + "Locked", button.gameObject).gameObject;
        Make<Image>(skin + "VideoIcon", button.locked);
        button.unlocked = Make<Transform>(skin + "Unlocked", button.gameObject).gameObject;
        // The Button is the extra component type added on the same object.
        button.button = button.GetComponent<Button>();
        return button;
    }

    // An object with component T and the others, placed at (x, y) under parent.
    static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0, params Type[] others) where T : Component
    {
        // Transform is dropped from the list because the GameObject constructor always adds one;
        // Make<Transform> then returns that Transform.
        var gameObject = new GameObject(name, others.Prepend(typeof(T)).Where(t => t != typeof(Transform)).ToArray());
        // The parent is set before the position, so x and y are taken as local to it; a null
        // parent leaves a root object.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject.GetComponent<T>();
    }
}
