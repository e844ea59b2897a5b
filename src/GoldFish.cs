using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    /// <summary>
    /// Gold fish: triple speed and a wider island margin; catching it calls goldFishCaught through
    /// type "gold".
    /// </summary>
    public class GoldFish : Fish
    {
        public GoldFish(Vector2 center, float width, float height, float speed, String texture)
        {
            //sets the starting point, width, height, and texture of the fish
            this.Center = center;
            this.Width = width;
            this.Height = height;
            this.Texture = texture;

            //Fish misc data
            this.ShouldTravel = true;
            this.Speed = speed * 3f;
            // Overwritten by islandAvoidTurn the first time the fish nears an island.
            this.turnPosNeg = 50f;
            this.texCount = 30f;
            this.randCount = RandomFloat(1f, 40f);
            this.direction = "";
            this.initializeCount = 1;
            this.type = "gold";
        }

        public void Initialize()
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// Overrides Fish.nearIsland, so Fish.update uses this 10-unit margin for a gold fish.
        /// </summary>
        public override bool nearIsland(XNACS1Circle island)
        {
            Vector2 islandFishVector = (this.Center - island.Center);
            float islandFishVector_length = islandFishVector.Length();
            if (islandFishVector_length < island.Radius + this.Width + 10f)
            {
                return true;
            }
            return false;
        }
    }
}
