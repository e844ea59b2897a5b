/*
 * Holds one on-screen message's placement, tint, depth, speed and type, with a timer starting at 0
 * against a threshold of 200.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class Message
    {
        public Vector2 origin = new Vector2(75,25);
        public float rotation = 0;

        public float scale = 0.5f;

        public Vector2 position;
        public Color color = Color.White;
        public float depth = 1;
        public float speed = 1;
        public int type;
        public int timer = 0;
        public int threshold = 200;
    }
}
