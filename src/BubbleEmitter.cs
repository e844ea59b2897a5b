/*
 * Stores only a position for a bubble emitter, with no behaviour.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class BubbleEmitter
    {
        public Vector2 position;
    }
}
