// Helpers the scene builders share: objects, UI parts, blank art, and the parts every scene has.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Play
{
    /// <summary>
    /// Every builder here creates objects at the scene root unless it is given a parent.
    /// </summary>
    public static class Kit
    {
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                // worldPositionStays is false, so the x and y given below are relative to the
                // parent. z is always 0.
                go.transform.SetParent(parent, false);
            }
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        public static T Script<T>(string name, Transform parent = null) where T : Component, new()
        {
            // The object takes the given name and holds the single requested component, which is
            // returned.
            return Obj(name, parent).AddComponent<T>();
        }

        public static Button Button(string name, Transform parent, Action onClick = null)
        {
            GameObject go = Obj(name, parent);
            Image image = go.AddComponent<Image>();
            Button button = go.AddComponent<Button>();
            // The Image becomes the button's target graphic. The callback is wrapped in a lambda
            // so that a plain Action can be attached to onClick.
            button.targetGraphic = image;
            if (onClick != null)
            {
                button.onClick.AddListener(() => onClick());
            }
            return button;
        }

        public static Text Text(string name, Transform parent, string text = "")
        {
            Text t = Obj(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static GameObject Panel(string name, Transform parent, bool active = false)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>();
            // Panels start hidden unless active is true.
            go.SetActive(active);
            return go;
        }

        public static Text GemShow(Transform parent)
        {
            Text t = Text("gemText", parent);
            // The text object is named "gemText" and tagged "GemShow", and it carries
            // scrStartCall.
            t.gameObject.tag = "GemShow";
            t.gameObject.AddComponent<scrStartCall>();
            return t;
        }

        // An object with a blank sprite and a box collider of the same size.
        public static GameObject SpriteBox(string name, Transform parent, float x, float y, float width = 1, float height = 1)
        {
            GameObject go = Obj(name, parent, x, y);
            // The sprite and the collider share the same width and height; for example, 2,2 gives
            // a 2×2 box on both.
            go.AddComponent<SpriteRenderer>().sprite = Sprite(name, width, height);
            go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            return go;
        }

        public static Sprite Sprite(string name, float width = 1, float height = 1)
        {
            return new Sprite(name, new Vector2(width, height));
        }

        public static AudioSource Audio(GameObject go, string clip, float seconds = 1)
        {
            AudioSource source = go.AddComponent<AudioSource>();
            // Creates a new clip of the given length, named after the clip argument.
            source.clip = new AudioClip(clip, seconds);
            return source;
        }

        // Gives every Object reference the script still lacks a blank object named after the field (but the fields kept empty).
        public static T Fill<T>(T script, params string[] keepEmpty) where T : Component
        {
            // Walks from the script's type up through its base types and stops at the first type
            // from MonoBehaviour's assembly, so fields of game base classes are filled but Unity's
            // own are not. DeclaredOnly keeps each field to one visit.
            for (Type type = script.GetType(); type != null && type.Assembly != typeof(MonoBehaviour).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // A field is left alone if it holds an object that passes the object's own
                    // bool test, or if its name is listed in keepEmpty. Only public instance
                    // fields are considered.
                    if (f.GetValue(script) is UnityEngine.Object existing && existing || keepEmpty.Contains(f.Name))
                    {
                        continue;
                    }
                    // Blank returns null for types it cannot build, such as ints, strings and
                    // arrays, and those fields keep their value.
                    object blank = Blank(f.Name, f.FieldType, script.transform);
                    if (blank != null)
                    {
                        f.SetValue(script, blank);
                    }
                }
            }
            return script;
        }

        /// <summary>
        /// The specific types come before the general Component branch, so Button and AudioSource
        /// get their helpers' extra setup. Every new object is parented under the script's
        /// transform.
        /// </summary>
        static object Blank(string name, Type type, Transform parent)
        {
            if (type == typeof(Sprite))
            {
                return Sprite(name);
            }
            if (type == typeof(AudioClip))
            {
                return new AudioClip(name, 1);
            }
            if (type == typeof(GameObject))
            {
                return Obj(name, parent);
            }
            if (type == typeof(Transform))
            {
                return Obj(name, parent).transform;
            }
            if (type == typeof(Button))
            {
                return Button(name, parent);
            }
            if (type == typeof(AudioSource))
            {
                return Audio(Obj(name, parent), name);
            }
            // The general branch needs a concrete Component type with a public parameterless
            // constructor. Collider2D is excluded here and handled just below.
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && type != typeof(Collider2D))
            {
                return Obj(name, parent).AddComponent(type);
            }
            if (type == typeof(Collider2D))
            {
                // A Collider2D field receives a new BoxCollider2D.
                return Obj(name, parent).AddComponent<BoxCollider2D>();
            }
            return null;
        }

        // The camera tagged MainCamera, with a switched-off blur where the scene has one.
        public static Camera MainCamera(bool blur = false)
        {
            GameObject cameraObject = Obj("Main Camera");
            cameraObject.tag = "MainCamera";
            if (blur)
            {
                // The blur is added disabled, before the Camera component.
                cameraObject.AddComponent<BlurOptimized>().enabled = false;
            }
            return cameraObject.AddComponent<Camera>();
        }

        // SceneManagerScript with the black-screen image it fades (its child's child).
        public static void SceneManager()
        {
            GameObject sceneManager = Obj("SceneManagerScript");
            sceneManager.AddComponent<SceneManagerScript>();
            // Builds the hierarchy SceneManagerScript → blackScreenCanvas → blackScreenImage.
            Obj("blackScreenImage", Obj("blackScreenCanvas", sceneManager.transform).transform).AddComponent<Image>();
        }

        // What every scene holds: the main camera, SceneManagerScript and the exit panel.
        public static Camera Common(bool blur = false)
        {
            // The exit panel comes from Panel, so it starts inactive, and its yes and no buttons
            // are children of it.
            Camera camera = MainCamera(blur);
            SceneManager();
            ExitPanelScript exit = Script<ExitPanelScript>("ExitPanelScript");
            exit.exitPanelBackgroudnGameObject = Panel("exitPanel", exit.transform);
            exit.yesButton = Button("yesButton", exit.exitPanelBackgroudnGameObject.transform);
            exit.noButton = Button("noButton", exit.exitPanelBackgroudnGameObject.transform);
            return camera;
        }
    }
}
