/*
 * Shows a shrinking timer bar and a high-score label, placed at the fixed offset (148, 10) from an
 * origin that the caller passes in again on each Update so the display follows it. Update first
 * lays out the score box and timer bar from that origin, then colors the bar by the nest's
 * remaining lives. Only then does it re-center the thin border rectangles and corner circles on
 * the timer background, because they read its fresh position. Last, it raises the border pieces to
 * the top of the auto-draw set so they are drawn over the bar.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;


namespace NaturalSelection
{
    public class StatusDisplay
    {
        //TIMER BAR VALUES
        const float TIMER_WIDTH = 100f;
        const float TIMER_HEIGHT = 7f;

        //leftPosition and Right position are the ends of the timer bar.
        //left position must be updated to follow the camera
        Vector2 leftEndPosition;
        /// <summary>
        /// Right end of the filled bar; drawTimerBar moves it to the end of the filled part, not to
        /// the full background width.
        /// </summary>
        Vector2 rightEndPosition;

        //HIGH SCORE VALUES
        Vector2 leftEndHighScore;
        /// <summary>
        /// Used only by the constructor; drawScoreBox later places the score box directly below the
        /// timer bar instead.
        /// </summary>
        Vector2 rightEndHighScore;
        XNACS1Rectangle highScoreBox;
        XNACS1Rectangle timerBar;
        XNACS1Rectangle timerBackground;
        public Color green;
        public Color yellow;
        public Color red;
        public Color scoreBox;
        public Color scoreBackground;
        public Color border;

        //BORDER PIECES
        XNACS1Rectangle borderTop;
        XNACS1Rectangle borderBottom;
        XNACS1Rectangle borderLeft;
        XNACS1Rectangle borderRight;
        XNACS1Circle borderCTL;
        XNACS1Circle borderCTR;
        XNACS1Circle borderCBL;
        XNACS1Circle borderCBR;

        /// <summary>
        /// Offset from the origin to the left end of the timer bar; being static, it is one value
        /// for every instance.
        /// </summary>
        private static Vector2 RELATIVE_POSITION = new Vector2(148,10);

        public StatusDisplay(Vector2 positionOnScreen, Vector2 origin)
        {
            //sets up the colors for the boxes in the status display
            green = Color.DarkGreen;
            // Alpha 100 of 255 makes the timer bar colors partly see-through, while the score box
            // and timer background use fully transparent black and so have no visible fill.
            green.A = 100;
            yellow = Color.Yellow;
            yellow.A = 100;
            red = Color.Red;
            red.A = 100;
            border = Color.Black;
            scoreBox = Color.TransparentBlack;
            scoreBackground = Color.TransparentBlack;

            //sets the end points for the timer bar
            leftEndPosition = RELATIVE_POSITION + origin;
            rightEndPosition = leftEndPosition + new Vector2(TIMER_WIDTH, 0f);
            leftEndHighScore = rightEndPosition + new Vector2(30, 0);
            rightEndHighScore = rightEndPosition + new Vector2(150, 0);

            //creates the border for the timer bar
            highScoreBox = new XNACS1Rectangle();
            timerBackground = new XNACS1Rectangle();
            timerBar = new XNACS1Rectangle();
            highScoreBox.SetEndPoints(leftEndHighScore, rightEndHighScore, TIMER_HEIGHT);
            timerBackground.SetEndPoints(leftEndPosition, rightEndPosition, TIMER_HEIGHT);
            timerBar.SetEndPoints(leftEndPosition, rightEndPosition, TIMER_HEIGHT);
            // Four 1-unit-thick rectangles trace the timer background's edges and four 0.5-radius
            // circles cover the corners; Update repeats this placement on each call.
            borderTop = new XNACS1Rectangle(new Vector2(timerBackground.CenterX, timerBackground.CenterY + timerBackground.Height / 2), timerBackground.Width, 1, "");
            borderTop.CenterColor = border;
            borderTop.OutsideColor = border;
            borderBottom = new XNACS1Rectangle(new Vector2(timerBackground.CenterX, timerBackground.CenterY - timerBackground.Height / 2), timerBackground.Width, 1, "");
            borderBottom.CenterColor = border;
            borderBottom.OutsideColor = border;
            borderLeft = new XNACS1Rectangle(new Vector2(timerBackground.CenterX - timerBackground.Width / 2, timerBackground.CenterY), 1, timerBackground.Height, "");
            borderLeft.CenterColor = border;
            borderLeft.OutsideColor = border;
            borderRight = new XNACS1Rectangle(new Vector2(timerBackground.CenterX + timerBackground.Width / 2, timerBackground.CenterY), 1, timerBackground.Height, "");
            borderRight.CenterColor = border;
            borderRight.OutsideColor = border;

            borderCTL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderTop.CenterY), 0.5f);
            borderCTL.CenterColor = border;
            borderCTL.OutsideColor = border;
            borderCTR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderTop.CenterY), 0.5f);
            borderCTR.CenterColor = border;
            borderCTR.OutsideColor = border;
            borderCBL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderBottom.CenterY), 0.5f);
            borderCBL.CenterColor = border;
            borderCBL.OutsideColor = border;
            borderCBR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderBottom.CenterY), 0.5f);
            borderCBR.CenterColor = border;
            borderCBR.OutsideColor = border;
        }

        //updates the display bar
        public void Update(Nest theNest, Vector2 origin)
        {
            //assigns the positions of the top ends of the bar
            leftEndPosition = origin + RELATIVE_POSITION;
            // drawTimerBar already calls setColorForTimer, so the call after it sets the same
            // colors again.
            this.drawScoreBox(theNest);
            this.drawTimerBar(theNest);
            this.setColorForTimer(theNest.getLifeLeft());

            //background color
            highScoreBox.CenterColor = scoreBox;
            highScoreBox.OutsideColor = scoreBox;

            timerBackground.OutsideColor = scoreBackground;
            timerBackground.CenterColor = scoreBackground;
            // This has to follow drawTimerBar, which moves timerBackground to the current origin;
            // placed earlier, the border would lag one call behind.
            borderTop.CenterX = timerBackground.CenterX;
            borderTop.CenterY = timerBackground.CenterY + timerBackground.Height / 2f;
            borderBottom.CenterX = timerBackground.CenterX;
            borderBottom.CenterY = timerBackground.CenterY - timerBackground.Height / 2f;
            borderLeft.CenterX = timerBackground.CenterX - timerBackground.Width / 2f;
            borderLeft.CenterY = timerBackground.CenterY;
            borderRight.CenterX = timerBackground.CenterX + timerBackground.Width / 2f;
            borderRight.CenterY = timerBackground.CenterY;

            borderCTL.CenterX = borderLeft.CenterX;
            borderCTL.CenterY = borderTop.CenterY;
            borderCTR.CenterX = borderRight.CenterX;
            borderCTR.CenterY = borderTop.CenterY;
            borderCBL.CenterX = borderLeft.CenterX;
            borderCBL.CenterY = borderBottom.CenterY;
            borderCBR.CenterX = borderRight.CenterX;
            borderCBR.CenterY = borderBottom.CenterY;

            // Moving each border piece to the top of the auto-draw set on every call keeps it
            // drawn above the timer bar and background.
            borderBottom.TopOfAutoDrawSet();
            borderTop.TopOfAutoDrawSet();
            borderRight.TopOfAutoDrawSet();
            borderLeft.TopOfAutoDrawSet();
            borderCTL.TopOfAutoDrawSet();
            borderCTR.TopOfAutoDrawSet();
            borderCBL.TopOfAutoDrawSet();
            borderCBR.TopOfAutoDrawSet();
        }

        //draws the high score box
        public void drawScoreBox(Nest theNest)
        {
            //the width is set to the timer bar width, the height, set to 7f
            highScoreBox.SetEndPoints(leftEndPosition, leftEndPosition + new Vector2(TIMER_WIDTH, 0), TIMER_HEIGHT);
            // The box takes the timer bar's span and is shifted down by one bar height so it sits
            // just under it; the label is "HIGH SCORE: " followed by the nest's score.
            highScoreBox.CenterY -= TIMER_HEIGHT;
            string output = "HIGH SCORE: ";
            output += theNest.getScore();
            highScoreBox.Label = output;
        }
        private void drawTimerBar(Nest theNest)
        {
            // The background always spans the full 100 units and marks the bar's whole length.
            timerBackground.SetEndPoints(leftEndPosition, leftEndPosition + new Vector2(TIMER_WIDTH, 0f), TIMER_HEIGHT);


            //gets the max time from the nest
            //the code assusmes the max time is greater than 0
            float maxTime = theNest.getMaxTime();
            //gets the current time
            float currentTime = theNest.getCurrentTime();
            //sets the width of the timer bar to the maximum width * fraction of time left
            timerBar.Width = currentTime * (TIMER_WIDTH / maxTime);
            // With maxTime 60 and currentTime 30 the width is 30 * (100 / 60) = 50, so the bar
            // ends halfway along its background. SetEndPoints then replaces the Width set above,
            // but that value has already fixed the right end.
            rightEndPosition = leftEndPosition + new Vector2(timerBar.Width, 0f);
            timerBar.SetEndPoints(leftEndPosition, rightEndPosition, TIMER_HEIGHT);

            setColorForTimer(theNest.getLifeLeft());
        }

        //sets the colors of the timer bar
        private void setColorForTimer(int numLife)
        {    //sets color when life is green
            timerBar.OutsideColor = green;
            timerBar.CenterColor = green;


            // The tests run in sequence: 4 or more lives stays green, 2 or 3 turns yellow, and 1
            // or fewer, zero and negatives included, ends red because the second test overrides
            // the first.
            if (numLife <= 3)
            {
                timerBar.OutsideColor = yellow;
                timerBar.CenterColor = yellow;
            }
            if (numLife <= 1)
            {
                timerBar.OutsideColor = red;
                timerBar.CenterColor = red;
            }
        }
    }
}
