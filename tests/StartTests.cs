/*
 * Checks the state right after start-up. The first screen recorded must be menu 0, and the loaded
 * font, the post-process effect with its fTimer parameter, a song and the shark textures must all
 * be present.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace NaturalSelection.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture fx;

        public StartTests(GameFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void GameStartsOnPressStartScreenWithItsContent()
        {
            Assert.Equal("Menu 0", fx.StartScreen);
            Assert.NotNull(fx.Field<SpriteFont>("spriteFont1"));
            Assert.NotNull(fx.Field<Effect>("effectPost").Parameters["fTimer"]);
            Assert.NotNull(fx.Field<Song>("SONGsharkAttack"));
            // Index 29 must exist, so the array holds at least 30 textures.
            Assert.NotNull(fx.Field<Texture2D[]>("TEXfishShark")[29]);
        }
    }
}
