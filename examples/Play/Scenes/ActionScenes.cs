// Builders of the action mini-games: MiniGamePlanting, MiniGameCaroetry, MiniGameCutTimber, MiniGameEggCollect, MiniGameLamps.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Play
{
    /// <summary>
    /// Each builder makes one scene and is registered with Engine under the scene name it builds.
    /// </summary>
    public static class ActionScenes
    {
        public static void Register()
        {
            // The names map to builders as written; the "MiniGameCaroetry" name leads to the
            // Caroetry builder.
            Engine.RegisterScene("MiniGamePlanting", Planting);
            Engine.RegisterScene("MiniGameCaroetry", Caroetry);
            Engine.RegisterScene("MiniGameCutTimber", CutTimber);
            Engine.RegisterScene("MiniGameEggCollect", EggCollect);
            Engine.RegisterScene("MiniGameLamps", Lamps);
        }

        // The record panel (score text, restart and video buttons), the plain game-over panel and the help panel of a score game.
        static void RecordPanels(MonoBehaviour manager, string scoreText, string videoButton, string normalPanel, string normalRestart)
        {
            // Fields are found by name through reflection, so every name passed in must be a
            // public field of the manager's type. The fixed names recordResultPanelGameObject,
            // recordRestartButton and helpInfoGameObject must exist on every manager that uses
            // this helper. A missing field gives GetField a null result, and the SetValue call
            // then throws.
            Type type = manager.GetType();
            GameObject record = Kit.Panel("recordResultPanelGameObject", manager.transform);
            type.GetField("recordResultPanelGameObject").SetValue(manager, record);
            type.GetField(scoreText).SetValue(manager, Kit.Text(scoreText, record.transform));
            Button restart = Kit.Button("recordRestartButton", record.transform);
            type.GetField("recordRestartButton").SetValue(manager, restart);
            type.GetField(videoButton).SetValue(manager, Kit.Button(videoButton, record.transform));
            // All three panels come from Kit.Panel, so they start hidden.
            GameObject normal = Kit.Panel(normalPanel, manager.transform);
            type.GetField(normalPanel).SetValue(manager, normal);
            type.GetField(normalRestart).SetValue(manager, Kit.Button(normalRestart, normal.transform));
            GameObject help = Kit.Panel("helpInfoGameObject", manager.transform);
            type.GetField("helpInfoGameObject").SetValue(manager, help);
            // The help button calls the record restart button's onClick when it is clicked, so
            // listeners added to that button later still run.
            Kit.Button("helpInfoRestartButton", help.transform, () => restart.onClick.Invoke());
        }

        static void EggCollect()
        {
            // Common(true) adds the disabled BlurOptimized that is read on the next line.
            Camera camera = Kit.Common(true);
            MiniGameEggCollectManagerScript manager = Kit.Script<MiniGameEggCollectManagerScript>("MiniGameEggCollectManagerScript");
            manager.blureOptimized = camera.GetComponent<BlurOptimized>();
            manager.showPanelTou = Kit.Panel("showPanelTou", manager.transform);
            // Closing the tutorial only hides its panel.
            Kit.Button("closeTutorialButton", manager.showPanelTou.transform, () => manager.showPanelTou.SetActive(false));
            RecordPanels(manager, "recordText", "videoButton", "normalGameOverPanelGameObject", "normalGameOverRestartButton");
            // Fill runs after the explicit assignments, so only fields that are still empty get
            // blank objects.
            Kit.Fill(manager);

            // The basket is a 1.2×0.6 sprite at (0,-2.5). Its box collider is removed, and a
            // polygon is added on the same rectangle, with corners at ±0.6, ±0.3.
            GameObject basket = Kit.SpriteBox("MiniGameEggCollectBasketScript", null, 0, -2.5f, 1.2f, 0.6f);
            UnityEngine.Object.Destroy(basket.GetComponent<BoxCollider2D>());
            basket.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-0.6f, -0.3f), new Vector2(0.6f, -0.3f), new Vector2(0.6f, 0.3f), new Vector2(-0.6f, 0.3f) };
            MiniGameEggCollectBasketScript basketScript = basket.AddComponent<MiniGameEggCollectBasketScript>();
            // Ten basket eggs are created hidden; the array and the child objects share index i.
            basketScript.eggsInBasketGameObjects = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                basketScript.eggsInBasketGameObjects[i] = Kit.Obj("eggInBasket" + i, basket.transform);
                basketScript.eggsInBasketGameObjects[i].SetActive(false);
            }

            GameObject ground = Kit.Obj("MiniGameEggCollectGroundScript", null, 0, -3.5f);
            // The ground sits 1 unit below the basket and is 20 wide. Its collider is handed to
            // the ground script.
            ground.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
            ground.AddComponent<MiniGameEggCollectGroundScript>().collider2DComponent = ground.GetComponent<BoxCollider2D>();

            MiniGameEggCollectEggSpawnerScript spawner = Kit.Script<MiniGameEggCollectEggSpawnerScript>("MiniGameEggCollectEggSpawnerScript");
            // Prefab slots are indexed by type - 1, so egg types 1 to 5 fill slots 0 to 4.
            spawner._eggPrefabs = new MiniGameEggCollectEggScript[5];
            for (int type = 1; type <= 5; type++)
            {
                GameObject egg = Kit.Obj("egg" + type);
                MiniGameEggCollectEggScript eggScript = egg.AddComponent<MiniGameEggCollectEggScript>();
                eggScript.type = type;
                eggScript.spriteRendererComponent = egg.AddComponent<SpriteRenderer>();
                eggScript.boxCollider2DComponent = egg.AddComponent<BoxCollider2D>();
                eggScript.boxCollider2DComponent.size = new Vector2(0.4f, 0.5f);
                eggScript.breakedSprite = Kit.Sprite("breakedEgg");
                eggScript.hitToGroundAudioClip = new AudioClip("eggBreak", 1);
                Kit.Audio(egg, "eggCatch");
                // Each egg carries a sprite renderer, a 0.4×0.5 collider, a broken sprite, a break
                // clip and a catch audio source. It is passed to Engine.MakePrefab, and the result
                // is stored.
                spawner._eggPrefabs[type - 1] = Engine.MakePrefab(eggScript);
            }
            spawner.chickens = new MiniGameEggCollectChickenScript[3];
            for (int i = 0; i < 3; i++)
            {
                // Chickens sit at x = -1.5 + 1.5i, which gives -1.5, 0 and 1.5, all at y = 3. Each
                // spawn point is 0.5 below its chicken.
                GameObject chicken = Kit.Obj("chicken" + i, null, -1.5f + 1.5f * i, 3);
                Kit.Audio(chicken, "chicken");
                spawner.chickens[i] = chicken.AddComponent<MiniGameEggCollectChickenScript>();
                spawner.chickens[i].spawnTransform = Kit.Obj("spawnTransform", chicken.transform, 0, -0.5f).transform;
            }
        }

        static GameObject LampPrefab(string name, MiniGameLampsLampScript.LampType type)
        {
            // Each lamp is a 0.8×0.8 sprite box with an audio source named after the prefab and a
            // lamp script holding its type.
            GameObject lamp = Kit.SpriteBox(name, null, 0, 0, 0.8f, 0.8f);
            Kit.Audio(lamp, name);
            lamp.AddComponent<MiniGameLampsLampScript>().lampType = type;
            return Engine.MakePrefab(lamp);
        }

        static void Lamps()
        {
            Camera camera = Kit.Common(true);
            MiniGameLampsManagerScript manager = Kit.Script<MiniGameLampsManagerScript>("MiniGameLampsManagerScript");
            manager.blureOptimized = camera.GetComponent<BlurOptimized>();
            manager.panelTou = Kit.Panel("panelTou", manager.transform);
            // The start button calls StartGame directly. The skip button calls NextLevel and
            // starts hidden.
            Kit.Button("startGameButton", manager.panelTou.transform, manager.StartGame);
            manager.skipBtn = Kit.Button("skipBtn", manager.transform, manager.NextLevel).gameObject;
            manager.skipBtn.SetActive(false);
            // The return point is at x = 5 and the end point at x = -11.
            manager.returnPointTransform = Kit.Obj("returnPointTransform", null, 5, 0).transform;
            manager.endPointTransform = Kit.Obj("endPointTransform", null, -11, 0).transform;
            // There are two normal and two burned lamps, and one each of the cracked, speed-up and
            // speed-down lamps.
            manager.normalLampGameObjects = new[] { LampPrefab("normalLamp0", MiniGameLampsLampScript.LampType.normal), LampPrefab("normalLamp1", MiniGameLampsLampScript.LampType.normal) };
            manager.burnedLampGameObjects = new[] { LampPrefab("burnedLamp0", MiniGameLampsLampScript.LampType.burned), LampPrefab("burnedLamp1", MiniGameLampsLampScript.LampType.burned) };
            manager.crackedLampGameObject = LampPrefab("crackedLamp", MiniGameLampsLampScript.LampType.cracked);
            manager.speedUpLampGameObject = LampPrefab("speedUpLamp", MiniGameLampsLampScript.LampType.speedUp);
            manager.speedDownLampGameObject = LampPrefab("speedDownLamp", MiniGameLampsLampScript.LampType.speedDown);
            manager.game = Kit.Obj("game");
            // The game object sits at the origin, so the wires sit at world (-10,1) and (-3,-1).
            // Only the first wire is marked as first, and only the second is marked as wire 2.
            Wire("wire1", manager.game.transform, -10, 1, false, true);
            Wire("wire2", manager.game.transform, -3, -1, true, false);
            // Lamps passes its own field names for the score text, video button and result panel.
            RecordPanels(manager, "scoreText", "recordVideoButton", "normalResultPanelGameObject", "normalRestartButton");
            Kit.Fill(manager);
        }

        static void Wire(string name, Transform parent, float x, float y, bool isWire2, bool isFirstWire)
        {
            MiniGameLampsWireScript wire = Kit.Obj(name, parent, x, y).AddComponent<MiniGameLampsWireScript>();
            wire.isWire2 = isWire2;
            wire.isFirstWire = isFirstWire;
            // Lamp points are spaced 2 apart along the wire. wire1 at x = -10 gets points at -10,
            // -8, -6 and -4; wire2 at x = -3 gets -3, -1, 1 and 3.
            wire.lampPointTransforms = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                wire.lampPointTransforms[i] = Kit.Obj("lampPoint" + i, wire.transform, 2 * i, 0).transform;
            }
        }

        static void Caroetry()
        {
            Camera camera = Kit.Common(true);
            MiniGameCarpetryManagerScript manager = Kit.Script<MiniGameCarpetryManagerScript>("MiniGameCarpetryManagerScript");
            manager.blureOptimized = camera.GetComponent<BlurOptimized>();
            // The result panels come from PuzzleScenes.ResultPanels rather than from RecordPanels.
            PuzzleScenes.ResultPanels(manager);
            // The skip button calls NextLvl and starts hidden. The home button calls GoMainMenu.
            manager.skipGameBtn = Kit.Button("skipGameBtn", manager.transform, manager.NextLvl).gameObject;
            manager.skipGameBtn.SetActive(false);
            Kit.Button("homeButton", manager.transform, manager.GoMainMenu);

            // A single impact prefab is shared by every goal point of every cut item.
            GameObject impact = Engine.MakePrefab(Kit.Obj("impact"));
            manager.cutItems = new MiniGameCarpetryCutItemScript[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject item = Kit.Obj("cutItem" + i);
                // The two 7×1.2 boxes sit at y = ±0.9, so they cover 0.3 to 1.5 and -1.5 to -0.3
                // and leave an empty band from -0.3 to 0.3 along the middle.
                BoxCollider2D inner = item.AddComponent<BoxCollider2D>();
                inner.offset = new Vector2(0, 0.9f);
                inner.size = new Vector2(7, 1.2f);
                BoxCollider2D outer = item.AddComponent<BoxCollider2D>();
                outer.offset = new Vector2(0, -0.9f);
                outer.size = new Vector2(7, 1.2f);
                MiniGameCarpetryCutItemScript cutItem = item.AddComponent<MiniGameCarpetryCutItemScript>();
                // The saw's wanted start position (-4,0) matches where the saw object is placed
                // below.
                cutItem.arreStartWantPosition = new Vector2(-4, 0);
                cutItem.goalPointsGameObject = Kit.Obj("goalPoints", item.transform);
                // Item i has 3 + i goal points at x = -3 + 6g/(2+i). Item 0 gets -3, 0 and 3; item
                // 2 gets -3, -1.5, 0, 1.5 and 3; so the points always span -3 to 3 evenly.
                for (int g = 0; g < 3 + i; g++)
                {
                    GameObject goal = Kit.Obj("goalPoint" + g, cutItem.goalPointsGameObject.transform, -3 + 6f * g / (2 + i), 0);
                    goal.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
                    goal.AddComponent<MiniGameCarpetryGoalPointScript>().impactGameObject = impact;
                }
                // The complate child starts hidden, while the next child stays active.
                cutItem.complateGameObject = Kit.Obj("complateGameObject", item.transform);
                cutItem.complateGameObject.SetActive(false);
                cutItem.nextGameObject = Kit.Obj("nextGameObject", item.transform);
                manager.cutItems[i] = Engine.MakePrefab(cutItem);
            }

            GameObject saw = Kit.Obj("MiniGameCarpetryArreScript", null, -4, 0);
            Kit.Audio(saw, "saw");
            saw.AddComponent<MiniGameCarpetryArreScript>();
            GameObject mainPoint = Kit.Obj("mainPoint", saw.transform);
            mainPoint.tag = "MiniGameCarpentryArreMainPoint";
            mainPoint.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
            // The main point gets a kinematic Rigidbody2D alongside its small tagged collider, so
            // the body is not moved by gravity.
            mainPoint.AddComponent<Rigidbody2D>().isKinematic = true;
            mainPoint.AddComponent<MiniGameCarpetryArreMainPointScript>();
            // Fill runs last, after the cut items, the saw and the result panels are in place.
            Kit.Fill(manager);
        }

        static Cutpoint CutPointPrefab(PointType type)
        {
            // The object name joins "cutpoint" with the enum name, for example "cutpointnormal".
            GameObject point = Kit.Obj("cutpoint" + type);
            BoxCollider trigger = point.AddComponent<BoxCollider>();
            // Each cut point is a 1×2×1 3D trigger with FixLocalScale and its point type.
            trigger.isTrigger = true;
            trigger.size = new Vector3(1, 2, 1);
            point.AddComponent<FixLocalScale>();
            Cutpoint cutpoint = point.AddComponent<Cutpoint>();
            cutpoint.type = type;
            return Engine.MakePrefab(cutpoint);
        }

        static void CutTimber()
        {
            Camera camera = Kit.Common(true);
            CameraShock shock = camera.gameObject.AddComponent<CameraShock>();
            // The shock curve rises from 0 to 1 at the halfway mark and falls back to 0. It runs
            // for 0.5 seconds along z with power 5.
            shock.shockCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
            shock.power = new Vector3(0, 0, 5);
            shock.time = 0.5f;

            GameManager game = Kit.Script<GameManager>("GameManager");
            game.blureOptimized = camera.GetComponent<BlurOptimized>();
            RecordPanels(game, "recordScoreText", "recordVideoButton", "normalGameOvertPanelGameObject", "normalRestartButton");
            game.skipLvl = Kit.Button("skipLvl", game.transform, game.NextLvl).gameObject;
            game.skipLvl.SetActive(false);
            game.touchGameObject = Kit.Obj("touchGameObject");
            // Fill(game) has to stay before the UIManager lines at the end, because ui.ingameScore
            // reads game.curScoreText, which Fill may have just created.
            Kit.Fill(game);

            TrunkManager trunks = Kit.Script<TrunkManager>("TrunkManager");
            // Unlike the other panels, the help panel starts visible. Its button calls
            // AllStartGame and then hides the panel.
            trunks.helpPanel = Kit.Panel("helpPanel", trunks.transform, true);
            Kit.Button("helpPanelButton", trunks.helpPanel.transform, () =>
            {
                trunks.AllStartGame();
                trunks.helpPanel.SetActive(false);
            });
            trunks.startPos = Kit.Obj("startPos", trunks.transform).transform;
            // These positions are local to TrunkManager, which sits at the origin: start at z =
            // -6, end at z = -2, dead point at z = 8.
            trunks.startPos.localPosition = new Vector3(0, 0, -6);
            trunks.endPos = Kit.Obj("endPos", trunks.transform).transform;
            trunks.endPos.localPosition = new Vector3(0, 0, -2);
            trunks.deadPoint = Kit.Obj("deadPoint", trunks.transform).transform;
            trunks.deadPoint.localPosition = new Vector3(0, 0, 8);
            // Cut point prefabs are listed in the order normal, speedy, slow, iron.
            trunks.cutPoints = new[] { CutPointPrefab(PointType.normal), CutPointPrefab(PointType.speedy), CutPointPrefab(PointType.slow), CutPointPrefab(PointType.iron) };
            trunks.truckPool = new System.Collections.Generic.List<GameObject>();

            GameObject trunk = Kit.Obj("trunk");
            Kit.Audio(trunk, "trunk");
            BoxCollider body = trunk.AddComponent<BoxCollider>();
            // The trunk's box is centred half a unit back along z. Its end point sits at z = -1.
            body.center = new Vector3(0, 0, -0.5f);
            TruckConroller truck = trunk.AddComponent<TruckConroller>();
            truck.dropSpeed = 5;
            truck.dropRotateSpeed = 2;
            truck.minZ = -5;
            truck.dropSound = new AudioClip("drop", 1);
            truck.endPoint = Kit.Obj("endPoint", trunk.transform).transform;
            truck.endPoint.localPosition = new Vector3(0, 0, -1);
            truck.cutPoints = new[] { Kit.Obj("firstCutedPoint", trunk.transform), Kit.Obj("lastCutedPoint", trunk.transform) };
            // Both cut markers on the trunk start hidden.
            truck.cutPoints[0].SetActive(false);
            truck.cutPoints[1].SetActive(false);
            trunks.baseTrunk = Engine.MakePrefab(truck);

            GameObject sawObject = Kit.Obj("Saw", trunks.transform);
            Kit.Audio(sawObject, "saw");
            Saw saw = sawObject.AddComponent<Saw>();
            // The saw moves from y = 2 down to y = -1 in 0.3 seconds along a linear curve. Its
            // trigger collider is 0.2×0.3×0.2.
            saw.startPos = new Vector3(0, 2, 0);
            saw.sawingPos = new Vector3(0, -1, 0);
            saw.moveTime = 0.3f;
            saw.sawingCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
            BoxCollider sawCollider = sawObject.AddComponent<BoxCollider>();
            sawCollider.isTrigger = true;
            sawCollider.size = new Vector3(0.2f, 0.3f, 0.2f);
            saw.collider = sawCollider;
            saw.sawAnimator = sawObject.AddComponent<Animator>();
            saw.sawHealthy = Kit.Obj("sawHealthy", sawObject.transform);
            saw.sawBroken = Kit.Obj("sawBroken", sawObject.transform);
            // The healthy model stays active and the broken model starts hidden.
            saw.sawBroken.SetActive(false);
            saw.sawingSound = new AudioClip("sawing", 1);
            saw.speedySound = new AudioClip("speedy", 1);
            saw.slowSound = new AudioClip("slow", 1);
            saw.ironSound = new AudioClip("iron", 1);

            // Pointer down on the touch object starts sawing and pointer up stops it; each is
            // registered as a separate trigger entry.
            EventTrigger touch = game.touchGameObject.AddComponent<EventTrigger>();
            EventTrigger.Entry down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            down.callback.AddListener(data => saw.OnSawing());
            EventTrigger.Entry up = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
            up.callback.AddListener(data => saw.OnStopSawing());
            touch.triggers.Add(down);
            touch.triggers.Add(up);

            UIManager ui = Kit.Script<UIManager>("UIManager");
            ui.ingameScore = game.curScoreText;
            // gameoverPage is the normal game-over panel that RecordPanels created for this scene.
            ui.gameoverPage = game.normalGameOvertPanelGameObject;
        }

        static void Planting()
        {
            // Planting has no blur, so Common is called without it.
            Kit.Common();
            MiniGamePlantingManagerScript manager = Kit.Script<MiniGamePlantingManagerScript>("MiniGamePlantingManagerScript");
            // Items are parented under an object at (1000,1000), so each dragged item starts at
            // that world position, away from the targets near the origin.
            Transform far = Kit.Obj("items", null, 1000, 1000).transform;

            // The goldan, khak and kood items are 1×1, while bil, bazr and abPash are 0.5×0.5.
            // Each gets the audio source its script expects.
            GameObject goldan = Kit.SpriteBox("goldanGameObject", far, 0, 0);
            MiniGamePlantingGoldanInDragScript goldanInDrag = goldan.AddComponent<MiniGamePlantingGoldanInDragScript>();
            goldanInDrag.bigItemSFXAudioSource = Kit.Audio(goldan, "bigItem");
            GameObject khak = Kit.SpriteBox("khakGameObject", far, 0, 0);
            MiniGamePlantingKhakInDragScript khakInDrag = khak.AddComponent<MiniGamePlantingKhakInDragScript>();
            khakInDrag.bigItemSFXAudioSource = Kit.Audio(khak, "bigItem");
            GameObject kood = Kit.SpriteBox("koodGameObject", far, 0, 0);
            MiniGamePlantingKoodInDragScript koodInDrag = kood.AddComponent<MiniGamePlantingKoodInDragScript>();
            koodInDrag.smallItemSFXAudioSource = Kit.Audio(kood, "smallItem");
            GameObject bil = Kit.SpriteBox("bilGameObject", far, 0, 0, 0.5f, 0.5f);
            MiniGamePlantingBilInDragScript bilInDrag = bil.AddComponent<MiniGamePlantingBilInDragScript>();
            bilInDrag.loadingGameObject = Kit.Obj("loading", bil.transform);
            GameObject bazr = Kit.SpriteBox("bazrGameObject", far, 0, 0, 0.5f, 0.5f);
            bazr.AddComponent<MiniGamePlantingBazrScript>().smallItemSFXAudioSource = Kit.Audio(bazr, "smallItem");
            GameObject abPash = Kit.SpriteBox("abPashGameObject", far, 0, 0, 0.5f, 0.5f);
            // The water source is 3 seconds long and is not assigned to any field here.
            Kit.Audio(abPash, "water", 3);
            abPash.AddComponent<MiniGamePlantingAbpashInDragScript>();

            // All three targets are 2×2 boxes at (3,1), stacked on the same spot. Each holds the
            // collider of its matching dragged item.
            GameObject pot = Kit.SpriteBox("MiniGamePlantingGoldanScript", null, 3, 1, 2, 2);
            pot.AddComponent<MiniGamePlantingGoldanScript>().inDragGameObjectColider2D = goldan.GetComponent<Collider2D>();
            GameObject soil = Kit.SpriteBox("MiniGamePlantingKhakDarGoldanScript", null, 3, 1, 2, 2);
            soil.AddComponent<MiniGamePlantingKhakDarGoldanScript>().inDragGameObjectCollider2D = khak.GetComponent<Collider2D>();
            GameObject fertilizer = Kit.SpriteBox("MiniGamePlantingKoodScript", null, 3, 1, 2, 2);
            fertilizer.AddComponent<MiniGamePlantingKoodScript>().inDragGameObjectCollider2D = kood.GetComponent<Collider2D>();

            // Holes are parented under the soil at local (-7.5,0), which puts them at world
            // (-4.5,1).
            Transform holes = Kit.Obj("holes", soil.transform, -7.5f, 0).transform;
            bilInDrag.chaleScripts = new MiniGamePlantingChaleScript[4];
            manager.lastSpriteRenderers = new SpriteRenderer[4];
            for (int i = 0; i < 4; i++)
            {
                // Integer division lays out a 2×2 grid: i = 0 to 3 gives local (0,0), (1.5,0),
                // (0,1.5) and (1.5,1.5).
                GameObject hole = Kit.SpriteBox("chale" + i, holes, i % 2 * 1.5f, i / 2 * 1.5f, 0.6f, 0.6f);
                MiniGamePlantingChaleScript chale = hole.AddComponent<MiniGamePlantingChaleScript>();
                chale.bilCollider2D = bil.GetComponent<Collider2D>();
                chale.bazrCollider2D = bazr.GetComponent<Collider2D>();
                chale.abpashCollider2D = abPash.GetComponent<Collider2D>();
                chale.bazrDarChaleGameObject = Kit.Obj("bazrDarChale", hole.transform);
                chale.bazrDarChaleGameObject.SetActive(false);
                chale.khakDarChaleGameObject = Kit.Obj("khakDarChale", hole.transform);
                chale.khakDarChaleGameObject.SetActive(false);
                SpriteRenderer[] states = new SpriteRenderer[4];
                for (int s = 0; s < 4; s++)
                {
                    states[s] = Kit.Obj("plantState" + (s + 1), hole.transform).AddComponent<SpriteRenderer>();
                    // All four plant-state renderers start as fully transparent white.
                    states[s].color = new Color(1, 1, 1, 0);
                }
                chale.plantState1SpriteRenderer = states[0];
                chale.plantState2SpriteRenderer = states[1];
                chale.plantState3SpriteRenderer = states[2];
                chale.plantState4SpriteRenderer = states[3];
                // The goje object hangs under the fourth state renderer.
                Kit.Obj("goje", states[3].transform).AddComponent<SpriteRenderer>().gameObject.AddComponent<MiniGamePlantingGojeScript>();
                bilInDrag.chaleScripts[i] = chale;
                // chaleScripts and lastSpriteRenderers share index i, and the latter holds each
                // hole's fourth state renderer.
                manager.lastSpriteRenderers[i] = states[3];
            }

            manager.goldanGameObject = goldan;
            manager.khakGameObject = khak;
            manager.koodGameObject = kood;
            manager.bilGameObject = bil;
            manager.bazrGameObject = bazr;
            manager.abPashGameObject = abPash;
            // selectedItemGameObject is kept empty, while every other empty field gets a blank
            // object.
            Kit.Fill(manager, "selectedItemGameObject");
        }
    }
}
