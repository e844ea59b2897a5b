// Test helper: one Game1 for the whole run (MonoGame keeps one game per process), stepped frame by
// frame with RunOneFrame and fed keys through MonoGame's own keyboard state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NaturalSelection.Tests
{
    public class GameFixture : IDisposable
    {
        public readonly Game1 Game;
        /// <summary>
        /// Where the storage stand-in keeps its containers during the run.
        /// </summary>
        public readonly string DataHome = Path.Combine(Path.GetTempPath(), "NaturalSelectionTests-" + Guid.NewGuid().ToString("N"));
        readonly List<Keys> keys = new List<Keys>();

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Game = new Game1();
            Game.IsFixedTimeStep = false;
            SetField("randomizer", new Random(7));
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { keys });
            Frames(30);
            StartScreen = Player.GameState + " " + Player.menu;
        }

        /// <summary>
        /// The state and menu the game stood on after its first frames, before any test ran.
        /// </summary>
        public readonly string StartScreen;

        public string SaveFile { get { return Path.Combine(DataHome, "NaturalSelection", "savegame.sav"); } }

        public Player Player { get { return Field<Player>("player"); } }

        public SaveData SaveData { get { return Field<SaveData>("saveData"); } }

        public T Field<T>(string name)
        {
            return (T)typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public void SetField(string name, object value)
        {
            typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game, value);
        }

        /// <summary>
        /// Runs one update a frame. Drawing takes most of a frame's time on a software display, so
        /// only the last frame of each call is drawn.
        /// </summary>
        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (i < count - 1) Game.SuppressDraw();
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Holds the keys down for one frame, lets go for the next, then waits the given frames.
        /// </summary>
        public void Press(int wait, params Keys[] pressed)
        {
            keys.AddRange(pressed);
            Frames(1);
            keys.Clear();
            Frames(1 + wait);
        }

        public void Hold(Keys key, int frames)
        {
            keys.Add(key);
            Frames(frames);
            keys.Remove(key);
        }

        /// <summary>
        /// Puts the game back on the main menu as a trial, the way it stands after Press Start.
        /// </summary>
        public void MainMenu()
        {
            Guide.SimulateTrialMode = true;
            keys.Clear();
            Player.gamePaused = false;
            Player.isAlive = false;
            Player.GameState = "Menu";
            Player.menu = 1;
            Player.menuItem = 1;
            Frames(25);
        }

        /// <summary>
        /// Starts a New Campaign from the main menu with keys, as a player does, and returns once
        /// play has begun.
        /// </summary>
        public void NewCampaign()
        {
            MainMenu();
            Press(22, Keys.Space);
            Press(22, Keys.Space);
            Press(22, Keys.Space);
            Press(22, Keys.Space);
        }

        /// <summary>
        /// Returns what the game wrote to the console while the action ran: the stand-in's
        /// message boxes.
        /// </summary>
        public string ConsoleDuring(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter written = new StringWriter();
            Console.SetOut(written);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return written.ToString();
        }

        public void Dispose()
        {
            Game.Dispose();
            if (Directory.Exists(DataHome)) Directory.Delete(DataHome, true);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
