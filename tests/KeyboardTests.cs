/*
 * Drives the game with simulated key presses and checks the resulting state. Enter leaves the
 * press-start menu, Escape first pauses and then quits to the main menu, and holding a sideways
 * key still lets vertical speed fall off.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NaturalSelection.Tests
{
    /// <summary>
    /// The GameFixture comes from the "Game" collection through xUnit, so these classes share one
    /// fixture and their tests run one after another.
    /// </summary>
    [Collection("Game")]
    public class KeyboardTests
    {
        readonly GameFixture fx;

        public KeyboardTests(GameFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void EnterLeavesPressStartForTheMainMenuOnly()
        {
            fx.MainMenu();
            fx.Player.menu = 0;
            fx.Frames(2);

            fx.Press(0, Keys.Enter);

            Assert.Equal(1, fx.Player.menu);
            Assert.Equal(1, fx.Player.menuItem);
            // The press also sets the game's controllingPlayer field, and player one is expected.
            Assert.Equal(PlayerIndex.One, fx.Field<PlayerIndex>("controllingPlayer"));
        }

        [Fact]
        public void EscapeFromPauseQuitsToTheMainMenu()
        {
            fx.NewCampaign();
            fx.Press(0, Keys.Escape);
            Assert.True(fx.Player.gamePaused);

            fx.Press(0, Keys.Escape);

            Assert.False(fx.Player.gamePaused);
            Assert.Equal("Menu", fx.Player.GameState);
            Assert.Equal(1, fx.Player.menu);
        }

        [Fact]
        public void SidewaysKeysLetVerticalSpeedDamp()
        {
            fx.NewCampaign();
            // The player is made invulnerable so nothing can end the run while the key is held.
            fx.Player.isInvulnerable = true;
            fx.Player.invulnerabilityTimer = 0;
            fx.Player.speed = new Vector2(0, 3);

            fx.Hold(Keys.Right, 10);

            // Starting from a Y speed of 3, ten frames with only Right held must bring Y to about
            // 2.5, so vertical damping goes on while sideways input is given.
            Assert.InRange(fx.Player.speed.Y, 2.4f, 2.6f);
        }
    }
}
