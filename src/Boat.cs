/*
 * Boats that wander, steer around islands and other boats, and push the turtle out of their
 * rectangle. Each update counts down the timers, then resolves the other boats, shoves the turtle
 * and picks a new random heading when randCount runs out. It then applies the steering mode held
 * in direction, handles islands, and finally keeps the boat inside the background block. The
 * avoid-turn methods return only a sign, so direction and turnPosNeg carry the steering decision
 * from one update to the next.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;        // Vector2
using Microsoft.Xna.Framework.Graphics;        // Color
using System.Collections.Generic;    // List

namespace NaturalSelection
{
    public class Boat : XNACS1Rectangle
    {
        public float texCount;
        /// <summary>
        /// Counts down once per update; when it goes below zero a new random heading mode and
        /// duration are chosen in update.
        /// </summary>
        public float randCount;
        /// <summary>
        /// Steering mode read by the switch in update: "left", "right", "island", "turtle", or
        /// empty for straight travel.
        /// </summary>
        public String direction;
        /// <summary>
        /// Holds a turn sign of -1, 0 or +1 in "island" mode; in "left" and "right" mode it holds
        /// the chosen randCount instead.
        /// </summary>
        public float turnPosNeg;
        public float turnPosNegT;
        public float DEFAULTSPEED;
        public String type;
        /// <summary>
        /// Starts at 1, so it equals 0 only during the first update, when overlapping boats or
        /// islands get a one-time diagonal shove.
        /// </summary>
        public float initializeCount;

        public Boat()
        {

        }

        /// <summary>
        /// Boats start moving at once at speed 0.25, which DEFAULTSPEED keeps, with randCount
        /// between 5 and 15 updates before the first random heading change.
        /// </summary>
        public Boat(Vector2 center, float height, float width)
        {
            Center = center;
            Height = height;
            Width = width;
            Texture = "fish1";
            texCount = 10;
            randCount = XNACS1Base.RandomFloat(5, 15);
            turnPosNeg = 0;
            turnPosNegT = 0;

            direction = "";

            ShouldTravel = true;
            Speed = .25f;
            DEFAULTSPEED = Speed;
            initializeCount = 1;
            type = "boat";
        }

        public void update(XNACS1Circle[] island, Turtle turtle, XNACS1Rectangle backgroundBlock, Boat[] boats, int boatNum, int pirateNum)
        {
            texCount--;
            randCount--;
            initializeCount--;

            // The array must hold at least boatNum + pirateNum entries; the boat skips itself and
            // any entry typed "shark".
            for (int i = 0; i < boatNum + pirateNum; i++)
            {
                if (boats[i] != this)
                {
                    if (boats[i].type != "shark")
                    {
                        bool b = false;
                        bool nearB = nearBoat(boats[i]);
                        if (nearB)
                        {
                            direction = "island";
                            turnPosNeg = boatAvoidTurn(boats[i]);
                            b = true;

                        }
                        else
                        {
                            if (randCount < 0)
                            {
                                direction = "";
                            }
                        }
                        if (initializeCount == 0)
                        {
                            if (b)
                            {
                                // The offset is twice the other boat's width on both axes, applied
                                // once, to separate boats that start on top of each other.
                                CenterX += (boats[i].Width * 2);
                                CenterY += (boats[i].Width * 2);
                            }
                        }
                        collision(boats[i]);
                    }
                }
            }

            // collision with rectangle...
            bool collided = Collided(turtle);
            if (collided)
            {
                Vector2 normalBoatDirection = this.VelocityDirection;
                Vector2 centerVector = turtle.Center - Center;
                // Projects the turtle onto the boat's heading line (dotLine) and onto the
                // perpendicular through the centre (normalDotLine). The turtle's distance to each
                // line gives its overlap on each axis.
                float dotBoatAndLine = Vector2.Dot(centerVector, normalBoatDirection);
                Vector2 dotLine = Center + dotBoatAndLine * normalBoatDirection;

                Vector2 boatToTurtleVector = turtle.Center - dotLine;
                float boatToTurtleDist = boatToTurtleVector.Length();
                boatToTurtleVector = boatToTurtleVector / boatToTurtleDist; // normalize

                Vector2 normalBoatNormalDirection = new Vector2(-normalBoatDirection.Y, normalBoatDirection.X);
                Vector2 normalBoatCenterVector = turtle.Center - Center;
                float dotBoatNormalAndLine = Vector2.Dot(normalBoatCenterVector, normalBoatNormalDirection);
                Vector2 normalDotLine = Center + dotBoatNormalAndLine * normalBoatNormalDirection;

                Vector2 normalBoatToTurtleVector = turtle.Center - normalDotLine;
                float normalBoatToTurtleDist = normalBoatToTurtleVector.Length();
                normalBoatToTurtleVector = normalBoatToTurtleVector / normalBoatToTurtleDist; // normalize

                float depthInHeight = boatToTurtleDist - (turtle.Radius + Height / 2);
                float depthInWidth = normalBoatToTurtleDist - (turtle.Radius + Width / 2);

                // Pushes along the axis with the smaller overlap. Example: heading (1,0), Center
                // (0,0), Width 8, Height 2, turtle radius 1 at (1,1.5): depthInHeight = 1.5-2 =
                // -0.5, depthInWidth = 1-5 = -4, so the turtle moves to (1,2).
                if (depthInWidth < depthInHeight)
                {
                    float minimumTranslationDistance = turtle.Radius + Height / 2;
                    if (boatToTurtleDist < minimumTranslationDistance)
                    {
                        turtle.Center = minimumTranslationDistance * boatToTurtleVector + dotLine;
                    }
                }
                else
                {
                    float normalMinimumTranslationDistance = turtle.Radius + Width / 2;

                    if (normalBoatToTurtleDist < normalMinimumTranslationDistance)
                    {
                        turtle.Center = normalMinimumTranslationDistance * normalBoatToTurtleVector + normalDotLine;
                    }
                }
            }

            if (randCount < 0)
            {
                float temp = XNACS1Base.RandomFloat(0, 3);
                // temp lies in [0,3): about a third of the time the boat goes straight for 30 to
                // 40 updates; otherwise it turns left or right for 10 to 15 updates.
                if (temp < 1) { randCount = XNACS1Base.RandomFloat(30, 40); direction = ""; }
                else if (temp < 2) { randCount = XNACS1Base.RandomFloat(10, 15); direction = "left"; turnPosNeg = randCount; }
                else if (temp < 3) { randCount = XNACS1Base.RandomFloat(10, 15); direction = "right"; turnPosNeg = randCount; }
            }


            switch (direction)
            {
                case "left": RotateAngle -= XNACS1Base.RandomFloat(1, 2); break;
                case "right": RotateAngle += XNACS1Base.RandomFloat(1, 2); break;
                // In "island" mode it turns 1.5 per update in the direction given by the sign from
                // the avoid-turn methods.
                case "island": RotateAngle += 1.5f * turnPosNeg; break;
                case "turtle": RotateAngle += 3 * (-turnPosNegT); break;
            }

            for (int i = 0; i < island.Length; i++)
            {
                bool b = false;
                bool near = nearIsland(island[i]);
                if (near)
                {
                    // This is set after the switch, so island avoidance takes effect on the next
                    // update's rotation.
                    direction = "island";
                    turnPosNeg = islandAvoidTurn(island[i]);

                    b = true;

                }
                else
                {
                    if (randCount < 0)
                    {
                        direction = "";
                    }
                }
                if (initializeCount == 0)
                {
                    if (b)
                    {
                        CenterX += island[i].Radius * 2;
                        CenterY += island[i].Radius * 2;
                    }
                }
                collision(island[i]);
            }

            // check for collisions with the background block:
            if (RightOf(backgroundBlock))
            {
                CenterX = backgroundBlock.CenterX - backgroundBlock.Width / 2;
                return;
            }
            if (LeftOf(backgroundBlock))
            {
                CenterX = backgroundBlock.CenterX + backgroundBlock.Width / 2;
                return;
            }
            if (Below(backgroundBlock))
            {
                CenterY = backgroundBlock.CenterY + backgroundBlock.Height / 2;
                return;
            }
            if (Above(backgroundBlock))
            {
                CenterY = backgroundBlock.CenterY - backgroundBlock.Height / 2;
                return;
            }

        }
        /// <summary>
        /// The result is the sign of the Z of cross(heading, away-from-island). Example: heading
        /// (1,0) with the island directly below gives away (0,1), Z = 1, so +1.
        /// </summary>
        public float islandAvoidTurn(XNACS1Circle island)
        {
            Vector2 minimumTranslationDirection = Center - island.Center;

            minimumTranslationDirection.Normalize();

            Vector3 temp = new Vector3(minimumTranslationDirection, 0);
            Vector3 temp2 = new Vector3(VelocityDirection, 0);
            Vector3 crossProduct = Vector3.Cross(temp2, temp);
            float negPos = Math.Sign(crossProduct.Z);

            return negPos;

        }

        /// <summary>
        /// Same sign rule as islandAvoidTurn, using the other boat's centre.
        /// </summary>
        public float boatAvoidTurn(XNACS1Rectangle boat)
        {
            Vector2 minimumTranslationDirection = Center - boat.Center;

            minimumTranslationDirection.Normalize();

            Vector3 temp = new Vector3(minimumTranslationDirection, 0);
            Vector3 temp2 = new Vector3(VelocityDirection, 0);
            Vector3 crossProduct = Vector3.Cross(temp2, temp);
            float negPos = Math.Sign(crossProduct.Z);



            return negPos;

        }

        public bool nearIsland(XNACS1Circle island)
        {
            Vector2 minimumTranslationDirection = Center - island.Center;
            float distanceBetweenCenters = minimumTranslationDirection.Length();
            // Uses the boat's full Width as its reach. Example: island radius 10, Width 4 means
            // near within 17 units.
            if (distanceBetweenCenters < island.Radius + Width + 3)
            {
                return true;
            }
            return false;
        }

        public bool nearBoat(XNACS1Rectangle boat)
        {
            Vector2 minimumTranslationDirection = Center - boat.Center;
            float distanceBetweenCenters = minimumTranslationDirection.Length();
            // Boats count as near when their centres are closer than the sum of both widths plus
            // 1.
            if (distanceBetweenCenters < boat.Width + Width + 1)
            { return true; }
            return false;
        }

        // Method refers to ball and island, so it had to be moved here.        
        private void collision(XNACS1Circle island)
        {
            // Treats the boat as a circle of radius Width. Any overlap moves the centre straight
            // away from the island by the penetration depth, leaving the two just touching.
            Vector2 minimumTranslationDirection = Center - island.Center;
            float distanceBetweenCenters = minimumTranslationDirection.Length();
            float penetrationDepth = island.Radius + Width - distanceBetweenCenters;

            if (penetrationDepth > 0.0f)
            {
                minimumTranslationDirection.Normalize();
                Center = Center - penetrationDepth * (-minimumTranslationDirection);
            }
        }

        private void collision(XNACS1Rectangle boat)
        {
            // Same push-out as the island version, with the other boat's Width as its radius. Only
            // this boat moves.
            Vector2 minimumTranslationDirection = Center - boat.Center;
            float distanceBetweenCenters = minimumTranslationDirection.Length();
            float penetrationDepth = boat.Width + Width - distanceBetweenCenters;

            if (penetrationDepth > 0.0f)
            {
                minimumTranslationDirection.Normalize();
                Center = Center - penetrationDepth * (-minimumTranslationDirection);
            }
        }
    }
}
