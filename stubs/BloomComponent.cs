// Stand-in for the BloomComponent and BloomSettings of the XNA bloom post-process sample, a
// renderer that is not rebuilt. It holds the members the game sets and adds no effect: whatever is
// drawn after BeginDraw reaches the screen unchanged.
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class BloomComponent : DrawableGameComponent
    {
        public enum IntermediateBuffer { FinalResult }

        public BloomSettings Settings { get; set; }

        public IntermediateBuffer ShowBuffer { get; set; }

        public BloomComponent(Game game) : base(game)
        {
        }

        public void BeginDraw()
        {
        }
    }

    public class BloomSettings
    {
        /// <summary>
        /// The game picks a preset by index, so the list keeps the sample's six slots.
        /// </summary>
        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings(), new BloomSettings(), new BloomSettings(),
            new BloomSettings(), new BloomSettings(), new BloomSettings(),
        };
    }
}
