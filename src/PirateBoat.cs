/*
 * Adds a harpoon attack to a pirate boat. Each updatePirate call runs the shared Boat update,
 * throws a harpoon at the turtle when it is in range and the cooldown has run out, and checks the
 * flying harpoon for a hit. The cooldown both limits how often the boat throws and sets how long
 * each harpoon lives.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace NaturalSelection {
    public class PirateBoat : Boat {
        


        //during pirate's chasing turtle, this is the range to shoot
        private const float harpoonRange = 40f;


        //harpoon
        private const int harpoonCooldownConst = 40;
        XNACS1Rectangle harpoon;//harpoon flying path
        /// <summary>
        /// Counts down once per updatePirate call and may go negative. It starts at 0, so the first
        /// throw can happen at once, and each throw resets it to 40.
        /// </summary>
        private int harpoonCooldown;


        // standard pirate boat
        public PirateBoat(Vector2 center, float height, float width, string tex) {
            Center = center;
            Height = height;
            Width = width;
            Texture = tex;
            ShouldTravel = true;
            Speed = 0.5f;
            type = "pirate";
        }


        // constructor for testing
        public PirateBoat(Vector2 center, float height, float width) {
            Center = center;
            Height = height;
            Width = width;
            Texture = "";
            ShouldTravel = true;
            Speed = 0.25f;
        }

        public void updatePirate(XNACS1Circle[] island, Turtle turtle, XNACS1Rectangle backgroundBlock, Boat[] boats, int boatNum, int pirateNum) {
            update(island, turtle, backgroundBlock, boats, boatNum, pirateNum);
            //shoot turtle with harpoon
            if (harpoonCooldown <= 0) {
                //closer than some distance, throw harpoon
                if ((Center - turtle.Center).Length() < harpoonRange) {
                    throwHarpoon(turtle);
                }
            }
            if (harpoon != null) {
                updateHarpoon(turtle);
            }
            harpoonCooldown--;
        }
        private void throwHarpoon(Turtle turtle) {
            if (harpoon != null) {
                harpoon.RemoveFromAutoDrawSet();
            }
            harpoon = new XNACS1Rectangle();
            harpoon.Texture = "Harpoon";
            Vector2 toTurtle = turtle.Center - Center;
            toTurtle.Normalize();
            // The harpoon spans from 1 to 15 units out from the boat's center along the direction
            // to the turtle, then travels that way.
            harpoon.SetEndPoints(Center + toTurtle * 1, Center + toTurtle * 15, 5);
            harpoon.VelocityDirection = toTurtle;
            harpoon.ShouldTravel = true;
            harpoonCooldown = harpoonCooldownConst;

            XNACS1Base.PlayACue("Shoot");
        }
        private void updateHarpoon(Turtle turtle) {
            // After 40 updates the harpoon is taken off the draw set. It stays referenced, so this
            // branch runs each frame until the next throw.
            if (harpoonCooldown <= 0) {
                harpoon.RemoveFromAutoDrawSet();
            } else {
                if (harpoon.Collided(turtle)) {
                    if (!turtle.isInProtectedState()) {
                        turtle.harpoonHit();
                        XNACS1Base.PlayACue("Ow");
                    } else {
                        XNACS1Base.PlayACue("MetalClang");
                    }

                    harpoon.RemoveFromAutoDrawSet();
                    // Moving it far off keeps later collision checks in the same cooldown from
                    // finding it at the turtle.
                    harpoon.CenterX = -1000; //hide the harpoon
                }
            }
        }
    }
}
