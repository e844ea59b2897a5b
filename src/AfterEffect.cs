/*
 * Holds the drawing state of one after-effect sprite as public fields: placement, scale, rotation,
 * tint, depth, texture, facing, animation frame and type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NaturalSelection
{
    public class AfterEffect
    {
        public Vector2 position;
        public Vector2 origin;
        public float scale;
        public float rotation;
        public Color color;
        public float depth;

        public Texture2D texture;
        public int direction;
        public int frame;
        public int type;
    }
}
