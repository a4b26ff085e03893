// Builders of the boot scene, FirstMenu, LoadingScene and the two storyboards.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class MenuScenes
    {
        /// <summary>
        /// Each builder runs under the name it is registered with here; these are the names
        /// SceneManagerScript.instance.LoadScene is given, as RunnerScenes does with
        /// MiniGameRunner.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("Boot", Boot);
            Engine.RegisterScene("FirstMenu", FirstMenu);
            Engine.RegisterScene("LoadingScene", Loading);
            Engine.RegisterScene("BeginStoryBoard", BeginStoryBoard);
            Engine.RegisterScene("EndStoryBoard", EndStoryBoard);
        }

        // scrGameManager with the shop and message panels it keeps across scenes, the save manager and a scene manager.
        static void Boot()
        {
            scrGameManager manager = Kit.Script<scrGameManager>("scrGameManager");
            // The shop, no-coin, message and loading panels all hang under this canvas, which is
            // itself a child of the manager's object.
            Transform canvas = Kit.Obj("shopCanvas", manager.transform).transform;
            manager.giveCoin = Kit.Audio(manager.gameObject, "giveCoin");

            manager.shop_Panel = Kit.Panel("shop_Panel", canvas);
            Transform shop = manager.shop_Panel.transform;
            ScrOnEnable onEnable = manager.shop_Panel.AddComponent<ScrOnEnable>();
            // AddListener needs an existing UnityEvent, so the new ScrOnEnable gets one first,
            // with SetTapsell as its single listener.
            onEnable.events = new UnityEngine.Events.UnityEvent();
            onEnable.events.AddListener(manager.SetTapsell);
            // This text is not stored on the manager; the GemShow tag is all that marks it.
            Kit.Text("shopGemText", shop).gameObject.tag = "GemShow";
            Kit.Button("exitShopButton", shop, manager.exitShop);
            manager.tapsellBtn = Kit.Button("tapsellBtn", shop, manager.ShowTapselInShop);
            manager.codeIF = Kit.Obj("codeIF", shop).AddComponent<InputField>();
            Kit.Button("giftCodeButton", shop, manager.GiftCode);

            manager.noCoin_Panel = Kit.Panel("noCoin_Panel", canvas);
            // The close buttons use lambdas that capture manager and hide their own panel, so they
            // need no method on scrGameManager.
            Kit.Button("noCoinCloseButton", manager.noCoin_Panel.transform, () => manager.noCoin_Panel.SetActive(false));
            manager.messagePanel = Kit.Panel("messagePanel", canvas);
            manager.messageTxt = Kit.Text("messageTxt", manager.messagePanel.transform);
            Kit.Button("messageCloseButton", manager.messagePanel.transform, () => manager.messagePanel.SetActive(false));
            manager.loadingPanel = Kit.Panel("loadingPanel", canvas);
            // finishEvent starts as an empty UnityEvent rather than null; nothing is added to it
            // in this builder.
            manager.finishEvent = new UnityEngine.Events.UnityEvent();

            Kit.Script<SaveAndLoadManagerScript>("SaveAndLoadManagerScript");
            Kit.SceneManager();
            Kit.MainCamera();
        }

        static void FirstMenu()
        {
            Kit.Common();
            Kit.Script<FirstMenuInitializeScript>("FirstMenuInitializeScript");
            FirstMenuManagerScript menu = Kit.Script<FirstMenuManagerScript>("FirstMenuManagerScript");
            Kit.Audio(menu.gameObject, "click");
            menu.startNewGamePanelGameObject = Kit.Panel("startNewGamePanelGameObject", menu.transform);
            menu.startNewGamePanelYesButton = Kit.Button("startNewGamePanelYesButton", menu.startNewGamePanelGameObject.transform);
            menu.startNewGamePanelNoButton = Kit.Button("startNewGamePanelNoButton", menu.startNewGamePanelGameObject.transform);
            // settingButton, settingPanelAnimator and miniGameMenuButton are never assigned in
            // this method, yet the next two lines read them, so Kit.Fill(menu) must leave them
            // non-null; the start-new-game panel and its buttons are set before Fill.
            Kit.Fill(menu);
            menu.settingButton.gameObject.AddComponent<SettingButtonScript>().settingPanelAnimator = menu.settingPanelAnimator;
            menu.miniGameMenuButton.gameObject.AddComponent<FirstMenuMiniGamesMenuButtonScript>();
            Kit.Button("moreGameButton", menu.transform, menu.MoreGame);
            Kit.Button("websiteButton", menu.transform, menu.OpenWebsite);
            Kit.GemShow(menu.transform);
        }

        static void Loading()
        {
            // The loading scene holds only a camera and a scene manager.
            Kit.MainCamera();
            Kit.SceneManager();
        }

        static void BeginStoryBoard()
        {
            Kit.Common();
            Kit.Script<BeginStoryBoardScript>("BeginStoryBoardScript");
            // The skip button is made with a null parent and no click listener; its behaviour
            // comes from the added BeginStoryBoardSkipButtonScript.
            Kit.Button("skipButton", null).gameObject.AddComponent<BeginStoryBoardSkipButtonScript>();
        }

        static void EndStoryBoard()
        {
            Kit.Common();
            Kit.Script<EndStoryBoardScript>("EndStoryBoardScript");
        }
    }
}
