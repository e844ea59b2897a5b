/*
 * Runs a fish that the turtle can catch. Each update call counts down a random timer that picks
 * straight, left or right drift, and steers the fish away from nearby islands. It also pushes the
 * fish out of any island it overlaps and wraps it to the opposite edge of the background block. A
 * fish touched by the turtle's head is hidden, stopped and parked at (-10, -10), and its type
 * string decides which turtle scoring method runs. The island check goes through the virtual
 * nearIsland, so a subclass can widen the avoidance margin while sharing the rest of update.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class Fish : XNACS1Rectangle
    {
        /// <summary>
        /// Starts at 1 and drops by one per update, so it equals zero only during the first update
        /// call; that is the only call in which a fish near an island gets shoved away.
        /// </summary>
        public int initializeCount;
        public float texCount;
        public float randCount;
        /// <summary>
        /// One of "", "left", "right" or "island"; the switch in update turns the fish by it, and
        /// any other value leaves the angle alone.
        /// </summary>
        public string direction;
        public float turnPosNeg;
        /// <summary>
        /// Read when the fish is caught: "regular" calls fishCaught, "gold" calls goldFishCaught,
        /// and any other value scores nothing.
        /// </summary>
        public string type;
        /// <summary>
        /// Leaves every field at its default; GoldFish's constructor runs this one implicitly and
        /// then sets the fields itself.
        /// </summary>
        public Fish()
        {
        }


        public Fish(Vector2 center, float width, float height, float speed, String texture)
        {
            //basic rectangle data
            this.Center = center;
            this.Width = width;
            this.Height = height;
            this.Texture = texture;

            //Misc data
            this.ShouldTravel = true;
            this.Speed = speed;
            this.turnPosNeg = 0f;
            this.texCount = 30f;
            this.randCount = RandomFloat(1f, 40f);
            this.direction = "";
            this.initializeCount = 1;
            this.type = "regular";
        }

        public void update(XNACS1Circle[] islands, Turtle turtle, XNACS1Rectangle backgroundBlock)
        {
            //count down random movement
            this.randCount--;
            this.texCount--;
            this.initializeCount--;

            //determine if fish was caught
            bool caughtFish = this.Collided(turtle.head);
            // Removing the fish from the draw set, stopping its travel and parking it at (-10,
            // -10) takes it out of play without deleting it; the rest of update still runs for it
            // afterwards.
            if (caughtFish && turtle.hasToomuchFish() == false && turtle.isInProtectedState() == false)
            {
                this.RemoveFromAutoDrawSet();
                this.ShouldTravel = false;
                this.CenterX = -10f;
                this.CenterY = -10f;
                if (this.type == "regular")
                {
                    turtle.fishCaught();
                }
                else if (this.type == "gold")
                {
                    turtle.goldFishCaught();
                }
                PlayACue("Crunch");

            }
            //determine semi-random side movement
            if (randCount < 0)
            {
                // Splits a 0 to 3 draw into three equal bands: below 1 swims straight for 5 to 15
                // calls, 1 to 2 drifts left and 2 to 3 drifts right, each for 10 to 20 calls.
                float coinFlip = RandomFloat(0f, 3f);
                if (coinFlip < 1f)
                {
                    randCount = RandomFloat(5f, 15f);
                    direction = "";
                }
                else if (coinFlip < 2f)
                {
                    randCount = RandomFloat(10f, 20f);
                    direction = "left";
                }
                else if (coinFlip < 3f)
                {
                    randCount = RandomFloat(10f, 20f);
                    direction = "right";
                }
            }
            //move fish left or right
            switch (direction)
            {
                case "left":
                    this.RotateAngle -= RandomFloat(1.5f, 3f);
                    break;
                case "right":
                    this.RotateAngle += RandomFloat(1.5f, 3f);
                    break;
                // Stays in effect until randCount next drops below zero, even after the fish has
                // left the island's range.
                case "island":
                    this.RotateAngle += 5f * turnPosNeg;
                    break;
                default:
                    break;
            }

            //make fish avoid islands
            for (int i = 0; i < islands.Length; i++)
            {
                bool selfMovementIsland = false;
                bool nearIslandValue = nearIsland(islands[i]);

                // Each near island overwrites direction and turnPosNeg, so with several islands in
                // range the last one in the array decides the turn.
                if (nearIslandValue == true)
                {
                    this.direction = "island";
                    this.turnPosNeg = islandAvoidTurn(islands[i]);
                    selfMovementIsland = true;

                }
                else if (randCount < 0)
                {
                    this.direction = "";
                }
                if (initializeCount == 0)
                {
                    if (selfMovementIsland == true)
                    {
                        this.CenterX += islands[i].Radius * (2f);
                        this.CenterY += islands[i].Radius * (2f);
                    }
                }
                collision(islands[i]);
            }
            
            //make fish wrap around to the opposite edge when going out of bounds
            if (this.RightOf(backgroundBlock))
            {
                // The else-if chain wraps at most one axis per call; a fish past a corner is
                // corrected on x first and on y in a later call.
                this.CenterX = backgroundBlock.CenterX - backgroundBlock.Width / 2;
            }
            else if (this.LeftOf(backgroundBlock))
            {
                this.CenterX = backgroundBlock.CenterX + backgroundBlock.Width / 2;
            }
            else if (this.Below(backgroundBlock))
            {
                this.CenterY = backgroundBlock.CenterY + backgroundBlock.Height / 2;
            }
            else if (this.Above(backgroundBlock))
            {
                this.CenterY = backgroundBlock.CenterY - backgroundBlock.Height / 2;
            }
        }
        public float islandAvoidTurn(XNACS1Circle island)
        {
            Vector2 islandFishVector = (this.Center - island.Center);
            islandFishVector.Normalize();

            Vector3 temp1 = new Vector3(islandFishVector, 0);
            Vector3 temp2 = new Vector3(this.VelocityDirection, 0);

            // The Z of the cross product is vx*dy - vy*dx, so for heading (1,0) a fish above the
            // island gives 1 and a fish below gives -1. It gives 0 when the heading lies on the
            // line through the island center.
            Vector3 result = Vector3.Cross(temp2, temp1);
            float posneg = Math.Sign(result.Z);

            return posneg;
        }
        public virtual bool nearIsland(XNACS1Circle island)
        {
            Vector2 islandFishVector = (this.Center - island.Center);
            float islandFishVector_length = islandFishVector.Length();
            // Counts as near within the island radius plus the fish width plus 3, so with radius
            // 10 and width 4 the limit is 17.
            if (islandFishVector_length < island.Radius + this.Width + 3f)
            {
                return true;
            }
            return false;
        }

        private void collision(XNACS1Circle island)
        {
            Vector2 CircleToFish = this.Center - island.Center;
            float distance = CircleToFish.Length();
            // Gives the overlap depth. With radius 5, width 2 and distance 6 it is 1, and the fish
            // moves 1 unit straight away from the island center to a distance of 7.
            float minDistance = island.Radius + this.Width - distance;

            if (minDistance > 0)
            {
                CircleToFish.Normalize();
                // Subtracting the negated direction pushes the fish outward, away from the island
                // center.
                this.Center -= (minDistance) * (-CircleToFish);
            }
        }
    }
}
