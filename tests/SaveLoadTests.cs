/*
 * Checks that campaigns are stored in and restored from the save file. The file is read and
 * written directly as XML through XmlSerializer over SaveData. This lets the tests check what
 * NewCampaign and a won level store, and plant a save before Load Campaign. Trial mode refuses
 * loading and shows a message instead.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NaturalSelection.Tests
{
    [Collection("Game")]
    public class SaveLoadTests
    {
        readonly GameFixture fx;

        public SaveLoadTests(GameFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Deserializes the whole file as SaveData; it throws if the file is missing or does not
        /// hold XML for that type.
        /// </summary>
        SaveData ReadSave()
        {
            using (Stream stream = File.OpenRead(fx.SaveFile))
            {
                return (SaveData)new XmlSerializer(typeof(SaveData)).Deserialize(stream);
            }
        }

        /// <summary>
        /// The folder is created first because File.Create fails when it does not exist; any
        /// earlier save is then overwritten.
        /// </summary>
        void WriteSave(SaveData data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fx.SaveFile));
            using (Stream stream = File.Create(fx.SaveFile))
            {
                new XmlSerializer(typeof(SaveData)).Serialize(stream, data);
            }
        }

        /// <summary>
        /// Main menu item 2, Load Campaign, then Yes.
        /// </summary>
        void LoadCampaign()
        {
            fx.Press(0, Keys.Down);
            fx.Press(2, Keys.Space);
            fx.Press(2, Keys.Space);
        }

        [Fact]
        public void NewCampaignWritesTheSave()
        {
            // Deleting first ensures the save read below was written by this campaign.
            if (File.Exists(fx.SaveFile)) File.Delete(fx.SaveFile);

            fx.NewCampaign();

            Assert.Equal("Gameplay", fx.Player.GameState);
            SaveData saved = ReadSave();
            Assert.Equal(1, saved.level);
            Assert.Equal(2, saved.lives);
            // The stored fish type must match the one in the game's SaveData.
            Assert.Equal(fx.SaveData.playerFishType, saved.playerFishType);
        }

        [Fact]
        public void WonLevelSavesTheNextLevel()
        {
            fx.NewCampaign();
            fx.Player.progress = 100;
            fx.Frames(1);
            Assert.Equal("Debriefing", fx.Player.GameState);
            Assert.Equal(1, fx.Player.winCondition);

            fx.Press(0, Keys.Space);

            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal(2, fx.SaveData.level);
            // The next level starts with a full 240-second timer, and level 2 is already on disk.
            Assert.Equal(240, fx.Player.timerNormalSeconds);
            Assert.Equal(2, ReadSave().level);
        }

        [Fact]
        public void LoadCampaignRestoresTheSavedGame()
        {
            fx.MainMenu();
            Guide.SimulateTrialMode = false;
            // Planted after MainMenu and with trial mode off, since trial mode refuses loading.
            WriteSave(new SaveData { level = 5, lives = 4, playerFishType = 3 });

            LoadCampaign();

            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal("Timed", fx.Player.GameType);
            Assert.Equal(5, fx.SaveData.level);
            Assert.Equal(4, fx.SaveData.lives);
            Assert.Equal(3, fx.SaveData.playerFishType);
        }

        [Fact]
        public void LoadCampaignWithoutSaveStartsAFreshRound()
        {
            fx.MainMenu();
            Guide.SimulateTrialMode = false;
            if (File.Exists(fx.SaveFile)) File.Delete(fx.SaveFile);

            // With no save file, loading still starts a Timed round from zero progress; the range
            // allows the timer one tick.
            LoadCampaign();

            Assert.Equal("Gameplay", fx.Player.GameState);
            Assert.Equal("Timed", fx.Player.GameType);
            Assert.Equal(0, fx.Player.progress);
            Assert.InRange(fx.Player.timerNormalSeconds, 239, 240);
        }

        [Fact]
        public void LoadCampaignInTrialShowsTheLimitAndStays()
        {
            fx.MainMenu();

            // Only Down and one Space are pressed; in trial mode that Space must show the
            // limitation text and leave the menu on item 2.
            string shown = fx.ConsoleDuring(() => { fx.Press(0, Keys.Down); fx.Press(2, Keys.Space); });

            Assert.Contains("Trial Limitation", shown);
            Assert.Contains("Loading Saved Games", shown);
            Assert.Equal("Menu", fx.Player.GameState);
            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(2, fx.Player.menuItem);
        }
    }
}
