// The host: does Unity's part for the game's scripts. It boots the game, runs frames and turns
// typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Host wraps one running game: it owns the output sink, resets and boots the game in Start,
    /// and turns each command line into input calls plus the frames that let scripts react to them.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Messages from every command go through this delegate; the constructor gives the same
        /// delegate to Engine.Output, so engine and host messages end up in one stream.
        /// </summary>
        readonly Action<string> output;

        /// <summary>
        /// The scene groups register their builders here, once per Host and before any call to
        /// Start.
        /// </summary>
        public Host(Action<string> output)
        {
            this.output = output;
            Engine.Output = output;
            MenuScenes.Register();
            SchoolScenes.Register();
            HomeScenes.Register();
            PuzzleScenes.Register();
            ActionScenes.Register();
            RunnerScenes.Register();
        }

        /// <summary>
        /// Execute returns the negation of this flag, so the input loop ends as soon as
        /// Engine.QuitRequested is set.
        /// </summary>
        public bool Quit { get { return Engine.QuitRequested; } }

        // A fresh start of the player: static state as loaded, the save file read again, the boot scene built.
        public void Start()
        {
            // Each step resets one kind of state, and booting comes only after all of them: the
            // engine, the game's static fields, then the saved preferences.
            Engine.Reset();
            ResetStatics();
            PlayerPrefs.Reload();
            // A fixed seed of 1 means every start draws the same random sequence, as long as the
            // calls made are the same.
            UnityEngine.Random.InitState(1);
            Engine.Boot("Boot");
            Engine.Frame();
            Engine.Frame();
        }

        // The game's statics as they stood before it first ran, so that every start begins from them.
        static Dictionary<FieldInfo, object> firstStatics;

        /// <summary>
        /// The query below is lazy; it enumerates the game assembly only when the snapshot is first
        /// built.
        /// </summary>
        static void ResetStatics()
        {
            // Open generic type definitions are skipped because their statics have no value to
            // read. Const (IsLiteral) and readonly (IsInitOnly) fields are skipped because
            // SetValue cannot write them back.
            IEnumerable<FieldInfo> fields = typeof(GameStateScript).Assembly.GetTypes()
                .Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly);
            if (firstStatics == null)
            {
                // Arrays are cloned when captured, so the game writing into its live array does
                // not change the snapshot.
                firstStatics = fields.ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));
            }
            foreach (KeyValuePair<FieldInfo, object> first in firstStatics)
            {
                object value = first.Value;
                // Arrays are cloned again on each restore, so the snapshot copy itself never
                // becomes the live array. Any other value, including other reference objects, is
                // set back as the object captured.
                if (value is Array array)
                {
                    value = array.Clone();
                }
                else if (value is System.Collections.IDictionary)
                {
                    // A dictionary is replaced by a new empty instance of the same runtime type,
                    // which needs a parameterless constructor. A field that held null at capture
                    // fails the type tests and is set back to null.
                    value = Activator.CreateInstance(value.GetType());
                }
                first.Key.SetValue(null, value);
            }
        }

        // Runs one command line; false once the game has quit.
        public bool Execute(string line)
        {
            // Splits on spaces and drops empty entries, so "tap  3   4" becomes ["tap","3","4"].
            // Tabs are not separators.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # change nothing; they still report whether the
            // game has quit.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return !Quit;
            }
            switch (words[0])
            {
                case "click":
                    // The remaining words are joined again with single spaces, so a button name
                    // may contain spaces, but runs of spaces collapse to one.
                    Click(string.Join(" ", words.Skip(1)));
                    break;
                case "tap":
                    // Press and release run in separate frames, so scripts see a down frame
                    // followed by an up frame.
                    Input.Press(Point(words, 1));
                    Engine.Frame();
                    Input.Release();
                    Engine.Frame();
                    break;
                case "press":
                    Input.Press(Point(words, 1));
                    Engine.Frame();
                    break;
                case "move":
                    // Moves the pointer without changing the press state, then runs one frame.
                    Input.mousePosition = Point(words, 1);
                    Engine.Frame();
                    break;
                case "release":
                    Input.Release();
                    Engine.Frame();
                    break;
                case "key":
                    // Parses the key name ignoring case, so "key escape" gives KeyCode.Escape. An
                    // unknown name or a missing word throws out of Execute.
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    Engine.Frame();
                    break;
                case "type":
                    // words[1] is the field name, so that name cannot contain spaces. Everything
                    // after it becomes the text.
                    Type(words[1], string.Join(" ", words.Skip(2)));
                    break;
                case "wait":
                    // The seconds parse with the invariant culture, so "0.5" is read the same
                    // under every locale.
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    // Without a name, null is passed and every object is listed.
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                case "state":
                    output(State());
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    output("unknown command: " + words[0]);
                    break;
            }
            // Quit is read again after the command, so "quit" and any command that quits the game
            // both end the loop.
            return !Quit;
        }

        /// <summary>
        /// Reads two invariant floats at at and at+1 with z = 0: "tap 1.5 -2" gives (1.5, -2, 0). A
        /// missing word throws IndexOutOfRangeException.
        /// </summary>
        static Vector3 Point(string[] words, int at)
        {
            return new Vector3(float.Parse(words[at], CultureInfo.InvariantCulture), float.Parse(words[at + 1], CultureInfo.InvariantCulture), 0);
        }

        static IEnumerable<GameObject> Active()
        {
            // Each GameObject has exactly one Transform, so mapping Transforms to objects lists
            // each object once.
            return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject);
        }

        public static GameObject Find(string name)
        {
            // Exact, case-sensitive match on the name; returns null when nothing matches, and the
            // first in search order when several objects share the name.
            return Active().FirstOrDefault(go => go.name == name);
        }

        void Click(string name)
        {
            Engine.RunStarts();
            // The button must match the name and be both enabled and interactable. Its listeners
            // run directly through onClick rather than through pointer input, followed by one
            // frame.
            Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && b.enabled && b.interactable);
            if (button == null)
            {
                output("no clickable button " + name);
                return;
            }
            button.onClick.Invoke();
            Engine.Frame();
        }

        void Type(string name, string text)
        {
            InputField field = UnityEngine.Object.FindObjectsOfType<InputField>().FirstOrDefault(f => f.name == name);
            if (field == null)
            {
                output("no input field " + name);
                return;
            }
            // Only the text is set; no frame runs here.
            field.text = text;
        }

        void Show(string name)
        {
            output("scene " + Engine.ActiveScene);
            IEnumerable<GameObject> shown = Active();
            if (name != null)
            {
                GameObject root = Find(name);
                // GetComponentsInChildren includes the root itself, so the root and all its
                // descendants are listed. An unknown name prints only the scene line.
                shown = root == null ? Enumerable.Empty<GameObject>() : root.GetComponentsInChildren<Transform>().Select(t => t.gameObject);
            }
            foreach (GameObject go in shown)
            {
                output("  " + Describe(go));
            }
        }

        /// <summary>
        /// Builds one line such as "coin at 1.50,-2.00"; the z value is added only when it is
        /// nonzero.
        /// </summary>
        static string Describe(GameObject go)
        {
            StringBuilder line = new StringBuilder(go.name);
            Vector3 p = go.transform.position;
            line.Append(" at ").Append(p.x.ToString("0.00", CultureInfo.InvariantCulture)).Append(',').Append(p.y.ToString("0.00", CultureInfo.InvariantCulture));
            if (p.z != 0)
            {
                line.Append(',').Append(p.z.ToString("0.00", CultureInfo.InvariantCulture));
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                // Each component matches the first case that fits. Image and SpriteRenderer show
                // up only when their colour isn't white, AudioSource only after it has played, and
                // game-assembly scripts appear as <Name>, with " off" when disabled.
                switch (c)
                {
                    case Text t:
                        line.Append(" text=\"").Append(t.text).Append('"');
                        break;
                    case Button b:
                        line.Append(b.enabled && b.interactable ? " [button]" : " [button off]");
                        break;
                    case InputField f:
                        line.Append(" input=\"").Append(f.text).Append('"');
                        break;
                    case Image i when i.color != Color.white:
                        line.Append(" color=").Append(i.color);
                        break;
                    case SpriteRenderer s when s.color != Color.white:
                        line.Append(" color=").Append(s.color);
                        break;
                    case Animator a:
                        // Prints the last state and only the non-float parameters, for example
                        // "anim=Idle jump=True".
                        line.Append(" anim=").Append(a.LastState).Append(' ').Append(string.Join(",", a.Parameters.Where(kv => !(kv.Value is float)).Select(kv => kv.Key + "=" + kv.Value)));
                        break;
                    case AudioSource s when s.PlayCount > 0:
                        line.Append(" played=").Append(s.PlayCount).Append(s.isPlaying ? " playing" : "");
                        break;
                    case MonoBehaviour m when m.GetType().Assembly == typeof(GameStateScript).Assembly:
                        line.Append(" <").Append(m.GetType().Name).Append(m.enabled ? "" : " off").Append('>');
                        break;
                }
            }
            return line.ToString();
        }

        public static string State()
        {
            // The coin count is the PlayerPrefs int stored under "Gem".
            StringBuilder line = new StringBuilder("scene=" + Engine.ActiveScene + " coins=" + PlayerPrefs.GetInt("Gem") + " timeScale=" + Time.timeScale);
            foreach (FieldInfo f in typeof(GameStateScript).GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                object value = f.GetValue(null);
                // Values that are false, 0 or "" are left out to keep the line short. A null value
                // is not left out and prints as an empty value.
                if (value is bool b && !b || value is int i && i == 0 || value is string s && s == "")
                {
                    continue;
                }
                if (value is System.Collections.IDictionary d)
                {
                    // Dictionaries print as key=value pairs joined by ';'.
                    value = string.Join(";", d.Keys.Cast<object>().Select(k => k + "=" + d[k]));
                }
                else if (value is bool[] flags)
                {
                    // Bool arrays print as digits: {true,false,true} gives "101".
                    value = string.Join("", flags.Select(x => x ? '1' : '0'));
                }
                line.Append(' ').Append(f.Name).Append('=').Append(value);
            }
            // isMute is appended at the end every time, even when it is false.
            line.Append(" isMute=").Append(GameStateScript.isMute);
            return line.ToString();
        }
    }
}
