// Builders of the two puzzles (MiniGamePlumber, MiniGameElectric) and the mini-games menus.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Play
{
    /// <summary>
    /// Most objects here are wired to their manager scripts by field name through reflection. Each
    /// name string must therefore equal a public field of the target type.
    /// </summary>
    public static class PuzzleScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("MiniGamePlumber", Plumber);
            Engine.RegisterScene("MiniGameElectric", Electric);
            Engine.RegisterScene("MiniGamesMenu", MiniGamesMenu);
            Engine.RegisterScene("MiniGamesLevelsMenu", MiniGamesLevelsMenu);
        }

        // A level file shipped beside its script.
        public static TextAsset Levels(string path)
        {
            // The path is resolved against AppContext.BaseDirectory, the running program's folder,
            // not the working directory. A missing file makes File.ReadAllText throw, so the scene
            // fails while being built.
            return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, path)));
        }

        /// <summary>
        /// Each tile is a sprite box at the origin with the tileMoved sound. It is built once and
        /// then handed to Engine.MakePrefab by the callers below.
        /// </summary>
        static T Tile<T>(string name) where T : MonoBehaviour, new()
        {
            GameObject go = Kit.SpriteBox(name, null, 0, 0);
            Kit.Audio(go, "tileMoved");
            return go.AddComponent<T>();
        }

        static void Plumber()
        {
            Camera camera = Kit.Common(true);
            MiniGamePlumberGroundScript ground = Kit.Script<MiniGamePlumberGroundScript>("MiniGamePlumberGroundScript");
            ground.plumberLevelsJsonText = Levels("Assets/Scripts/MiniGamePlumber/plumberLevels.json");
            ground.maxLevel = 2;
            ground.maxLevelInGame = 1;
            ground.blureOptimized = camera.GetComponent<BlurOptimized>();
            ground.prefabMiniGamePlumberPipeScripts = new MiniGamePlumberPipeScript[7];
            // Types 0 to 6 make seven pipe prefabs, each stored at the index equal to its
            // tileType, so prefabMiniGamePlumberPipeScripts[t].tileType is t.
            for (int type = 0; type < 7; type++)
            {
                MiniGamePlumberPipeScript pipe = Tile<MiniGamePlumberPipeScript>("pipe" + type);
                pipe.tileType = type;
                ground.prefabMiniGamePlumberPipeScripts[type] = Engine.MakePrefab(pipe);
            }
            ground.shortWheatSpriteRenderer = Kit.Obj("shortWheat").AddComponent<SpriteRenderer>();
            ground.longWheatSpriteRenderer = Kit.Obj("longWheat").AddComponent<SpriteRenderer>();
            ResultPanels(ground);
            Kit.Fill(ground);
        }

        static void Electric()
        {
            Camera camera = Kit.Common(true);
            MiniGameElectricGroundScript ground = Kit.Script<MiniGameElectricGroundScript>("MiniGameElectricGroundScript");
            ground.electricLevelsJsonText = Levels("Assets/Scripts/MiniGamesScripts/electricLevels.json");
            ground.maxLevel = 2;
            ground.maxLevelInGame = 1;
            ground.blureOptimized = camera.GetComponent<BlurOptimized>();
            ground.prefabMiniGameElectricTileScripts = new MiniGameElectricTileScript[19];
            // The 19 tile prefabs are indexed by tileType, as with the pipes. Each starts as line,
            // or empty for type 0. Types 5 and 9 become blue and green power, and 17 and 18 blue
            // and green lamps, which leaves 14 line types: 1 to 4, 6 to 8 and 10 to 16.
            for (int type = 0; type < 19; type++)
            {
                MiniGameElectricTileScript tile = Tile<MiniGameElectricTileScript>("tile" + type);
                tile.tileType = type;
                tile.publicTileType = type == 0 ? MiniGameElectricTileScript.PublicTileType.empty : MiniGameElectricTileScript.PublicTileType.line;
                if (type == 5 || type == 9)
                {
                    tile.publicTileType = MiniGameElectricTileScript.PublicTileType.power;
                    tile.tileColor = type == 5 ? MiniGameElectricTileScript.TileColor.blue : MiniGameElectricTileScript.TileColor.green;
                }
                else if (type == 17 || type == 18)
                {
                    tile.publicTileType = MiniGameElectricTileScript.PublicTileType.lamp;
                    tile.tileColor = type == 17 ? MiniGameElectricTileScript.TileColor.blue : MiniGameElectricTileScript.TileColor.green;
                    // A lamp gets a child named on under the tile, and it starts inactive in every
                    // lamp prefab.
                    tile.onGameObject = Kit.Obj("on", tile.transform);
                    tile.onGameObject.SetActive(false);
                }
                ground.prefabMiniGameElectricTileScripts[type] = Engine.MakePrefab(tile);
            }
            ResultPanels(ground);
            Kit.Fill(ground);
            // Nothing in this method assigns backgroundOnGameObject, so it has to be set by the
            // time this runs or the call throws a NullReferenceException.
            ground.backgroundOnGameObject.SetActive(false);
        }

        // The success panel with its time and buttons, and the game-over panel, both closed.
        public static void ResultPanels(MonoBehaviour ground)
        {
            Type type = ground.GetType();
            GameObject success = Kit.Panel("successResultPanelGameObject", ground.transform);
            type.GetField("successResultPanelGameObject").SetValue(ground, success);
            type.GetField("successTimeText").SetValue(ground, Kit.Text("successTimeText", success.transform));
            // Each set of buttons is parented to its own panel, so it is shown or hidden with that
            // panel.
            foreach (string button in new[] { "successRestartButton", "successHomeButton", "successNextLevelButton" })
            {
                type.GetField(button).SetValue(ground, Kit.Button(button, success.transform));
            }
            GameObject gameOver = Kit.Panel("gameOverPanelGameObject", ground.transform);
            type.GetField("gameOverPanelGameObject").SetValue(ground, gameOver);
            foreach (string button in new[] { "gameOverHomeButton", "gameOverRestartButton" })
            {
                type.GetField(button).SetValue(ground, Kit.Button(button, gameOver.transform));
            }
        }

        static Button MenuButton(string name, Transform parent)
        {
            Button button = Kit.Button(name, parent);
            Kit.Obj("icon", button.transform).AddComponent<Image>();
            return button;
        }

        static void MiniGamesMenu()
        {
            Kit.Common();
            MiniGamesMenuMenuManagerScript menu = Kit.Script<MiniGamesMenuMenuManagerScript>("MiniGamesMenuMenuManagerScript");
            // Each name is both the button's object name and the manager field it is stored in, so
            // the strings are used as spelled. That gives seven buttons, each with an icon image
            // from MenuButton.
            foreach (string name in new[] { "electricButton", "plumerButton", "eggCollectButton", "careotryButton", "lampsButton", "cutTimberButton", "runnerButton" })
            {
                typeof(MiniGamesMenuMenuManagerScript).GetField(name).SetValue(menu, MenuButton(name, menu.transform));
            }
            Kit.Button("backButton", null).gameObject.AddComponent<MiniGamesMenuBackButtonScript>();
            Kit.GemShow(menu.transform);
        }

        static void MiniGamesLevelsMenu()
        {
            Kit.Common();
            MiniGamesLevelsMenuManagerScript menu = Kit.Script<MiniGamesLevelsMenuManagerScript>("MiniGamesLevelsMenuManagerScript");
            menu.electricLevelPanelGameObject = LevelPanel<MiniGamesLevelMenuElectricLevelButtonScript>("electric", menu.transform);
            menu.plumberLevelPanelGameOject = LevelPanel<MiniGamesLevelMenuPlumberLevelButtonScript>("plumber", menu.transform);
            menu.caroetryLevelPanelGameOject = LevelPanel<MiniGamesLevelMenuCaroetryLevelButtonScript>("caroetry", menu.transform);
            Kit.Button("backButton", null).gameObject.AddComponent<MiniGamesLevelsMenuBackButtonScript>();
            Kit.Button("buyLevelButton", null).gameObject.AddComponent<ScrBuyLvl>().countNeedGem = 150;
            Kit.GemShow(menu.transform);
        }

        // A panel of three level buttons (child 0 the stars, child 1 the lock): the first free, the others priced.
        static GameObject LevelPanel<T>(string game, Transform parent) where T : MonoBehaviour, new()
        {
            GameObject panel = Kit.Obj(game + "LevelPanel", parent);
            // Levels are numbered 0 to 2 and priced level * 100, giving 0, 100 and 200 gems, so
            // level 0 is the free one. The stars start inactive and the lock active.
            for (int level = 0; level < 3; level++)
            {
                Button button = Kit.Button(game + "Level" + level, panel.transform);
                Kit.Obj("stars", button.transform).SetActive(false);
                Kit.Obj("lock", button.transform);
                T script = button.gameObject.AddComponent<T>();
                // T needs public fields levelNumber and countNeedGem that accept an int; otherwise
                // GetField returns null and SetValue throws.
                typeof(T).GetField("levelNumber").SetValue(script, level);
                typeof(T).GetField("countNeedGem").SetValue(script, level * 100);
            }
            return panel;
        }
    }
}
