/*
 * Holds a pickup's placement, scale of 0.7, tint, depth, speed and type, plus an after-effect
 * timer measured against a threshold of 2.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class Pickup
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(50, 50);
        public float rotation = 0;
        public float scale = 0.7f;
        public Color color = Color.White;
        public float depth;
        public float speed = 1;
        public int type;

        public int afterEffectTimer = 0;
        public int afterEffectThreshold = 2;
    }
}
