/*
 * Holds one ripple's placement, scale, tint and speed; its colour starts at alpha 0, life at 20
 * and direction at 1.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class Ripple
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(250, 250);
        public float rotation;

        public float scale = 1;

        public Color color = new Color(255, 255,255,0);
        public float depth;
        public float life = 20;
        public int direction = 1;

        public float speed;
    }
}
