// Builders of the runner chase: MiniGameRunnerTutorial and MiniGameRunner.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Builds the two runner scenes from the helpers below, each of which returns what it made so
    /// the builders can store it in script fields.
    /// </summary>
    public static class RunnerScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("MiniGameRunnerTutorial", Tutorial);
            Engine.RegisterScene("MiniGameRunner", Runner);
        }

        /// <summary>
        /// Centring the ground at width / 2 - 50 keeps its left end at x = -50 for any width: 200
        /// gives centre 50 and a span from -50 to 150, and 5000 gives centre 2450 and a span from
        /// -50 to 4950.
        /// </summary>
        static BoxCollider2D Ground(float width)
        {
            GameObject ground = Kit.Obj("ground", null, width / 2 - 50, -1);
            BoxCollider2D collider = ground.AddComponent<BoxCollider2D>();
            collider.size = new Vector2(width, 1);
            return collider;
        }

        /// <summary>
        /// Every moving body here comes from this: a Kit.SpriteBox, 1 by 2 unless sizes are given,
        /// plus a Rigidbody2D; gravityScale 0 leaves it unpulled by gravity, as for the spawn
        /// prefabs and projectiles.
        /// </summary>
        static GameObject Body(string name, Transform parent, float x, float y, float gravityScale, float width = 1, float height = 2)
        {
            GameObject go = Kit.SpriteBox(name, parent, x, y, width, height);
            go.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
            return go;
        }

        /// <summary>
        /// add runs before MakePrefab so the script it adds becomes part of each prefab; names are
        /// name plus the index, e.g. mane0 and mane1 for count 2, and count 0 yields an empty
        /// array.
        /// </summary>
        static GameObject[] Prefabs(string name, int count, float gravityScale, System.Action<GameObject> add)
        {
            GameObject[] prefabs = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                prefabs[i] = Body(name + i, null, 0, 0, gravityScale, 0.6f, 0.6f);
                add(prefabs[i]);
                Engine.MakePrefab(prefabs[i]);
            }
            return prefabs;
        }

        /// <summary>
        /// Reads xy as x, y pairs, one point per pair: (6, 0, 6, 1.5) gives maneSpawnPoint0 at (6,
        /// 0) and maneSpawnPoint1 at (6, 1.5); an odd count drops the last value.
        /// </summary>
        static Transform[] Points(string name, params float[] xy)
        {
            Transform[] points = new Transform[xy.Length / 2];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = Kit.Obj(name + i, null, xy[2 * i], xy[2 * i + 1]).transform;
            }
            return points;
        }

        static void Tutorial()
        {
            Kit.Common();
            BoxCollider2D ground = Ground(200);
            MiniGameRunnerManagerScript manager = Kit.Script<MiniGameRunnerManagerScript>("MiniGameRunnerManagerScript");
            manager.waitPointTransform = Kit.Obj("waitPointTransform", null, -1, 0).transform;

            // Gravity scale 5 keeps Obnezo pressed onto the ground, whose collider his script also
            // gets.
            GameObject obnezo = Body("MiniGameRunnderObnezoDozdScript", null, -2, 0.5f, 5);
            obnezo.tag = "Player";
            obnezo.AddComponent<Animator>();
            obnezo.AddComponent<MiniGameRunnderObnezoDozdScript>().groundCollider2D = ground;

            MiniGameRunnerBackgroundScript background = Kit.Script<MiniGameRunnerBackgroundScript>("MiniGameRunnerBackgroundScript");
            background.movablePartGameObjects = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // The two parts sit 10 units apart at x 0 and 10, the same x as the revert point,
                // with the end point at -10.
                background.movablePartGameObjects[i] = Kit.Obj("movablePart" + i, null, 10 * i, 0);
                background.movablePartGameObjects[i].AddComponent<SpriteRenderer>().sprite = Kit.Sprite("background", 10, 5);
            }
            background.revertPoitTransform = Kit.Obj("revertPoitTransform", null, 10, 0).transform;
            background.endPoitTransform = Kit.Obj("endPoitTransform", null, -10, 0).transform;

            MiniGameRunnerManeSpawnerScript manes = Kit.Script<MiniGameRunnerManeSpawnerScript>("MiniGameRunnerManeSpawnerScript");
            manes.spawnPoints = Points("maneSpawnPoint", 6, 0, 6, 1.5f);
            manes.maneGameObjects = Prefabs("mane", 2, 0, go => go.AddComponent<MiniGameRunnerManeScript>());
            MiniGameRunnerShootItemSpawnerScript items = Kit.Script<MiniGameRunnerShootItemSpawnerScript>("MiniGameRunnerShootItemSpawnerScript");
            // A single pair, so the shoot items have one spawn point at (6, 1).
            items.spawnPoints = Points("shootItemSpawnPoint", 6, 1);
            items.shootItemGameObjects = Prefabs("shootItem", 2, 0, go => go.AddComponent<MiniGameRunnerShootItemScript>());

            Kit.Button("nextButton", null, () => SceneManagerScript.instance.LoadScene("MiniGameRunner"));
        }

        static void Runner()
        {
            Camera camera = Kit.Common();
            // The camera is moved back to z -10, with x and y at the origin where the player
            // starts.
            camera.transform.position = new Vector3(0, 0, -10);
            // A 5000-wide ground spans x -50 to 4950 (see Ground).
            Ground(5000);

            GameObject player = Body("Controller_Player", null, 0, 0.5f, 5);
            player.tag = "Player";
            Controller_Player controller = player.AddComponent<Controller_Player>();
            controller.Animator = player.AddComponent<Animator>();
            player.AddComponent<Controller_Player_Health>().HealthDownColor = Color.red;

            // The thief starts 12 units ahead of the player; this body is named Controller_Health
            // and tagged Enemy.
            GameObject thief = Body("Controller_Health", null, 12, 0.5f, 5);
            thief.tag = "Enemy";
            thief.AddComponent<Controller_Health>();
            Controller_Move move = thief.AddComponent<Controller_Move>();
            move.Animator = thief.AddComponent<Animator>();
            move.RunSpeed = 8;
            Controller_Gun gun = thief.AddComponent<Controller_Gun>();
            gun.FireLoopInterval = 4;
            // The fire point is 0.6 left of the thief, the side facing the player, and enemy shots
            // get speed -6 so they fly left.
            gun.ProjectileFirePosition = Kit.Obj("ProjectileFirePosition", thief.transform, -0.6f, 0).transform;
            gun.Projectile = Projectile("enemyProjectile", -6);

            GameObject classmate = Body("Controller_Hamkelasi", player.transform, -2, 0, 0);
            // The classmate is a child of the player at x -2 with gravity 0; kinematic, so forces
            // do not move it and it follows the player's transform.
            classmate.GetComponent<Rigidbody2D>().isKinematic = true;
            Controller_Sprite sprite = classmate.AddComponent<Controller_Sprite>();
            sprite.Animator = classmate.AddComponent<Animator>();
            // Controller_Hamkelasi gets the same Controller_Sprite added two lines up.
            classmate.AddComponent<Controller_Hamkelasi>().ControllerSprite = sprite;
            Controller_AI ai = classmate.AddComponent<Controller_AI>();
            // The four points form two segments from 0.6 to 1.2 units ahead of the classmate, one
            // 0.8 above its centre and one 0.4 below.
            ai.TopStart = Kit.Obj("TopStart", classmate.transform, 0.6f, 0.8f).transform;
            ai.TopEnd = Kit.Obj("TopEnd", classmate.transform, 1.2f, 0.8f).transform;
            ai.BottomStart = Kit.Obj("BottomStart", classmate.transform, 0.6f, -0.4f).transform;
            ai.BottomEnd = Kit.Obj("BottomEnd", classmate.transform, 1.2f, -0.4f).transform;

            Manager_Gameplay gameplay = Kit.Script<Manager_Gameplay>("Manager_Gameplay");
            gameplay.MahdiarTransform = player.transform;
            gameplay.EnemyTransform = thief.transform;
            Manager_HUD hud = Kit.Script<Manager_HUD>("Manager_HUD");
            // The lose and record panels and their restart buttons are assigned before
            // Kit.Fill(hud), as in FirstMenu.
            hud.Panel_Lose = Kit.Panel("Panel_Lose", hud.transform).transform;
            hud.gamveOverRestartButton = Kit.Button("gamveOverRestartButton", hud.Panel_Lose);
            hud.recordResultPanel = Kit.Panel("recordResultPanel", hud.transform);
            hud.recordRestartButton = Kit.Button("recordRestartButton", hud.recordResultPanel.transform);
            Kit.Fill(hud);
            Manager_Camera cameraManager = Kit.Script<Manager_Camera>("Manager_Camera");
            cameraManager.PositionOffset = new Vector3(3, 0, 0);
            Manager_Audio audio = Kit.Script<Manager_Audio>("Manager_Audio");
            audio.BgMusicAudioSource = Kit.Audio(audio.gameObject, "runnerMusic", 60);
            audio.BgMusicPitch = 1;
            Kit.Script<Manager_Touch>("Manager_Touch");

            Manager_Background backgrounds = Kit.Script<Manager_Background>("Manager_Background");
            // The tree item, the five foregrounds and backgroundBlack become prefabs, while the
            // five backgrounds stay scene objects under the manager; both lists get one entry per
            // index, background0 to background4 and forground0 to forground4.
            backgrounds.Item = new List<GameObject> { Engine.MakePrefab(Kit.Obj("tree")) };
            backgrounds.Background = new List<GameObject>();
            backgrounds.Forground = new List<GameObject>();
            for (int i = 0; i < 5; i++)
            {
                backgrounds.Background.Add(Kit.Obj("background" + i, backgrounds.transform));
                backgrounds.Forground.Add(Engine.MakePrefab(Kit.Obj("forground" + i)));
            }
            backgrounds.BackgroundBlack = Engine.MakePrefab(Kit.Obj("backgroundBlack"));
            GameObject change = Kit.Obj("Trigger_ChangeBackground", null, 60, 0);
            // A trigger collider, so whatever reaches x 60 passes through it rather than being
            // blocked.
            change.AddComponent<BoxCollider2D>().isTrigger = true;
            change.AddComponent<Trigger_ChangeBackground>();

            Button boostButton = Kit.Button("boostButton", null);
            Controller_Boost boost = boostButton.gameObject.AddComponent<Controller_Boost>();
            boost.BoostImage = Kit.Obj("boostImage", boostButton.transform).AddComponent<Image>();
            // The image starts at fill amount 0; the click goes to ActiveBoost.
            boost.BoostImage.fillAmount = 0;
            boost.AnimScaleUpDown = boostButton.gameObject.AddComponent<AnimScaleUpDown>();
            boostButton.onClick.AddListener(boost.ActiveBoost);

            Button gunButton = Kit.Button("gunButton", null);
            Controller_Player_Gun playerGun = gunButton.gameObject.AddComponent<Controller_Player_Gun>();
            playerGun.BoostImage = Kit.Obj("gunImage", gunButton.transform).AddComponent<Image>();
            playerGun.BoostImage.fillAmount = 0;
            // The player's shots mirror the thief's: speed 6 to the right, fired from 0.6 right of
            // the player; the gun's image field is named BoostImage like the boost button's.
            playerGun.Projectile = Projectile("playerProjectile", 6);
            playerGun.ProjectileFirePosition = Kit.Obj("ProjectileFirePosition", player.transform, 0.6f, 0).transform;
            gunButton.onClick.AddListener(playerGun.ActiveBoost);

            for (int i = 0; i < 2; i++)
            {
                // Birds start at (5, 4) and (15, 4), each with its own Animator.
                GameObject bird = Kit.Obj("bird" + i, null, 5 + 10 * i, 4);
                bird.AddComponent<Controller_Move_Simple>().Animator = bird.AddComponent<Animator>();
            }
            Audio_Play_Loop loop = Kit.Script<Audio_Play_Loop>("Audio_Play_Loop");
            loop.AudioSource = Kit.Audio(loop.gameObject, "crowd");
            // The crowd loop gets one AudioSource and two clips, crowd1 and crowd2.
            loop.AudioClips = new List<AudioClip> { new AudioClip("crowd1", 1), new AudioClip("crowd2", 1) };
        }

        static GameObject Projectile(string name, float speed)
        {
            GameObject projectile = Body(name, null, 0, 0, 0, 0.3f, 0.3f);
            // GetComponent assumes Kit.SpriteBox added a BoxCollider2D; made a trigger, the shot
            // reports contact without pushing bodies, and its velocity is speed units per second
            // along x, negative meaning left.
            projectile.GetComponent<BoxCollider2D>().isTrigger = true;
            projectile.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
            projectile.AddComponent<AutoDestroy>().DestroyWait = 3;
            return Engine.MakePrefab(projectile);
        }
    }
}
