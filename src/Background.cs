/*
 * Two plain data classes hold the state of one bubble and one blood splash. They have no methods,
 * so other code reads and changes their public fields directly, starting from the defaults given
 * here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace NaturalSelection
{
    public class Bubble
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(25, 25);
        public float rotation, scale = 0.5f;
        public Color color = Color.White;

        public float speed = 2.0f;
        public float acceleration = 0.02f;
        public float depth;

        /// <summary>
        /// The after-effect counter starts at zero with a limit of 3.
        /// </summary>
        public int afterEffectTimer = 0, afterEffectThreshold = 3;

    }
    public class Blood
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(150, 150);
        public float rotation;
        public float scale;
        public Color color = Color.White;
        public float depth;

        public float scaleSpeed;
        public float rotationSpeed;
        /// <summary>
        /// bloodTimer starts at zero next to a fade step of 2.
        /// </summary>
        public int bloodTimer = 0;
        public int bloodFade = 2;

        public Vector2 speed;
        public int duration;
        /// <summary>
        /// life starts at zero, while duration, speed, scale and the spin rates have no initializer
        /// and stay zero until set.
        /// </summary>
        public int life = 0;
    }
}
