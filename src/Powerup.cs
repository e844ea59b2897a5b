using XNACS1Lib;
using Microsoft.Xna.Framework;        // Vector2
using Microsoft.Xna.Framework.Graphics;        // Color
using Microsoft.Xna.Framework.Input;        // Keys
namespace NaturalSelection
{
    /// <summary>
    /// On-screen pickup that pulses in size and also owns the remaining-time bar and its border;
    /// the bar shows only after the turtle touches the pickup and hides again once the turtle's
    /// powerup runs out.
    /// </summary>
    public class Powerup : XNACS1Circle
    {
        private const float INITIALRADIUS = 2;
        private XNACS1Rectangle borderTop;
        private XNACS1Rectangle borderBottom;
        private XNACS1Rectangle borderLeft;
        private XNACS1Rectangle borderRight;
        private XNACS1Circle borderCTL;
        private XNACS1Circle borderCTR;
        private XNACS1Circle borderCBL;
        private XNACS1Circle borderCBR;
        private float barHeight;
        private float barWidth;
        private float barcntrX;
        private XNACS1Rectangle powerupRemainingBar;
        private int pulseCounter;
        private Color backgroundColor;
        private Color border;

        /// <summary>
        /// With ratio 6 and a world 120 units wide, the full bar is 20 units wide and 4 units tall,
        /// since the height is always a fifth of the width.
        /// </summary>
        private float ratio = 6;        // window width divided by power bar width. Ex: ratio = 2 means power bar is 1/2 of window surface! don't set it too small or the power bar reaches the left edge
        private float offset = 2;        // distance from the power bar to the original point. Ex: offset = 2, bar is 2 units from the bottom left screen corner 

        public Powerup()
        {
            // The pulse starts partway through its 18-step cycle, so the first frames use the
            // smallest radius.
            pulseCounter = 18;

            powerupRemainingBar = new XNACS1Rectangle();

            // 1.Create power bar: background
            CenterColor = Color.Gold;
            OutsideColor = Color.TransparentWhite;

            // color for the power bar lines
            border = new Color();
            border = Color.Black;

            Radius = 3;

            // 2.Create power bar: Foreground 
            // define the color of the power bar background

            backgroundColor = new Color();
            backgroundColor = Color.Blue;
            // An alpha of 100 out of 255 keeps the bar partly see-through over the play field.
            backgroundColor.A = 100;

            powerupRemainingBar.Width = XNACS1Base.World.WorldDimension.X / ratio;
            powerupRemainingBar.Height = powerupRemainingBar.Width / 5;

            // The left edge sits offset units in from the world's left side, so the bar grows and
            // shrinks from a fixed left edge.
            powerupRemainingBar.CenterX = XNACS1Base.World.WorldMin.X + powerupRemainingBar.Width / 2 + offset;
            // Top-left placement: the top edge sits offset units below the top of the world.
            powerupRemainingBar.CenterY = XNACS1Base.World.WorldMin.Y + XNACS1Base.World.WorldDimension.Y - powerupRemainingBar.Height / 2 - offset;

            powerupRemainingBar.CenterColor = backgroundColor;
            powerupRemainingBar.OutsideColor = backgroundColor;

            // remove the bar when game begins
            powerupRemainingBar.RemoveFromAutoDrawSet();

            // Full-size bar dimensions are kept here because the border is always drawn at full
            // size, even while the bar itself shrinks.
            barHeight = powerupRemainingBar.Height;
            barWidth = powerupRemainingBar.Width;
            barcntrX = powerupRemainingBar.CenterX;
            // creat 4 edges, draw after background, else the background will cover the line
            // all borders are primitives, then added to auto draw set, drawn after background draw...
            // define the power bar border, one top one bottom one left one right
            borderTop = new XNACS1Rectangle(new Vector2(powerupRemainingBar.CenterX, powerupRemainingBar.CenterY + barHeight / 2), barWidth, 1, "");
            borderTop.CenterColor = border;
            borderTop.OutsideColor = border;
            borderTop.RemoveFromAutoDrawSet();

            borderBottom = new XNACS1Rectangle(new Vector2(powerupRemainingBar.CenterX, powerupRemainingBar.CenterY - barHeight / 2), barWidth, 1, "");
            borderBottom.CenterColor = border;
            borderBottom.OutsideColor = border;
            borderBottom.RemoveFromAutoDrawSet();

            borderLeft = new XNACS1Rectangle(new Vector2(powerupRemainingBar.CenterX - barWidth / 2, powerupRemainingBar.CenterY), 1, barHeight, "");
            borderLeft.CenterColor = border;
            borderLeft.OutsideColor = border;
            borderLeft.RemoveFromAutoDrawSet();

            borderRight = new XNACS1Rectangle(new Vector2(powerupRemainingBar.CenterX + barWidth / 2, powerupRemainingBar.CenterY), 1, barHeight, "");
            borderRight.CenterColor = border;
            borderRight.OutsideColor = border;
            borderRight.RemoveFromAutoDrawSet();

            // create the four corners
            borderCTL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderTop.CenterY), 0.5f);
            borderCTL.CenterColor = border;
            borderCTL.OutsideColor = border;
            borderCTL.RemoveFromAutoDrawSet();

            borderCTR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderTop.CenterY), 0.5f);
            borderCTR.CenterColor = border;
            borderCTR.OutsideColor = border;
            borderCTR.RemoveFromAutoDrawSet();

            borderCBL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderBottom.CenterY), 0.5f);
            borderCBL.CenterColor = border;
            borderCBL.OutsideColor = border;
            borderCBL.RemoveFromAutoDrawSet();

            borderCBR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderBottom.CenterY), 0.5f);
            borderCBR.CenterColor = border;
            borderCBR.OutsideColor = border;
            borderCBR.RemoveFromAutoDrawSet();
        }
        /// <summary>
        /// Called once per frame. It resizes the bar, advances the pulse and returns true only on
        /// the frame the turtle picks this up. The caller has to apply the effect, for example
        /// through gotPowerupSpeed.
        /// </summary>
        public bool collided(Turtle turtleHead)
        {
            // reset the width of power bar according to turtle's scaled time (ratio)
            powerupRemainingBar.Width = XNACS1Base.World.WorldDimension.X / ratio * turtleHead.scaledTimeUntilPowerupExpire();

            // recaclulate the center X and center Y since width and height are changed
            powerupRemainingBar.CenterX = XNACS1Base.World.WorldMin.X + powerupRemainingBar.Width / 2 + offset;
            // Height never changes after construction, so CenterY stays the same; it is only
            // recomputed here.
            powerupRemainingBar.CenterY = XNACS1Base.World.WorldMin.Y + XNACS1Base.World.WorldDimension.Y - powerupRemainingBar.Height / 2 - offset;

            // The border uses the stored full-size barWidth rather than the current width, so the
            // outline marks the full duration while the fill empties inside it.
            borderTop.CenterX = XNACS1Base.World.WorldMin.X + barWidth / 2 + offset;
            borderTop.CenterY = powerupRemainingBar.CenterY + barHeight / 2;

            borderBottom.CenterX = XNACS1Base.World.WorldMin.X + barWidth / 2 + offset;
            borderBottom.CenterY = powerupRemainingBar.CenterY - barHeight / 2;

            borderLeft.CenterX = XNACS1Base.World.WorldMin.X + barWidth / 2 + offset - barWidth / 2;
            borderLeft.CenterY = powerupRemainingBar.CenterY;

            borderRight.CenterX = XNACS1Base.World.WorldMin.X + barWidth / 2 + offset + barWidth / 2;
            borderRight.CenterY = powerupRemainingBar.CenterY;

            borderCTL.CenterX = borderLeft.CenterX;
            borderCTL.CenterY = borderTop.CenterY;

            borderCTR.CenterX = borderRight.CenterX;
            borderCTR.CenterY = borderTop.CenterY;

            borderCBL.CenterX = borderLeft.CenterX;
            borderCBL.CenterY = borderBottom.CenterY;

            borderCBR.CenterX = borderRight.CenterX;
            borderCBR.CenterY = borderBottom.CenterY;

            // pulse the power up so it stands out:
            pulseCounter--;
            // Each radius lasts 6 frames: 2.4, then 4, then 6, then a single frame at 0. Resetting
            // to 19 makes every later cycle 19 frames long.
            if (pulseCounter > 12)
            {
                Radius = 2.4f;
            }
            else if (pulseCounter > 6)
            {
                Radius = 4;
            }
            else if (pulseCounter > 0)
            {
                Radius = 6;
            }
            else
            {
                Radius = 0;
                pulseCounter = 19;
            }

            if (turtleHead.Collided(this))
            {
                borderTop.AddToAutoDrawSet();
                borderBottom.AddToAutoDrawSet();
                borderLeft.AddToAutoDrawSet();
                borderRight.AddToAutoDrawSet();
                borderCTL.AddToAutoDrawSet();
                borderCTR.AddToAutoDrawSet();
                borderCBL.AddToAutoDrawSet();
                borderCBR.AddToAutoDrawSet();
                powerupRemainingBar.AddToAutoDrawSet();
                // After pickup the circle is moved to (-10, -10) and hidden. It will not appear
                // again until something outside this class moves it back and returns it to the
                // draw set.
                Center = new Vector2(-10, -10);
                RemoveFromAutoDrawSet();
                return true;
            }
            else
            {
                // The bar is hidden only after the turtle's counter reaches zero, so it stays
                // visible for the whole duration of the powerup.
                if (!turtleHead.hasPowerup())        // if no collision, and no powerups, make the bar dissapear
                {
                    borderTop.RemoveFromAutoDrawSet();
                    borderBottom.RemoveFromAutoDrawSet();
                    borderLeft.RemoveFromAutoDrawSet();
                    borderRight.RemoveFromAutoDrawSet();
                    borderCTL.RemoveFromAutoDrawSet();
                    borderCTR.RemoveFromAutoDrawSet();
                    borderCBL.RemoveFromAutoDrawSet();
                    borderCBR.RemoveFromAutoDrawSet();
                    powerupRemainingBar.RemoveFromAutoDrawSet();
                }
            }
            return false;
        }
        /// <summary>
        /// Always returns 4.
        /// </summary>
        public float getMultiplier()
        {
            return 4;
        }
        public void removeBar()
        {
            borderTop.RemoveFromAutoDrawSet();
            borderBottom.RemoveFromAutoDrawSet();
            borderLeft.RemoveFromAutoDrawSet();
            borderRight.RemoveFromAutoDrawSet();
            borderCTL.RemoveFromAutoDrawSet();
            borderCTR.RemoveFromAutoDrawSet();
            borderCBL.RemoveFromAutoDrawSet();
            borderCBR.RemoveFromAutoDrawSet();
            powerupRemainingBar.RemoveFromAutoDrawSet();

            // set bar off the window
            powerupRemainingBar.CenterX = -10;
            powerupRemainingBar.CenterY = -10;
        }
    }
}
