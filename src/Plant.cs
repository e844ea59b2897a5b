/*
 * Holds a plant's position, origin, rotation, scale, tint, depth and type as plain public fields.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class Plant
    {
        public Vector2 position;
        public Vector2 origin;
        public float rotation;

        public float scale;

        public Color color = Color.White;
        public float depth;
        public int type;
    }
}
