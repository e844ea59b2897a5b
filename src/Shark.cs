/*
 * Holds a shark's placement, tint, depth, animation frame and frame timer, a speed of 5, a points
 * value of 0.005 and an eaten flag, as public fields.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class Shark
    {
        public Vector2 origin = new Vector2(300, 306);
        public float rotation = 0;
        public Vector2 position;
        public int direction;
        public float scale = 1;
        public Color color = Color.White;
        public float depth;
        public int frameTimer = 0;
        public int frameThreshold = 1;
        public int frame = 1;
        public float speed = 5;
        public float points = 0.005f;
        public bool isEaten = false;
    }
}
