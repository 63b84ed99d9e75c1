// Stand-in for the Unity engine: the player loop, time, coroutines, saved settings, scenes and resources.
using System.Collections;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new();

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // One frame of the player loop, as the host calls it.
        public static void Frame(float seconds)
        {
            SceneManagement.SceneManager.LoadPending();
            List<MonoBehaviour> scripts = GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                script.Call("Awake");
                // OnEnable is called here even on a disabled script, unlike Unity, which calls it
                // only on enabled ones.
                script.Call("OnEnable");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started).ToList())
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled))
                script.Call("Update");

            Time.time += seconds * Time.timeScale;
            foreach (var waiting in routines.Where(r => r.resumeAt <= Time.time).ToList())
            {
                routines.Remove(waiting);
                if (waiting.owner != null)
                    Run(waiting.owner, waiting.routine);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Kept in a file in the working directory, so that saved progress outlives the program.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> saved;

        static Dictionary<string, string> Saved => saved ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Saved.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Saved.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        /// <summary>
        /// Each change is written to the file at once, while Unity writes to disk only on
        /// PlayerPrefs.Save or on quitting.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Saved[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Saved.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, Saved.Select(pair => pair.Key + "\t" + pair.Value));
    }

    /// <summary>
    /// Load gives a Sprite whatever type is asked and only checks that the file exists, unlike
    /// Unity, which loads an asset of the requested type.
    /// </summary>
    public static class Resources
    {
        // A Sprite named path where Resources/path.png ships beside the program.
        public static Object Load(string path, Type systemTypeInstance) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Given by the host: the build's scene names, and what makes a scene's objects.
        public static string[] scenes;
        public static Action<string> build;
        static string active, pending;

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => pending = scenes[sceneBuildIndex];

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            foreach (GameObject gameObject in GameObject.all.ToList())
                Object.Destroy(gameObject);
            active = pending;
            pending = null;
            build(active);
        }
    }
}
