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
            fx.Frames(30);
            Assert.Equal("Menu", fx.Player.GameState);
            Assert.Equal(0, fx.Player.menu);
            Assert.NotNull(fx.Field<SpriteFont>("spriteFont1"));
            Assert.NotNull(fx.Field<Effect>("effectPost").Parameters["fTimer"]);
            Assert.NotNull(fx.Field<Song>("SONGsharkAttack"));
            Assert.NotNull(fx.Field<Texture2D[]>("TEXfishShark")[29]);
        }
    }
}
