// Stand-in for the Unity engine: scenes over a build list that the Player registers, resources read from a folder,
// PlayerPrefs kept in a file, the application, screen and devices, speech heard through a hook, and addressable assets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class StandIn
    {
        // The build list: index = order registered.
        public static void RegisterScene(string path, Action builder)
        {
            SceneManager.buildList.Add(new KeyValuePair<string, Action>(path, builder));
        }

        public static void ClearScenes()
        {
            SceneManager.buildList.Clear();
        }

        // The folder that Resources.Load reads (paths below it, without the extension).
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        // An asset that Resources.Load(path) gives before looking in the folder.
        public static void RegisterResource(string path, Object asset)
        {
            Resources.registered[path] = asset;
        }

        // An asset that Addressables and AssetReference load under this key.
        public static void RegisterAddressable(string key, Object asset)
        {
            Addressables.registered[key] = asset;
        }

        // Application.persistentDataPath: where PlayerPrefs and the scripts' own files are kept.
        public static string PersistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".prejunior");

        // Microphone.devices: the names in PREJUNIOR_MICROPHONE (separated by ';'), none unless it is set.
        public static List<string> MicrophoneDevices { get; set; } = (Environment.GetEnvironmentVariable("PREJUNIOR_MICROPHONE") ?? "")
            .Split(';').Select(d => d.Trim()).Where(d => d.Length > 0).ToList();

        // Set by Application.Quit; the Player ends when it sees it.
        public static bool QuitRequested { get; set; }
    }

    public partial class GameObject
    {
        public Scene scene => new Scene(sceneHandle);
    }

    public static partial class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] TextExtensions = { ".txt", ".csv", ".bytes", ".json", ".xml", ".html", ".htm", ".yaml", ".fnt" };

        static Resources()
        {
            StandIn.OnReset += () => loaded.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registered.TryGetValue(path, out Object asset) && asset != null && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            string full = Path.Combine(StandIn.ResourcesPath, path);
            string folder = Path.GetDirectoryName(full);
            string name = Path.GetFileName(full);
            if (!Directory.Exists(folder)) return null;
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (Path.GetFileNameWithoutExtension(file) != name) continue;
                asset = LoadFile(file, systemTypeInstance);
                if (asset != null) return asset;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> found = new List<Object>();
            string prefix = path.TrimEnd('/');
            foreach (KeyValuePair<string, Object> entry in registered)
            {
                if (entry.Value != null && systemTypeInstance.IsInstanceOfType(entry.Value) && (prefix.Length == 0 || entry.Key == prefix || entry.Key.StartsWith(prefix + "/")))
                {
                    found.Add(entry.Value);
                }
            }
            string folder = Path.Combine(StandIn.ResourcesPath, path);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    Object asset = LoadFile(file, systemTypeInstance);
                    if (asset != null) found.Add(asset);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Returns an operation that is already done and frees nothing, unlike Unity, which unloads
        /// unreferenced assets in the background and completes the operation later.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.progress = 1f;
            op.isDone = true;
            return op;
        }

        // A file as the asset of the asked type: text, WAV, or PNG (as a texture, or as a sprite of the whole texture).
        static Object LoadFile(string file, Type type)
        {
            string extension = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            if (TextExtensions.Contains(extension) && type.IsAssignableFrom(typeof(TextAsset)))
            {
                return Cached(file, "text", () => TextAsset.FromBytes(name, File.ReadAllBytes(file)));
            }
            if (extension == ".wav" && type.IsAssignableFrom(typeof(AudioClip)))
            {
                return Cached(file, "audio", () => AudioClip.FromWav(name, File.ReadAllBytes(file)));
            }
            if (extension == ".png")
            {
                if (type.IsAssignableFrom(typeof(Texture2D))) return Cached(file, "texture", () => LoadTexture(file, name));
                if (type == typeof(Sprite))
                {
                    return Cached(file, "sprite", () =>
                    {
                        Texture2D texture = (Texture2D)Cached(file, "texture", () => LoadTexture(file, name));
                        if (texture == null) return null;
                        Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                        sprite.name = name;
                        return sprite;
                    });
                }
            }
            // Any other extension or asked type gives null in this stub, so only text, WAV and PNG
            // files load, whereas Unity's Resources.Load returns whatever asset type was imported
            // under the path.
            return null;
        }

        static Texture2D LoadTexture(string file, string name)
        {
            Texture2D texture = new Texture2D(2, 2);
            if (!texture.LoadImage(File.ReadAllBytes(file))) return null;
            texture.name = name;
            return texture;
        }

        static Object Cached(string file, string kind, Func<Object> make)
        {
            string key = kind + "|" + Path.GetFullPath(file);
            if (!loaded.TryGetValue(key, out Object asset) || asset == null)
            {
                asset = make();
                loaded[key] = asset;
            }
            return asset;
        }
    }

    // Kept in "playerprefs.txt" under Application.persistentDataPath: one key a line, "i|f|s TAB key TAB value", escaped.
    public static partial class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static PlayerPrefs()
        {
            StandIn.OnReset += () => values = null;
        }

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                string file = FilePath;
                if (values == null || loadedFrom != file)
                {
                    values = new Dictionary<string, object>();
                    loadedFrom = file;
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3) continue;
                            string key = Unescape(parts[1]), value = Unescape(parts[2]);
                            if (parts[0] == "i") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                            else if (parts[0] == "f") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                            else values[key] = value;
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Each setter and delete here rewrites the whole file at once, whereas Unity keeps changes
        /// in memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            string file = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> entry in Values)
            {
                string type = entry.Value is int ? "i" : entry.Value is float ? "f" : "s";
                string value = entry.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + Escape(entry.Key) + "\t" + Escape(value));
            }
            File.WriteAllLines(file, lines, new UTF8Encoding(false));
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    b.Append(s[i]);
                }
            }
            return b.ToString();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public static partial class Application
    {
        static Application()
        {
            StandIn.OnReset += () =>
            {
                StandIn.QuitRequested = false;
                targetFrameRate = -1;
            };
        }

        public static string persistentDataPath => StandIn.PersistentDataPath;
        /// <summary>
        /// Fixed values in this stub: isEditor is always false and isPlaying always true, whereas
        /// Unity reports true for isEditor inside the editor and false for isPlaying in edit mode.
        /// </summary>
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;

        public static RuntimePlatform platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Only prints the URL, whereas Unity opens it with the system's default handler, such as a
        /// browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            StandIn.Print("url: " + url);
        }

        public static void Quit()
        {
            StandIn.QuitRequested = true;
        }
    }

    public static partial class Screen
    {
        static int screenWidth = 1920;
        static int screenHeight = 1080;

        static Screen()
        {
            StandIn.OnReset += () =>
            {
                screenWidth = 1920;
                screenHeight = 1080;
                fullScreen = true;
            };
        }

        public static int width => screenWidth;
        public static int height => screenHeight;
        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// Only stores the three values, which width, height and fullScreen then report at once;
        /// unlike Unity, no window or display mode changes.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            screenWidth = width;
            screenHeight = height;
            fullScreen = fullscreen;
        }
    }

    public static partial class QualitySettings
    {
        /// <summary>
        /// Stored but has no effect here, whereas in Unity it sets how many vertical blanks to wait
        /// between frames.
        /// </summary>
        public static int vSyncCount { get; set; } = 1;
    }

    public static partial class SystemInfo
    {
        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    // The one monitor of the stand-in: 1920x1080.
    public partial class Display
    {
        public static Display main { get; } = new Display();
        public static Display[] displays { get; } = { main };
        public int systemWidth => 1920;
        public int systemHeight => 1080;
        public int renderingWidth => Screen.width;
        public int renderingHeight => Screen.height;
    }

    // The machine has no microphone: devices come from a setting, and a recording is silence.
    public static partial class Microphone
    {
        class Recording
        {
            public AudioClip clip;
            public float start;
            public bool loop;
        }

        static readonly Dictionary<string, Recording> recordings = new Dictionary<string, Recording>();

        static Microphone()
        {
            StandIn.OnReset += () => recordings.Clear();
        }

        public static string[] devices => StandIn.MicrophoneDevices.ToArray();

        static string Device(string deviceName)
        {
            if (string.IsNullOrEmpty(deviceName)) return StandIn.MicrophoneDevices.FirstOrDefault();
            return StandIn.MicrophoneDevices.Contains(deviceName) ? deviceName : null;
        }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            string device = Device(deviceName);
            if (device == null)
            {
                Debug.LogError("Microphone: no device named '" + deviceName + "'");
                return null;
            }
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recordings[device] = new Recording { clip = clip, start = Time.time, loop = loop };
            return clip;
        }

        public static void End(string deviceName)
        {
            string device = Device(deviceName);
            if (device != null) recordings.Remove(device);
        }

        public static bool IsRecording(string deviceName)
        {
            string device = Device(deviceName);
            return device != null && recordings.ContainsKey(device);
        }

        public static int GetPosition(string deviceName)
        {
            string device = Device(deviceName);
            if (device == null || !recordings.TryGetValue(device, out Recording r) || r.clip.samples == 0) return 0;
            int position = (int)((Time.time - r.start) * r.clip.frequency);
            return r.loop ? position % r.clip.samples : Math.Min(position, r.clip.samples);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal class SceneData
    {
        public int handle;
        public string path;
        public int buildIndex;
        public bool loaded;
        public bool gone;
    }

    public partial struct Scene
    {
        readonly int m_Handle;

        internal Scene(int handle)
        {
            m_Handle = handle;
        }

        SceneData Data => SceneManager.Find(m_Handle);

        public int handle => m_Handle;
        public string path => Data?.path ?? "";
        public string name => m_Handle == -1 ? "DontDestroyOnLoad" : Path.GetFileNameWithoutExtension(path);
        public int buildIndex => Data?.buildIndex ?? -1;
        public bool isLoaded => Data != null && Data.loaded;
        public int rootCount => GetRootGameObjects().Length;

        public bool IsValid()
        {
            return Data != null && !Data.gone;
        }

        public GameObject[] GetRootGameObjects()
        {
            if (!isLoaded) return new GameObject[0];
            int h = m_Handle;
            return StandIn.AllGameObjects.Where(g => g != null && g.sceneHandle == h && g.transform.parent == null).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static partial class SceneManager
    {
        class SceneOperation
        {
            public AsyncOperation op;
            public SceneData scene;
            public LoadSceneMode mode;
            public bool unload;
        }

        internal static readonly List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
        static readonly List<SceneData> scenes = new List<SceneData>();
        static readonly Dictionary<int, SceneData> known = new Dictionary<int, SceneData>();
        static readonly List<SceneOperation> queue = new List<SceneOperation>();
        static readonly SceneData dontDestroyOnLoad = new SceneData { handle = -1, path = "", buildIndex = -1, loaded = true };
        static int nextHandle = 1;
        static int activeHandle;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager()
        {
            StandIn.OnFrame += Tick;
            StandIn.OnReset += () =>
            {
                scenes.Clear();
                known.Clear();
                queue.Clear();
                activeHandle = 0;
                sceneLoaded = null;
                sceneUnloaded = null;
                activeSceneChanged = null;
            };
        }

        internal static SceneData Find(int handle)
        {
            if (handle == -1) return dontDestroyOnLoad;
            return known.TryGetValue(handle, out SceneData s) ? s : null;
        }

        public static int sceneCount => scenes.Count;
        public static int sceneCountInBuildSettings => buildList.Count;

        public static Scene GetActiveScene()
        {
            return new Scene(activeHandle);
        }

        public static bool SetActiveScene(Scene scene)
        {
            SceneData s = Find(scene.handle);
            if (s == null || !s.loaded || s.handle == -1) return false;
            MakeActive(s.handle);
            return true;
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene(scenes[index].handle);
        }

        public static Scene GetSceneByPath(string scenePath)
        {
            SceneData s = scenes.FirstOrDefault(d => Matches(d.path, scenePath));
            return new Scene(s?.handle ?? 0);
        }

        public static Scene GetSceneByName(string name)
        {
            SceneData s = scenes.FirstOrDefault(d => Matches(d.path, name));
            return new Scene(s?.handle ?? 0);
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            SceneData s = scenes.FirstOrDefault(d => d.buildIndex == buildIndex);
            return new Scene(s?.handle ?? 0);
        }

        /// <summary>
        /// Synchronous loads run the scene builder and activate the scene inside this call, whereas
        /// Unity's LoadScene finishes loading on the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            SceneData s = Begin(sceneName);
            if (s != null) Activate(s, mode);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            SceneData s = Begin(sceneBuildIndex);
            if (s != null) Activate(s, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Queue(Begin(sceneName), mode); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return Queue(Begin(sceneBuildIndex), mode); }

        static AsyncOperation Queue(SceneData s, LoadSceneMode mode)
        {
            if (s == null) return null;
            SceneOperation o = new SceneOperation { op = new AsyncOperation(), scene = s, mode = mode };
            queue.Add(o);
            return o.op;
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex)); }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        /// <summary>
        /// No check for the last loaded scene here: a single open scene can be queued for
        /// unloading, which Unity refuses for UnloadSceneAsync.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneData s = Find(scene.handle);
            if (s == null || s.gone || s.handle == -1)
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            SceneOperation o = new SceneOperation { op = new AsyncOperation(), scene = s, unload = true };
            queue.Add(o);
            return o.op;
        }

        static SceneData Begin(string nameOrPath)
        {
            int buildIndex = SceneUtility.GetBuildIndexByScenePath(nameOrPath);
            if (buildIndex < 0)
            {
                Debug.LogError("Scene '" + nameOrPath + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            return Begin(buildIndex);
        }

        // A scene of the build list enters the list of scenes, not yet loaded.
        static SceneData Begin(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= buildList.Count)
            {
                Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            SceneData s = new SceneData { handle = nextHandle++, path = buildList[buildIndex].Key, buildIndex = buildIndex };
            known[s.handle] = s;
            scenes.Add(s);
            return s;
        }

        // The builder runs with the scene's handle current, so the objects it makes belong to the scene; Awake and
        // OnEnable wait until it is done (as after a scene file is read), then run with the handle still current.
        static void Activate(SceneData s, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData other in scenes.ToArray())
                {
                    if (other != s && other.loaded) Unload(other);
                }
            }
            StandIn.Print("scene: load " + s.path);
            int previous = StandIn.activeSceneHandle;
            StandIn.activeSceneHandle = s.handle;
            StandIn.HoldAwake();
            try
            {
                buildList[s.buildIndex].Value();
            }
            finally
            {
                s.loaded = true;
                StandIn.ReleaseAwake();
                StandIn.activeSceneHandle = previous;
            }
            if (mode == LoadSceneMode.Single || Find(activeHandle) == null || !Find(activeHandle).loaded) MakeActive(s.handle);
            sceneLoaded?.Invoke(new Scene(s.handle), mode);
        }

        static void Unload(SceneData s)
        {
            scenes.Remove(s);
            s.loaded = false;
            s.gone = true;
            StandIn.Print("scene: unload " + s.path);
            foreach (GameObject g in StandIn.AllGameObjects.ToArray())
            {
                if (g != null && g.sceneHandle == s.handle && g.transform.parent == null) Object.DestroyImmediate(g);
            }
            if (activeHandle == s.handle)
            {
                SceneData next = scenes.FirstOrDefault(d => d.loaded);
                MakeActive(next != null ? next.handle : 0);
            }
            sceneUnloaded?.Invoke(new Scene(s.handle));
        }

        static void MakeActive(int handle)
        {
            if (handle == activeHandle) return;
            Scene previous = new Scene(activeHandle);
            activeHandle = handle;
            StandIn.activeSceneHandle = handle;
            activeSceneChanged?.Invoke(previous, new Scene(handle));
        }

        // One step of the queue of asynchronous operations a frame; a load held by allowSceneActivation holds those behind it.
        static void Tick()
        {
            if (queue.Count == 0) return;
            SceneOperation o = queue[0];
            if (o.unload)
            {
                queue.RemoveAt(0);
                if (!o.scene.gone)
                {
                    if (o.scene.loaded) Unload(o.scene);
                    else
                    {
                        scenes.Remove(o.scene);
                        o.scene.gone = true;
                    }
                }
                Finish(o.op);
                return;
            }
            // Progress climbs in fixed steps of 0.3 a frame, so a queued load reaches 0.9 after
            // three Ticks (0, 0.3, 0.6, 0.9), whatever the scene's size, unlike Unity's progress,
            // which follows actual loading.
            if (o.op.progress < 0.9f)
            {
                o.op.progress = Math.Min(0.9f, o.op.progress + 0.3f);
                return;
            }
            if (!o.op.allowSceneActivation) return;
            queue.RemoveAt(0);
            if (!o.scene.gone) Activate(o.scene, o.mode);
            Finish(o.op);
        }

        static void Finish(AsyncOperation op)
        {
            op.progress = 1f;
            op.isDone = true;
        }

        internal static bool Matches(string path, string nameOrPath)
        {
            if (string.IsNullOrEmpty(nameOrPath)) return false;
            if (string.Equals(path, nameOrPath, StringComparison.OrdinalIgnoreCase)) return true;
            string shortPath = path.EndsWith(".unity", StringComparison.OrdinalIgnoreCase) ? path.Substring(0, path.Length - 6) : path;
            if (string.Equals(shortPath, nameOrPath, StringComparison.OrdinalIgnoreCase)) return true;
            if (shortPath.StartsWith("Assets/", StringComparison.OrdinalIgnoreCase) && string.Equals(shortPath.Substring(7), nameOrPath, StringComparison.OrdinalIgnoreCase)) return true;
            return string.Equals(Path.GetFileNameWithoutExtension(path), nameOrPath, StringComparison.OrdinalIgnoreCase);
        }
    }

    public static partial class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            return buildIndex >= 0 && buildIndex < SceneManager.buildList.Count ? SceneManager.buildList[buildIndex].Key : "";
        }

        public static int GetBuildIndexByScenePath(string scenePath)
        {
            for (int i = 0; i < SceneManager.buildList.Count; i++)
            {
                if (SceneManager.Matches(SceneManager.buildList[i].Key, scenePath)) return i;
            }
            return -1;
        }
    }
}

namespace UnityEngine.Windows.Speech
{
    public enum ConfidenceLevel { High = 0, Medium = 1, Low = 2, Rejected = 3 }
    public enum SpeechSystemStatus { Stopped = 0, Running = 1, Failed = 2 }

    public partial struct PhraseRecognizedEventArgs
    {
        public readonly ConfidenceLevel confidence;
        public readonly string text;
        public readonly DateTime phraseStartTime;
        public readonly TimeSpan phraseDuration;

        internal PhraseRecognizedEventArgs(string text, ConfidenceLevel confidence, DateTime phraseStartTime, TimeSpan phraseDuration)
        {
            this.text = text;
            this.confidence = confidence;
            this.phraseStartTime = phraseStartTime;
            this.phraseDuration = phraseDuration;
        }
    }

    public partial class PhraseRecognizer : IDisposable
    {
        public delegate void PhraseRecognizedDelegate(PhraseRecognizedEventArgs args);

        public event PhraseRecognizedDelegate OnPhraseRecognized;

        bool running;

        internal PhraseRecognizer()
        {
        }

        public bool IsRunning => running;

        public void Start()
        {
            running = true;
            PhraseRecognitionSystem.running.Add(this);
        }

        public void Stop()
        {
            running = false;
            PhraseRecognitionSystem.running.Remove(this);
        }

        public void Dispose()
        {
            Stop();
            OnPhraseRecognized = null;
        }

        internal virtual string Match(string phrase)
        {
            return null;
        }

        internal void Recognized(string text)
        {
            // Confidence is always High and duration always half a second, with the start time
            // taken as now; Unity reports the values the speech engine measured.
            OnPhraseRecognized?.Invoke(new PhraseRecognizedEventArgs(text, ConfidenceLevel.High, DateTime.Now, TimeSpan.FromSeconds(0.5)));
        }
    }

    public partial class KeywordRecognizer
    {
        readonly string[] keywords;

        public IEnumerable<string> Keywords => keywords;

        public KeywordRecognizer(string[] keywords) : this(keywords, ConfidenceLevel.Medium)
        {
        }

        /// <summary>
        /// The minimumConfidence argument is ignored in this stub, since every match fires at High
        /// confidence, while Unity drops phrases below the given level.
        /// </summary>
        public KeywordRecognizer(string[] keywords, ConfidenceLevel minimumConfidence)
        {
            this.keywords = (string[])keywords.Clone();
        }

        internal override string Match(string phrase)
        {
            return keywords.FirstOrDefault(k => string.Equals(k.Trim(), phrase.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }

    public static partial class PhraseRecognitionSystem
    {
        internal static readonly List<PhraseRecognizer> running = new List<PhraseRecognizer>();

        static PhraseRecognitionSystem()
        {
            StandIn.OnReset += () =>
            {
                running.Clear();
                Status = SpeechSystemStatus.Running;
            };
        }

        /// <summary>
        /// Always true here, whereas Unity reports whether the running system supports speech
        /// recognition.
        /// </summary>
        public static bool isSupported => true;
        public static SpeechSystemStatus Status { get; private set; } = SpeechSystemStatus.Running;

        public static void Shutdown()
        {
            foreach (PhraseRecognizer r in running.ToArray()) r.Stop();
            Status = SpeechSystemStatus.Stopped;
        }

        public static void Restart()
        {
            Status = SpeechSystemStatus.Running;
        }

        // Stand-in: what the microphone hears (the Player's `say` command). Every running recognizer that knows the phrase fires.
        public static void Hear(string phrase)
        {
            if (Status != SpeechSystemStatus.Running || phrase == null) return;
            foreach (PhraseRecognizer r in running.ToArray())
            {
                string keyword = r.Match(phrase);
                if (keyword != null && r.IsRunning) r.Recognized(keyword);
            }
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None = 0, Succeeded = 1, Failed = 2 }

    internal class AddressableOperation
    {
        internal object key;
        internal Type type;
        internal object result;
        internal AsyncOperationStatus status;
        internal bool done;
        internal bool released;
        internal int createdTick;
        internal Exception exception;
        internal event Action<AsyncOperationHandle> completed;

        internal virtual void Completed()
        {
            completed?.Invoke(new AsyncOperationHandle(this));
        }
    }

    internal class AddressableOperation<TObject> : AddressableOperation
    {
        internal event Action<AsyncOperationHandle<TObject>> typedCompleted;

        internal override void Completed()
        {
            base.Completed();
            typedCompleted?.Invoke(new AsyncOperationHandle<TObject>(this));
        }
    }

    public partial struct AsyncOperationHandle
    {
        internal readonly AddressableOperation op;

        internal AsyncOperationHandle(AddressableOperation op)
        {
            this.op = op;
        }

        public bool IsValid() { return op != null && !op.released; }
        public bool IsDone => op != null && op.done;
        public AsyncOperationStatus Status => op != null ? op.status : AsyncOperationStatus.None;
        public object Result => op?.result;
        /// <summary>
        /// Only 0 or 1 in this stub, with nothing in between while pending, unlike Unity, which
        /// reports fractional progress.
        /// </summary>
        public float PercentComplete => IsDone ? 1f : 0f;
        public Exception OperationException => op?.exception;

        public event Action<AsyncOperationHandle> Completed
        {
            add
            {
                if (op.done) value(this);
                else op.completed += value;
            }
            remove { op.completed -= value; }
        }
    }

    public partial struct AsyncOperationHandle<TObject>
    {
        internal readonly AddressableOperation<TObject> op;

        internal AsyncOperationHandle(AddressableOperation<TObject> op)
        {
            this.op = op;
        }

        public bool IsValid() { return op != null && !op.released; }
        public bool IsDone => op != null && op.done;
        public AsyncOperationStatus Status => op != null ? op.status : AsyncOperationStatus.None;
        public TObject Result => op != null && op.result is TObject t ? t : default;
        public float PercentComplete => IsDone ? 1f : 0f;
        public Exception OperationException => op?.exception;

        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add
            {
                if (op.done) value(this);
                else op.typedCompleted += value;
            }
            remove { op.typedCompleted -= value; }
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle)
        {
            return new AsyncOperationHandle(handle.op);
        }
    }
}

namespace UnityEngine.AddressableAssets
{
    using UnityEngine.ResourceManagement.AsyncOperations;

    // Assets registered under a key by a scene, else found through Resources.Load(key); an operation completes on a later frame.
    public static partial class Addressables
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly List<AddressableOperation> pending = new List<AddressableOperation>();
        static int ticks;

        static Addressables()
        {
            StandIn.OnFrame += Tick;
            StandIn.OnReset += () => pending.Clear();
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            AddressableOperation<TObject> op = new AddressableOperation<TObject>
            {
                key = key is AssetReference reference ? reference.RuntimeKey : key,
                type = typeof(TObject),
                createdTick = ticks
            };
            pending.Add(op);
            return new AsyncOperationHandle<TObject>(op);
        }

        /// <summary>
        /// Release only marks the operation released so IsValid turns false; nothing is unloaded
        /// and the result stays reachable, unlike Addressables, which decrements a reference count
        /// and can unload the asset.
        /// </summary>
        public static void Release(AsyncOperationHandle handle)
        {
            if (handle.op != null) handle.op.released = true;
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle)
        {
            if (handle.op != null) handle.op.released = true;
        }

        /// <summary>
        /// Only marks the handle released and returns whether it was still live; it destroys no
        /// GameObject, unlike Addressables.ReleaseInstance, which destroys an instance created
        /// through Addressables.
        /// </summary>
        public static bool ReleaseInstance(AsyncOperationHandle handle)
        {
            if (handle.op == null || handle.op.released) return false;
            handle.op.released = true;
            return true;
        }

        static void Tick()
        {
            foreach (AddressableOperation op in pending.ToArray())
            {
                if (op.createdTick >= ticks) continue;
                pending.Remove(op);
                string key = op.key?.ToString() ?? "";
                Object asset = null;
                if (registered.TryGetValue(key, out Object found) && found != null && op.type.IsInstanceOfType(found)) asset = found;
                else if (typeof(Object).IsAssignableFrom(op.type)) asset = Resources.Load(key, op.type);
                op.done = true;
                if (asset != null)
                {
                    op.result = asset;
                    op.status = AsyncOperationStatus.Succeeded;
                }
                else
                {
                    op.status = AsyncOperationStatus.Failed;
                    // The failure is a plain Exception whose message starts with the type's name,
                    // whereas Addressables raises an actual InvalidKeyException object.
                    op.exception = new Exception("InvalidKeyException: No Location found for Key=" + key + ", Type=" + op.type.Name);
                    Debug.LogError(op.exception.Message);
                }
                op.Completed();
            }
            ticks++;
        }
    }

    public partial class AssetReference
    {
        readonly string guid = "";

        public AssetReference()
        {
        }

        public AssetReference(string guid)
        {
            this.guid = guid ?? "";
        }

        public string AssetGUID => guid;
        public virtual object RuntimeKey => guid;
        public AsyncOperationHandle OperationHandle { get; private set; }
        public Object Asset => OperationHandle.IsValid() && OperationHandle.IsDone ? OperationHandle.Result as Object : null;

        public bool IsValid()
        {
            return OperationHandle.IsValid();
        }

        /// <summary>
        /// Any non-empty string counts as valid here, whereas Addressables checks that the key
        /// parses as a GUID.
        /// </summary>
        public virtual bool RuntimeKeyIsValid()
        {
            return guid.Length > 0;
        }

        public AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            if (OperationHandle.IsValid() && OperationHandle.op is AddressableOperation<TObject> current)
            {
                return new AsyncOperationHandle<TObject>(current);
            }
            AsyncOperationHandle<TObject> handle = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            OperationHandle = handle;
            return handle;
        }

        public void ReleaseAsset()
        {
            if (OperationHandle.IsValid()) Addressables.Release(OperationHandle);
            OperationHandle = default;
        }

        public override string ToString()
        {
            return "[" + guid + "]";
        }
    }
}
