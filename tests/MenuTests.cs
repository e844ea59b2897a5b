/*
 * Walks the main menu and its sub-menus by key presses and checks which menu and item end up
 * selected. It also checks the media player's state, the game's Exiting event, trial-mode messages
 * written to the console, the fish types offered and the count of after-effects.
 * Guide.SimulateTrialMode is switched where a test needs the full game.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace NaturalSelection.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameFixture fx;

        public MenuTests(GameFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Only presses Down, so item must lie between the current item and the menu's last item;
        /// since the menu wraps, a target past the last item is never reached.
        /// </summary>
        void MoveTo(int item)
        {
            while (fx.Player.menuItem < item) fx.Press(0, Keys.Down);
        }

        [Fact]
        public void MainMenuWrapsAtBothEnds()
        {
            fx.MainMenu();
            fx.Press(0, Keys.Up);
            // From item 1, Up wraps to the last item, which is 8 here.
            Assert.Equal(8, fx.Player.menuItem);
            fx.Press(0, Keys.Down);
            Assert.Equal(1, fx.Player.menuItem);

            // XNA's switch for simulating trial mode. Turning it off drops one item from the main
            // menu, so the same wrap lands on 7.
            Guide.SimulateTrialMode = false;
            fx.Press(0, Keys.Up);
            Assert.Equal(7, fx.Player.menuItem);
            fx.Press(0, Keys.Down);
            Assert.Equal(1, fx.Player.menuItem);
        }

        [Fact]
        public void MusicSettingsTurnMusicOffAndOn()
        {
            fx.MainMenu();
            MoveTo(5);
            // Item 5 opens menu 6; in it, Down and then Space turns music off and must stop the
            // MediaPlayer, and Up and then Space starts it again.
            fx.Press(0, Keys.Space);
            Assert.Equal(6, fx.Player.menu);

            fx.Press(0, Keys.Down);
            fx.Press(0, Keys.Space);
            Assert.False(fx.Player.musicOn);
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);

            fx.Press(0, Keys.Up);
            fx.Press(0, Keys.Space);
            Assert.True(fx.Player.musicOn);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);

            // Escape returns to the main menu with item 5 still selected.
            fx.Press(0, Keys.Escape);
            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(5, fx.Player.menuItem);
        }

        [Fact]
        public void MoreGamesOpensAndGoesBack()
        {
            fx.MainMenu();
            MoveTo(6);
            fx.Press(0, Keys.Space);
            Assert.Equal(7, fx.Player.menu);

            // Space in menu 7 goes straight back to the main menu.
            fx.Press(0, Keys.Space);
            Assert.Equal(1, fx.Player.menu);
        }

        [Fact]
        public void ReturnToDashboardExitsOnYesOnly()
        {
            bool exited = false;
            // Exiting is raised when the game is told to quit, so the flag shows whether a choice
            // actually exited.
            fx.Game.Exiting += (sender, args) => exited = true;
            fx.MainMenu();
            MoveTo(7);
            fx.Press(0, Keys.Space);
            Assert.Equal(8, fx.Player.menu);

            // The second choice of menu 8 returns to the main menu on item 7 without exiting; the
            // two Spaces below reopen menu 8 and take its first choice, which exits.
            fx.Press(0, Keys.Down);
            fx.Press(0, Keys.Space);
            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(7, fx.Player.menuItem);
            Assert.False(exited);

            fx.Press(0, Keys.Space);
            fx.Press(0, Keys.Space);
            Assert.True(exited);
        }

        [Fact]
        public void UnlockFullGameNeedsAProfileThatCanBuy()
        {
            fx.MainMenu();
            fx.Press(0, Keys.Up);

            // The text captured while Space is pressed must carry the profile message, and the
            // menu must stay on item 8.
            string shown = fx.ConsoleDuring(() => fx.Press(0, Keys.Space));

            Assert.Contains("Live Profile Required", shown);
            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(8, fx.Player.menuItem);
        }

        [Fact]
        public void SurvivalInTrialShowsTheLimitAndStays()
        {
            fx.MainMenu();
            // Item 3 is refused in trial mode: only the message is shown and the selection stays
            // on item 3.
            MoveTo(3);

            string shown = fx.ConsoleDuring(() => fx.Press(0, Keys.Space));

            Assert.Contains("Survival Gameplay Not Available in Trial Mode", shown);
            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(3, fx.Player.menuItem);
        }

        [Fact]
        public void FishSelectOffersTwoFishInTrialAndFiveInTheFullGame()
        {
            Assert.Equal(new[] { 1, 2 }, FishOffered(false));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, FishOffered(true));
        }

        /// <summary>
        /// Three Spaces from item 1 reach menu 15. Six Right presses then record playerFishType
        /// after each one, and the sorted set drops repeats, so the result is the distinct types in
        /// order. Escape backs out at the end.
        /// </summary>
        SortedSet<int> FishOffered(bool fullGame)
        {
            fx.MainMenu();
            // Set after MainMenu, so the chosen mode is the one in force when menu 15 is opened.
            Guide.SimulateTrialMode = !fullGame;
            fx.Press(22, Keys.Space);
            fx.Press(22, Keys.Space);
            fx.Press(22, Keys.Space);
            Assert.Equal(15, fx.Player.menu);
            SortedSet<int> offered = new SortedSet<int>();
            for (int i = 0; i < 6; i++)
            {
                fx.Press(0, Keys.Right);
                offered.Add(fx.SaveData.playerFishType);
            }
            fx.Press(0, Keys.Escape);
            return offered;
        }

        [Fact]
        public void BubbleTrailsDoNotPileUpInTheMenus()
        {
            fx.MainMenu();
            // After 900 menu frames the after-effect list must hold at most 1000 entries, so
            // trails are being removed as well as added.
            fx.Frames(900);
            Assert.InRange(fx.Field<List<AfterEffect>>("myAfterEffectList").Count, 0, 1000);
        }
    }
}
