using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;        // Vector2
using Microsoft.Xna.Framework.Graphics;        // Color
using System.Collections.Generic;    // List

namespace NaturalSelection
{
    /// <summary>
    /// Player turtle. The body moves and rotates, the head sits in front along VelocityDirection
    /// and can stretch out, and the neck rectangle is drawn only while the head is stretching.
    /// </summary>
    public class Turtle : XNACS1Circle
    {
        private const float SPEEDLIMIT = .8f;
        private const int stretchConstant = 10;
        /// <summary>
        /// Distance the head travels at the peak of a stretch, beyond its resting spot.
        /// </summary>
        private const float neckLength = 12f;
        public XNACS1Circle head;
        private XNACS1Rectangle neck;
        private float headRadius;
        private float neckThickness;
        private int count;
        private float speedLimit;          // to be adjusted by turtle holding power ups
        private int powerupCounter = 0;
        private Nest theNest;
        private int stretchInterval = 0;        // measure when the turle is retracting the head
        private int protectionCountdown = 0;    // give turtle's head more protection during the stretch
        /// <summary>
        /// Number of update calls the protected state lasts. scaledTimeUntilUnprotected divides by
        /// this value, so it must stay above zero.
        /// </summary>
        private int protectionConstant = 40;   // the protect turle for how many updates
        private bool haveFish;          // the turtle holds as many fish as it can
        private int fishCount;
        // Constructors
        public Turtle(Vector2 center, float radius, string texture)
           : base(center, radius, texture)
        {
            speedLimit = SPEEDLIMIT;
            powerupCounter = 0;
            protectionCountdown = 0;
            protectionConstant = 40;

            headRadius = 1.5f;
            neckThickness = 1;

            // The head rests just touching the body, one body radius plus one head radius from the
            // center.
            head = new XNACS1Circle(VelocityDirection * (Radius + headRadius) + Center, headRadius);

            // default: attach neck in the centered between body and head
            // the less the turtle will be off while rotate
            float neckLength = (Center - head.Center).Length() - Radius - head.Radius;
            float temp = neckLength / 2 + Radius;
            neck = new XNACS1Rectangle((VelocityDirection * temp) + Center, 1, neckThickness);
            neck.VelocityDirection = VelocityDirection;

            ShouldTravel = false;
            Speed = .05f;
            head.Texture = "TurtleHead";
            Texture = "TurtleBody";
            // count works as a very long frame countdown. The extra slowdown below fires only when
            // it hits exactly 0.
            count = 100000000;
            haveFish = false;
            fishCount = 0;
        }
        /// <summary>
        /// Protection can start only when the head is not stretched out. While it lasts, steering
        /// input is ignored and the head is hidden.
        /// </summary>
        public void getIntoProtectiveState()
        {
            if (stretchInterval <= 0)
            {
                protectionCountdown = protectionConstant;        // restart the artificial vulnerability
            }
        }
        public void protect(bool yesNo)
        {
        }
        public bool isInProtectedState()
        {
            if (protectionCountdown > 0)
            {
                return true;
            }
            return false;
        }
        public float scaledTimeUntilUnprotected()
        {
            return (float)protectionCountdown/(float)protectionConstant;
        }
        public int numFish()
        {
            return fishCount;
        }
        public bool hasFish()
        {
            if (fishCount > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true at 5 fish, which is the cap that fishCaught enforces.
        /// </summary>
        public bool hasToomuchFish()
        {
            if (fishCount>=5)
            {
                haveFish = true;
            }
            else
            {
                haveFish = false;
            }
            return haveFish;
        }
        /// <summary>
        /// A gold fish counts toward the fish held and also adds 5 points to the nest straight
        /// away. addNest must have been called first, otherwise theNest is null.
        /// </summary>
        public void goldFishCaught()
        {
            fishCaught();

            // The fish count is capped at 5, so a catch while already full adds no fish but the
            // score still goes up.
            theNest.increaseScore(5);
        }
        public void fishCaught()
        {
            if (fishCount < 5)                // limit the fish in mouth to be 5
            {
                fishCount++;
            }
        }
        public void releaseFish()
        {
            fishCount = 0;
        }
        public void changeHeadRadius(float increment)
        {
            head.Radius += increment;        // change head radius
        }
        // Game loop will call update with user-input and false cliff collision
        public void update(Vector2 right, Vector2 left, Nest nest)
        {
            // decrease powerup counter. If <= 0, set speed to original number
            if (powerupCounter > 0)
            {
                powerupCounter--;
            }
            else
            {
                // The top speed returns to the base value only on a frame when the counter is
                // already 0, one frame after it runs out.
                speedLimit = SPEEDLIMIT;
            }

            // if protection counter >0, freeze right and left controller inputs
            if (protectionCountdown > 0)
            {
                // Only the right stick is zeroed, so both thrust and turning stop while protected.
                // The left argument is never read.
                right = new Vector2(0, 0);
                protectionCountdown--;
            }

            // make sure we start next round at speed zero, so the start position is sesnible
            if (right.Y > 0)
            {
                ShouldTravel = true;
                // The assignment inside the condition already adds the thrust once, and the body
                // adds it again if the result is still under the limit. Forward acceleration is
                // therefore 0.2 times the stick value, clamped to the limit just below.
                if ((Speed = Speed + .1f * right.Y) < speedLimit)
                    Speed = Speed + .1f * right.Y;
            }
            else if (right.Y < 0 && Speed > 0)
            {
                ShouldTravel = true;
                // Braking applies only when it would not push the speed below zero.
                if (Speed > Math.Abs(.1f * right.Y))
                    Speed = Speed + .1f * right.Y;
            }
            if (Speed > speedLimit)
                Speed = speedLimit;


            count--;
            // let the turtle  slow down a little bit

            if (Speed > .05f)
            {
                // The assignment inside the condition takes 0.01 off the speed each frame while
                // the speed is above 0.05. That gives a gentle drag down to roughly the starting
                // speed.
                if (Speed > Math.Abs(Speed = Speed - .01f))
                {
                    if (ShouldTravel)
                    {
                        if (count == 0)
                        {
                            count = 100000000;
                            Speed = Speed - .01f;
                        }
                    }
                }
            }



            // The head snaps back to its resting spot every frame, and the stretch code below may
            // then move it out.
            head.Center = VelocityDirection * (Radius + headRadius) + Center;

            // allow head to turn a little
            RotateAngle += (float)(5 * (-right.X));
            head.RotateAngle += (float)(5 * (-right.X));

            // creat a "retracting the head" action
            // if stretchInterval >0, first extend the head, then shrink it back to original position
            if (stretchInterval > 0 && protectionCountdown <= 0)
            {
                // if stretchInterval is 5 or less, it's near the end of the stretch, start shortening the stretch instead of extending
                if (stretchInterval > 5)
                {
                    // For a 10-frame stretch the head moves out over frames 10 to 6, reaching 0.5
                    // of neckLength at the last of them, then back in from 0.5 to 0.1. The full
                    // neckLength is never reached.
                    head.Center = VelocityDirection * (Radius + headRadius + (1.0f-(float)stretchInterval/(float)stretchConstant) * neckLength) + Center;
                }
                else
                {
                    head.Center = VelocityDirection * (Radius + headRadius + ((float)stretchInterval/(float)stretchConstant) * neckLength) + Center;
                }
                // rotate the neck with the rotation of head
                orientNeck();
                stretchInterval--;
                if (stretchInterval <= 0)
                {
                    // The neck is hidden once the stretch ends; extendHead shows it again.
                    neck.RemoveFromAutoDrawSet();
                }
            }

            // if protected, do not draw the head
            if (protectionCountdown > 0)
            {
                head.RemoveFromAutoDrawSet();
            }
            else
            {
                head.AddToAutoDrawSet();
            }
        }

        // Stop movement when turtle tries to move past an island.
        // island should already be colliding with this turtle

        // Should do nothing if turtle is not actually colliding with island.        
        public void collision(XNACS1Circle island)
        {
            Vector2 minimumTranslationDirection = Center - island.Center;
            float distanceBetweenCenters = minimumTranslationDirection.Length();
            float penetrationDepth = island.Radius + Radius - distanceBetweenCenters;

            if (penetrationDepth > 0.0f)
            {
                minimumTranslationDirection.Normalize();
                // Pushes the turtle straight out from the island's center by exactly the overlap,
                // so the two circles end up just touching.
                Center = Center - penetrationDepth * (-minimumTranslationDirection);
            }
        }

        // When turtle sticks head out, start the stretch action.

        public void extendHead()
        {
            if (stretchInterval <= 0 && protectionCountdown <= 0)        // only stretch when not already stretching and not protected
            {
                XNACS1Base.PlayACue("Stretch");
                stretchInterval = stretchConstant;         // start the action "retracting the head"
                neck.AddToAutoDrawSet();
            }
        }
        private void orientNeck()
        {
            neck.SetEndPoints(Center + VelocityDirection * Radius, head.Center - VelocityDirection * head.Radius, 2);
            neck.CenterColor = Color.Green;
            neck.OutsideColor = Color.Green;
        }

        public void harpoonHit()
        {
            // A hit takes 1000 off the nest's time, and addNest must have been called first.
            theNest.reduceTime(1000);
        }

        public void addNest(ref Nest nest)
        {
            theNest = nest;
        }

        /// <summary>
        /// Extends the duration only and leaves the top speed unchanged.
        /// </summary>
        public void anotherPowerup()
        {
            powerupCounter = 400;        // every time when taken a powerup, extend the 'speed up' for another 400 
        }

        // speed up power up
        public void gotPowerupSpeed()
        {
            powerupCounter = 400;
            // The boost triples the top speed, from 0.8 to 2.4, for 400 frames.
            speedLimit = 2.4f;
        }
        public float scaledTimeUntilPowerupExpire()
        {
            // Goes from 1 right after pickup down to 0. Powerup uses it to scale the bar's width.
            return (float)powerupCounter / 400;
        }
        
        public bool hasPowerup()
        {
          if(powerupCounter > 0)
          {return true;}
          return false;
        }
        
        public void removePowerup()
        {
            powerupCounter =0;
            speedLimit = SPEEDLIMIT;
        }
    }
}
