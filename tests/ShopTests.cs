/*
 * These tests drive the shop and exit flows through a scripted Game harness and check what the
 * player would see. Each test builds a fresh Game inside a using block, so the state it seeds into
 * PlayerPrefs and the scene ends with the test. The harness takes text commands to click, type,
 * press keys and wait. After each step the tests read scene objects or PlayerPrefs and compare
 * them with the expected values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ShopTests
    {
        [Fact]
        public void AddGemShowsTheBalanceAndBuyGemSpendsOrShowsTheNoCoinPanel()
        {
            // The seeded balance of 50 plus 30 gives the 80 that the text and later purchases rely
            // on.
            using (Game game = new Game(new Dictionary<string, object> { ["Gem"] = 50 }))
            {
                scrGameManager._Instance.AddGem(30);
                Assert.Equal("80", game.Get<Text>("gemText").text);

                // 100 is more than the 80 held, so the purchase is refused, the no-coin panel
                // opens and the stored balance stays at 80.
                Assert.False(scrGameManager._Instance.BuyGem(100));
                Assert.True(Game.Find("noCoin_Panel") != null);
                Assert.Equal(80, PlayerPrefs.GetInt("Gem"));

                game.Run("click noCoinCloseButton");
                // Spending exactly the whole balance is allowed and leaves 0, so the limit is
                // inclusive.
                Assert.True(scrGameManager._Instance.BuyGem(80));
                Assert.Equal("0", game.Get<Text>("gemText").text);
                Assert.True(Game.Find("noCoin_Panel") == null);
            }
        }

        [Fact]
        public void ShopVideoGivesHundredCoinsThenWaitsFifteenMinutes()
        {
            using (Game game = new Game())
            {
                // The video reward takes effect only after a wait: the balance is still 0 right
                // after the click and becomes 100 one second later.
                game.Run("click shopButton", "click tapsellBtn");
                Assert.Equal(0, PlayerPrefs.GetInt("Gem"));
                game.Run("wait 1");
                Assert.Equal(100, PlayerPrefs.GetInt("Gem"));
                Assert.Equal("100", game.Get<Text>("shopGemText").text);

                // Reopening the shop right after watching shows the video button disabled.
                game.Run("click exitShopButton", "click shopButton");
                Assert.False(game.Get<Button>("tapsellBtn").interactable);

                // Writes a viewing time 10 and then 16 minutes in the past into Day, Hour and
                // Minutes. Only the 16-minute case is past the 15-minute cooldown, so only it
                // leaves the button enabled after the shop reopens.
                foreach (int minutes in new[] { 10, 16 })
                {
                    DateTime watched = DateTime.Now.AddMinutes(-minutes);
                    PlayerPrefs.SetInt("Day", watched.Day);
                    PlayerPrefs.SetInt("Hour", watched.Hour);
                    PlayerPrefs.SetInt("Minutes", watched.Minute);
                    game.Run("click exitShopButton", "click shopButton");
                    Assert.Equal(minutes > 15, game.Get<Button>("tapsellBtn").interactable);
                }
            }
        }

        [Fact]
        public void GiftCodeAddsOnceThenSaysUsedRefusedOrOffline()
        {
            // A unique temporary file keeps concurrent test runs from sharing the code list.
            string codes = Path.Combine(Path.GetTempPath(), "obnezo-codes-" + Guid.NewGuid() + ".json");
            File.WriteAllText(codes, "{\"codes\": [{\"code\": \"OBNEZO100\", \"title\": \"Welcome\", \"coins\": 100}, {\"code\": \"OBNEZO1\", \"title\": \"One\", \"coins\": 1}]}");
            using (GiftCodeServer.GiftCodeServer server = new GiftCodeServer.GiftCodeServer(0, codes))
            using (Game game = new Game())
            {
                // Points HTTP_PROXY at the local server, using the port it reports, so the game's
                // gift-code requests are answered by it.
                Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + server.Port);
                try
                {
                    game.Run("click shopButton", "type codeIF OBNEZO100", "click giftCodeButton", "wait 0.1");
                    Assert.Equal("Welcome", game.Get<Text>("messageTxt").text);
                    Assert.Equal(100, PlayerPrefs.GetInt("Gem"));
                    Assert.True(Game.Find("loadingPanel") == null);

                    // The field still holds the same code, so this second submit is a repeat and
                    // the balance stays at 100.
                    game.Run("click messageCloseButton", "click giftCodeButton", "wait 0.1");
                    Assert.Equal("ﺪﯾﺍ ﻩﺩﺮﮐ ﻩﺩﺎﻔﺘﺳﺍ ﺪﮐ ﻦﯾﺍ ﺯﺍ ﻼﺒﻗ", game.Get<Text>("messageTxt").text);
                    Assert.Equal(100, PlayerPrefs.GetInt("Gem"));

                    game.Run("click messageCloseButton", "type codeIF OBNEZO1", "click giftCodeButton", "wait 0.1");
                    Assert.Equal("One", game.Get<Text>("messageTxt").text);

                    game.Run("type codeIF NOSUCHCODE", "click giftCodeButton", "wait 0.1");
                    Assert.Equal(GiftCodeServer.GiftCodeServer.RefusedMessage, game.Get<Text>("messageTxt").text);

                    // Once the server is gone the request cannot be answered, and the loading
                    // panel must still be closed afterwards.
                    server.Dispose();
                    game.Run("click messageCloseButton", "type codeIF NOWRUZ1403", "click giftCodeButton", "wait 0.1");
                    Assert.Equal("ﺖﺳﺍ ﻊﻄﻗ ﺖﻧﺮﺘﻨﯾﺍf", game.Get<Text>("messageTxt").text);
                    Assert.True(Game.Find("loadingPanel") == null);

                    Application.internetReachability = NetworkReachability.NotReachable;
                    game.Run("click messageCloseButton", "type codeIF NOWRUZ1403", "click giftCodeButton", "wait 0.1");
                    Assert.Equal("ﺖﺳﺍ ﻊﻄﻗ ﺖﻧﺮﺘﻨﯾﺍf", game.Get<Text>("messageTxt").text);
                    // 101 is the 100 from the first code plus 1 from the second, so the unknown
                    // code and both offline attempts added nothing.
                    Assert.Equal(101, PlayerPrefs.GetInt("Gem"));
                }
                finally
                {
                    // Runs even when an assertion fails, so the proxy setting and the temporary
                    // file do not leak into other tests.
                    Environment.SetEnvironmentVariable("HTTP_PROXY", null);
                    File.Delete(codes);
                }
            }
        }

        [Fact]
        public void EscapePausesNoClosesYesLeavesOrQuits()
        {
            using (Game game = new Game())
            {
                // Escape opens the exit panel and freezes time; answering no closes it and sets
                // the time scale back to 1.
                game.Run("key Escape");
                Assert.True(Game.Find("exitPanel") != null);
                Assert.Equal(0f, Time.timeScale);
                game.Run("click noButton");
                Assert.True(Game.Find("exitPanel") == null);
                Assert.Equal(1f, Time.timeScale);

                game.Run("click startButtonScript", "wait 4");
                // With this flag set, confirming the exit goes to the mini-games menu, which the
                // test detects through the printed scene log.
                GameStateScript.isInMiniGameFromOutOfGame = true;
                game.Run("key Escape", "click yesButton", "wait 4");
                Assert.True(game.Printed("[scene] MiniGamesMenu"));

                GameStateScript.isInMiniGameFromOutOfGame = false;
                game.Run("key Space", "click yesButton", "wait 4");
                Assert.Equal("FirstMenu", game.Scene);

                // With this flag set, confirming the exit requests a quit and saves the flag as 1.
                GameStateScript.isTalkedWithTeacher = true;
                game.Run("key Escape", "click yesButton");
                Assert.True(UnityEngine.Engine.QuitRequested);
                Assert.Equal(1, PlayerPrefs.GetInt("isTalkedWithTeacher"));
            }
        }
    }
}
