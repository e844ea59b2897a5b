using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NaturalSelection
{
    /// <summary>
    /// Plain data for one non-player fish; AI picks the behaviour from the list below.
    /// </summary>
    public class EnemyFish
    {
        public Vector2 origin = new Vector2(300, 306);
        public float rotation = 0;
        public Vector2 targetLocation;
        public float scale;
        public Color color = Color.White;
        public float depth;
        public Vector2 position;
        public Vector2 speed;
        public int type;
        public int frame = 1;
        public int frameTimer = 0;
        public int frameThreshold = 1;

        public float acceleration;
        public float maxSpeed;
        public int direction;
        public int points;

        /// <summary>
        /// Zero gives the simplest behaviour, a random mover that neither eats nor reacts.
        /// </summary>
        public int AI = 0;
        // 0: random mover that doesn't eat, doesn't react to player
        // 1: random mover that eats lower fish, doesn't react to player
        // 2: random mover that eats lower fish, reacts to player - has reactThreshold, faster when larger than player, slower when smaller than player

        public bool isAttacking = false;
        public bool isEvading = false;
        /// <summary>
        /// Only meaningful for AI 2, the level that reacts to the player.
        /// </summary>
        public int reactThreshold;
        public int reactTimer = 0;

        public bool hasStriked = false;
        public int strikeTimer = 0;
        /// <summary>
        /// Fifty ticks pass between strikes.
        /// </summary>
        public int strikeThreshold = 50;
        public bool isEaten = false;

        public int serial;
    }
}
