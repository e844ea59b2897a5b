using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    /// <summary>
    /// A stationary strip that animates its texture and pushes the turtle and fish along its
    /// velocity direction.
    /// </summary>
    public class Current : XNACS1Rectangle
    {
        float texCount;

        public Current(Vector2 center, float width, float height, float rotateAngle, String texture)
        {

            //Current's rectangle data
            this.Center = center;
            this.Width = width;
            this.Height = height;
            this.RotateAngle = rotateAngle;
            this.Texture = texture;
            this.ShouldTravel = false;

            //Misc current data
            this.texCount = 30f;
        }

        //Updates the turtles and fish's position when they are in the current
        public void Update(Turtle turtle, Fish[] fish)
        {
            //Counts down to determine the texTrans
            texCount--;

            //The following if and else if statements create and play the current's movement animation
            if (texCount >= 25)
            {
                this.Texture = "tex1trans";
            }
            else if (texCount >= 20 && texCount < 25)
            {
                this.Texture = "tex2trans";
            }
            else if (texCount >= 15 && texCount < 20)
            {
                this.Texture = "tex3trans";
            }
            else if (texCount >= 10 && texCount < 15)
            {
                this.Texture = "tex4trans";
            }
            else if (texCount >= 5 && texCount < 10)
            {
                this.Texture = "tex5trans";
            }
            else if (texCount > 0 && texCount < 5)
            {
                this.Texture = "tex6trans";
            }
            else if (texCount == 0)
            {
                // At exactly 0 the texture is kept for that frame, so the cycle lasts 31 frames
                // with tex6trans shown 5.
                texCount = 30f;
            }

            //Collided returns a true or false condition
            //if Collided -> true, then the turtle and current have collided
            bool turtleCollision = this.Collided(turtle);
            if (turtleCollision)
            {
                Vector2 currentVelDir = this.VelocityDirection;
                Vector2 s_Turtle_Cptoc = turtle.Center - this.Center;
                float dotProductVec_Turtle = Vector2.Dot(s_Turtle_Cptoc, currentVelDir);
                // Projection of the turtle onto the current's centre line; perpTurtlelength is the
                // sideways distance from that line.
                Vector2 perpC = this.Center + dotProductVec_Turtle * currentVelDir;
                Vector2 perpTurtle = turtle.Center - perpC;
                float perpTurtlelength = perpTurtle.Length();
                // On the centre line itself any sideways direction will do, so the left one is
                // taken rather than dividing by zero.
                perpTurtle = perpTurtlelength > 0 ? perpTurtle / perpTurtlelength : new Vector2(-currentVelDir.Y, currentVelDir.X);

                // The left-direction projection results are computed but never used in the push
                // below.
                Vector2 velDir = this.VelocityDirection;
                Vector2 leftVelDir = new Vector2(-velDir.Y, velDir.X);
                Vector2 s_Turtle_Cptoc2 = turtle.Center - this.Center;
                float dotProductVec_Turtle2 = Vector2.Dot(s_Turtle_Cptoc2, leftVelDir);
                Vector2 perpC2 = this.Center + dotProductVec_Turtle2 * leftVelDir;
                Vector2 perpTurtle2 = turtle.Center - perpC2;
                float perpTurtlelength2 = perpTurtle2.Length();
                perpTurtle2 /= perpTurtlelength2;

                // Negative while inside the threshold, so its absolute value grows as the turtle
                // nears the centre line.
                float yDimensionadd = perpTurtlelength - (turtle.Radius + this.Height / 2);

                float thresholdDistance = turtle.Radius + this.Height / 2;
                if (perpTurtlelength < thresholdDistance)
                {
                    float perpnormalLength = perpTurtle.Length();
                    // perpnormalLength is 1 after normalizing, so the push is |yDimensionadd| / (2
                    // * Height), e.g. radius 3, height 10, distance 2 gives 6 / 20 = 0.3.
                    float x = (perpnormalLength * Math.Abs(yDimensionadd)) / (this.Height * 2);
                    // Pushed at 3 times the scaled velocity direction; the push is strongest on
                    // the centre line and zero at the edge.
                    turtle.Center += x * (this.VelocityDirection * 3);
                }
            }
            for (int i = 0; i < fish.Length; i++)
            {
                //Collided returns a true or false condition
                //if Collided -> true, then a fish and current have collided
                bool fishCollision = this.Collided(fish[i]);
                if (fishCollision)
                {

                    Vector2 currentVelDir = this.VelocityDirection;
                    Vector2 s_Turtle_Cptoc = fish[i].Center - this.Center;
                    float dotProductVec_Turtle = Vector2.Dot(s_Turtle_Cptoc, currentVelDir);
                    Vector2 perpC = this.Center + dotProductVec_Turtle * currentVelDir;
                    Vector2 perpTurtle = fish[i].Center - perpC;
                    float perpTurtlelength = perpTurtle.Length();
                    perpTurtle = perpTurtlelength > 0 ? perpTurtle / perpTurtlelength : new Vector2(-currentVelDir.Y, currentVelDir.X); //This is going to get in case I need the direction

                    Vector2 velDir = this.VelocityDirection;
                    Vector2 leftVelDir = new Vector2(-velDir.Y, velDir.X);
                    Vector2 s_Turtle_Cptoc2 = fish[i].Center - this.Center;
                    float dotProductVec_Turtle2 = Vector2.Dot(s_Turtle_Cptoc2, leftVelDir);
                    Vector2 perpC2 = this.Center + dotProductVec_Turtle2 * leftVelDir;
                    Vector2 perpTurtle2 = fish[i].Center - perpC2;
                    float perpTurtlelength2 = perpTurtle2.Length();
                    perpTurtle2 /= perpTurtlelength2; //This is going to get in case I need the direction

                    // Fish use Width in place of a radius, matching Fish.nearIsland and collision.
                    float yDimensionadd = perpTurtlelength - (fish[i].Width + this.Height / 2);

                    float thresholdDistance = fish[i].Width + this.Height / 2;
                    if (perpTurtlelength < thresholdDistance)
                    {
                        float perpnormalLength = perpTurtle.Length();
                        float x = (perpnormalLength * Math.Abs(yDimensionadd)) / (this.Height * 2);
                        fish[i].Center += x * (this.VelocityDirection * 3);
                    }
                }
            }
        }
    }
}
