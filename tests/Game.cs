/*
 * Wraps one run of the host for a test. The constructor writes the given save as JSON to its own
 * temp file, points UNITY_PLAYERPREFS at it, and starts a Host that appends each printed line to
 * Output. Run passes commands to the host in order and returns the same Game so calls chain, and
 * Dispose deletes the save file. Parallel test runs are turned off because the environment
 * variable and GameStateScript's static fields belong to the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The host started on a save file of its own; what it printed is kept.
    public sealed class Game : IDisposable
    {
        public readonly List<string> Output = new List<string>();
        /// <summary>
        /// A new GUID for each instance keeps sessions from reading each other's saves.
        /// </summary>
        public readonly string SaveFile = Path.Combine(Path.GetTempPath(), "obnezo-" + Guid.NewGuid() + ".json");
        readonly Host host;

        public Game(Dictionary<string, object> save = null)
        {
            // Set before the host starts so that it uses this file; with a null save no file is
            // written.
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", SaveFile);
            if (save != null)
            {
                File.WriteAllText(SaveFile, System.Text.Json.JsonSerializer.Serialize(save));
            }
            // Output.Add is the host's print callback, so Printed and Count search every line
            // since the start.
            host = new Host(Output.Add);
            host.Start();
        }

        // A save that is in this scene with these flags, continued from the menu.
        public static Game At(string scene, params string[] flags)
        {
            // Flags are stored as 1, e.g. At("OutHome", "isBasketCatched") saves
            // lastObnezoSceneName as OutHome and isBasketCatched as 1, then clicks continueButton
            // and waits 4 seconds.
            Dictionary<string, object> save = new Dictionary<string, object> { ["lastObnezoSceneName"] = scene };
            foreach (string flag in flags)
            {
                save[flag] = 1;
            }
            return new Game(save).Run("click continueButton", "wait 4");
        }

        public static bool Clickable(string name)
        {
            GameObject go = Find(name);
            // False when the object is missing, or when its Button is disabled or not
            // interactable.
            return go != null && go.GetComponent<UnityEngine.UI.Button>().enabled && go.GetComponent<UnityEngine.UI.Button>().interactable;
        }

        public Game Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                host.Execute(command);
            }
            // Returning this lets a new Game and its first commands sit in one using statement.
            return this;
        }

        // Quits as the player does and starts the host again on the same save file.
        public Game Restart()
        {
            host.Execute("quit");
            host.Start();
            return this;
        }

        /// <summary>
        /// Matches substrings, and Count counts matching lines rather than occurrences.
        /// </summary>
        public bool Printed(string text) { return Output.Any(line => line.Contains(text)); }

        public int Count(string text) { return Output.Count(line => line.Contains(text)); }

        public string Scene { get { return Engine.ActiveScene; } }

        public static GameObject Find(string name) { return Host.Find(name); }

        public T Get<T>(string name) where T : Component
        {
            GameObject go = Find(name);
            // Fails with the name and the current scene instead of a null reference when the
            // object is missing.
            Assert.True(go != null, name + " is not in " + Scene);
            return go.GetComponent<T>();
        }

        public void Dispose()
        {
            File.Delete(SaveFile);
        }
    }
}
