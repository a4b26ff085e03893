// What the story scenes share: Obnezo, the walls that stop him, and target buttons with their trigger on the floor.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class Story
    {
        public const float FloorY = -2f;

        static Animator obnezoAnimator;

        // The common parts, the walls at both ends and Obnezo.
        public static ObnezoCharacterScript Scene(float obnezoX, bool blur = false, float wallX = 9f)
        {
            Kit.Common(blur);
            Wall("leftWall", -wallX);
            Wall("rightWall", wallX);
            GameObject go = Kit.Obj("Obnezo", null, obnezoX, FloorY);
            ObnezoCharacterScript obnezo = go.AddComponent<ObnezoCharacterScript>();
            obnezo.animatorComponent = go.AddComponent<Animator>();
            Rigidbody2D body = go.AddComponent<Rigidbody2D>();
            body.gravityScale = 0;
            body.drag = 40;
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 2f);
            obnezoAnimator = obnezo.animatorComponent;
            return obnezo;
        }

        public static void Wall(string name, float x)
        {
            GameObject wall = Kit.Obj(name, null, x, 0);
            wall.tag = "WallAndBlock";
            wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 10);
        }

        // A target: a holder on the floor at x with the trigger under it, a canvas under the trigger and the
        // Button with the script (and an AudioSource), named after the script.
        public static T Target<T>(float x, string name = null) where T : TargetButtonScript, new()
        {
            name = name ?? typeof(T).Name;
            GameObject holder = Kit.Obj(name + "Holder", null, x, FloorY);
            GameObject root = Kit.Obj(name + "Trigger", holder.transform);
            BoxCollider2D trigger = root.AddComponent<BoxCollider2D>();
            trigger.isTrigger = true;
            trigger.size = new Vector2(1, 2);
            Button button = Kit.Button(name, Kit.Obj("canvas", root.transform).transform);
            Kit.Audio(button.gameObject, name);
            T script = button.gameObject.AddComponent<T>();
            script.triggerCollider2D = trigger;
            foreach (string fieldName in new[] { "obnezoAnimator", "obnezoAnimatorComponent" })
            {
                FieldInfo field = typeof(T).GetField(fieldName);
                if (field != null && obnezoAnimator)
                {
                    field.SetValue(script, obnezoAnimator);
                }
            }
            return script;
        }
    }
}
