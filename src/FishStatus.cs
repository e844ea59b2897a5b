/*
 * Draws a see-through blue panel pinned just inside the top-right corner of the visible world,
 * framed in black, whose texture shows how many fish the turtle holds. The constructor sizes the
 * panel from the world width and builds the frame from four thin bars and four small corner
 * circles. Update must run each frame with the current world bounds. It moves the panel back into
 * the corner, picks the texture from the fish count, re-places every frame piece and raises those
 * pieces to the top of the auto-draw set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace NaturalSelection
{
    public class FishStatus : XNACS1Rectangle
    {
        private Turtle theTurtle;
        private Color backgroundColor;
        private Color border;
        private XNACS1Rectangle borderTop;
        private XNACS1Rectangle borderBottom;
        private XNACS1Rectangle borderLeft;
        private XNACS1Rectangle borderRight;
        private XNACS1Circle borderCTL;
        private XNACS1Circle borderCTR;
        private XNACS1Circle borderCBL;
        private XNACS1Circle borderCBR;

        /// <summary>
        /// ratio divides the world width to get the panel width, and offset is the gap in world
        /// units kept between the panel and the top and right edges.
        /// </summary>
        private float ratio;
        private float offset;

        public FishStatus(float worldX, float worldY, float worldXmin, float worldYmin, ref Turtle turtle)
        {
            //set properties
            ratio = 6;
            offset = 2;
            backgroundColor = new Color();
            backgroundColor = Color.Blue;
            // Color is a struct, so setting A changes only this copy of blue. An alpha of 100 out
            // of 255 lets the world show through the panel.
            backgroundColor.A = 100;
            border = new Color();
            border = Color.Black;
            Width = worldX / ratio;
            Height = Width / 5;
            // Example: worldX 120, worldY 90 and both mins 0 give Width 20 and Height 4, so
            // CenterX is 120 - 10 - 2 = 108 and CenterY is 90 - 2 - 2 = 86. The right edge then
            // sits at 118 and the top at 88, 2 units inside the corner.
            CenterX = worldXmin + worldX - Width / 2 - offset;
            CenterY = worldYmin + worldY - Height / 2 - offset;
            
            CenterColor = backgroundColor;
            OutsideColor = backgroundColor;

            theTurtle = turtle;

            borderTop = new XNACS1Rectangle(new Vector2(CenterX, CenterY + (Height / 2)), Width, 1,"");
            borderTop.CenterColor = border;
            borderTop.OutsideColor = border;
            borderBottom = new XNACS1Rectangle(new Vector2(CenterX, CenterY - (Height / 2)), Width, 1,"");
            borderBottom.CenterColor = border;
            borderBottom.OutsideColor = border;
            borderLeft = new XNACS1Rectangle(new Vector2(CenterX - (Width/2), CenterY), 1, Height, "");
            borderLeft.CenterColor = border;
            borderLeft.OutsideColor = border;
            borderRight = new XNACS1Rectangle(new Vector2(CenterX + (Width / 2), CenterY), 1, Height, "");
            borderRight.CenterColor = border;
            borderRight.OutsideColor = border;
            // Corner circles of radius 0.5 match the 1-unit bar thickness and cover the joints
            // where the bars meet.
            borderCTL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderTop.CenterY),(float).5);
            borderCTL.CenterColor = border;
            borderCTL.OutsideColor = border;
            borderCTR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderTop.CenterY), (float).5);
            borderCTR.CenterColor = border;
            borderCTR.OutsideColor = border;
            borderCBL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderBottom.CenterY), (float).5);
            borderCBL.CenterColor = border;
            borderCBL.OutsideColor = border;
            borderCBR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderBottom.CenterY), (float).5);
            borderCBR.CenterColor = border;
            borderCBR.OutsideColor = border;
        }
        public void Update(float worldX, float worldY, float worldXmin, float worldYmin)
        {
            #region update
            CenterX = worldXmin + worldX - Width / 2 - offset;
            CenterY = worldYmin + worldY - Height / 2 - offset;
            
            // A count above 5 matches no branch and keeps the texture from the previous call.
            // numFish is asked again for each branch tested.
            if (theTurtle.numFish() <= 0)
                Texture = "FishStatus0";
            else if (theTurtle.numFish() <= 1)
                Texture = "FishStatus1";
            else if (theTurtle.numFish() <= 2)
                Texture = "FishStatus2";
            else if (theTurtle.numFish() <= 3)
                Texture = "FishStatus3";
            else if (theTurtle.numFish() <= 4)
                Texture = "FishStatus4";
            else if (theTurtle.numFish() <= 5)
                Texture = "FishStatus5";

            borderTop.CenterX = CenterX;
            borderTop.CenterY = CenterY + (Height / 2);
            borderBottom.CenterX = CenterX;
            borderBottom.CenterY = CenterY - (Height / 2);
            borderLeft.CenterX = CenterX - (Width / 2);
            borderLeft.CenterY = CenterY;
            borderRight.CenterX = CenterX + (Width / 2);
            borderRight.CenterY = CenterY;
            borderCTL.CenterX = borderLeft.CenterX;
            borderCTL.CenterY = borderTop.CenterY;
            borderCTR.CenterX = borderRight.CenterX;
            borderCTR.CenterY = borderTop.CenterY;
            borderCBL.CenterX = borderLeft.CenterX;
            borderCBL.CenterY = borderBottom.CenterY;
            borderCBR.CenterX = borderRight.CenterX;
            borderCBR.CenterY = borderBottom.CenterY;

            // The bars are raised before the circles, so the circles end up drawn over the bars.
            borderBottom.TopOfAutoDrawSet();
            borderTop.TopOfAutoDrawSet();
            borderRight.TopOfAutoDrawSet();
            borderLeft.TopOfAutoDrawSet();
            borderCTL.TopOfAutoDrawSet();
            borderCTR.TopOfAutoDrawSet();
            borderCBL.TopOfAutoDrawSet();
            borderCBR.TopOfAutoDrawSet();
            #endregion
        }
    }
}
