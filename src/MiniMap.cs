using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace NaturalSelection
{
    /// <summary>
    /// Overview map drawn as a group of XNACS1 shapes. This rectangle itself stays fully
    /// transparent and only supplies the size, position and bounds that the islands are tested
    /// against. Each tracked object gets a scaled copy: world coordinate / ratio + offset + camera
    /// origin. At the default ratio of 10, a fish at world (500, 300) with the camera at (0, 0)
    /// appears at (52, 32).
    /// </summary>
    public class MiniMap : XNACS1Rectangle
    {
        //creates a background
        XNACS1Rectangle backgroundOfThis;
        //offset provides a border to the mini map
        int offset = 2;

        //creates island array
        XNACS1Circle[] islandForMap;
        //keeps track of how many islands are drawn
        int islandNumber;

        //creates fish array
        XNACS1Rectangle[] fishForMap;
        //keeps track of how many fish are drawn
        int fishNumber;

        //creates circles for turtle and nest
        XNACS1Circle mother;
        /// <summary>
        /// The short name is kept so it does not clash with the Nest type or the nest parameter.
        /// </summary>
        XNACS1Circle nst;

        //creates circle for radar animation
        XNACS1Circle radar;
        //keeps track of the radar animation
        int radarCount;

        //creates circle array for powerups
        XNACS1Circle[] powerupsMap;
        //keeps track of how many powerups are drawn
        int powerNumber;

        //creates rectangle array for boats
        XNACS1Rectangle[] boatsMap;
        //keeps track of how many boats are drawn
        int boatNumber;

        //creates rectangle array for sharks
        XNACS1Rectangle[] sharksMap;
        //keeps track of how many sharks are drawn 
        int sharkNumber;

        //creates 8 rectangles and circles to draw a border around the map so that it is easier to distinguish
        XNACS1Rectangle borderTop;
        /// <summary>
        /// The border rectangles are offset / 2 thick. Because offset is an int, that is integer
        /// division: 2 / 2 = 1 world unit.
        /// </summary>
        XNACS1Rectangle borderBottom;
        XNACS1Rectangle borderLeft;
        XNACS1Rectangle borderRight;
        /// <summary>
        /// The corner circles have radius offset / 4f = 0.5, so each one covers exactly the square
        /// where two 1-unit border bars meet.
        /// </summary>
        XNACS1Circle borderCTL;
        XNACS1Circle borderCTR;
        XNACS1Circle borderCBL;
        XNACS1Circle borderCBR;
        
        //creates a Turtle object to reference
        Turtle theTurtle;

        //creates a XNACS1Rectangle to refrence
        XNACS1Rectangle theBackground;

        //flag to determine if the user wants to explode the map to see the other fish groups
        bool explode;

        //flag to determine if all objects should be shown
        bool showAll;

        //allows us to redo the calculations for the map only when necessary
        int redo;

        //flag to determine if to change the explode flag if not already done
        bool change;

        //creates a color to represent the turtle on the mini map
        Color turtleColor;

        //creates a color to represent the islands on the minimap
        Color islandColor;

        //creates a color to represent the radar animation on the minimap
        Color radarColor;

        //creates a color to represent the nest on the minimap
        Color nestColor;

        //creates a color to represent the center background of the minimap
        Color screenColor;

        //creates a color to represent the border on the minimap
        Color border;

        //creates a color to represent the gold fish on the minimap
        Color goldFish;

        //creates a color to represent the blue fish on the min imap
        Color blueFish;

        //creates a color to represent the powerups on the minimap
        Color powerupColor;

        //creates a color to represent the pirate boats on the minimap
        Color pirateColor;

        //creates a color to represent the non-pirate boats on the minimap
        Color boatColor;

        //creates a color to represent the sharks on the minimap
        Color sharkColor;

        //creates a ratio that will change when explode is called in order to show the other types of fish
        float ratio = 10;

        //determines the transparancy of colors used in the minimap
        //Note: 0 = transparent, 255 = fully opaque
        byte transparency = 100;

        //constructor method sets up all of the minimap
        public MiniMap(XNACS1Circle[] islands, int islandNum, ref XNACS1Rectangle backgroundBlock, ref Turtle motherTurtle, Nest nest, Fish[] fish, int fishNum, Powerup[] powerups, int powerNum, Boat[] boats, int boatNum, Shark[] sharks, int sharkNum)
        {
            //keeps references to the turtle and the background for later recalculations
            theTurtle = motherTurtle;
            // These two references are kept because Update rebuilds the map from them when the
            // scale changes, and Update is not passed the background.
            theBackground = backgroundBlock;

            //sets all the color variables and sets their transparency
            turtleColor = new Color();
            // Color is a struct. The new Color() is overwritten at once, and only the alpha of
            // this copy changes, never the shared Color.Green.
            turtleColor = Color.Green;
            // The alpha is read from transparency when the color is built. Later changes to
            // transparency only take effect where the colors are rebuilt in Update.
            turtleColor.A = transparency;

            islandColor = new Color();
            islandColor = Color.Yellow;
            islandColor.A = transparency;

            powerupColor = new Color();
            powerupColor = Color.Gold;
            powerupColor.A = transparency;

            pirateColor = new Color();
            pirateColor = Color.Brown;
            pirateColor.A = transparency;

            boatColor = new Color();
            boatColor = Color.Black;
            boatColor.A = transparency;

            sharkColor = new Color();
            sharkColor = Color.Gray;
            sharkColor.A = transparency;

            radarColor = new Color();
            // The radar color and the border color keep full alpha, so they stay solid at both
            // transparency levels.
            radarColor = Color.LightGreen;

            nestColor = new Color();
            nestColor = Color.Brown;
            nestColor.A = transparency;

            screenColor = new Color();
            screenColor = Color.Blue;
            screenColor.A = transparency;

            border = new Color();
            border = Color.Black;

            goldFish = new Color();
            goldFish = Color.Gold;
            goldFish.A = transparency;

            blueFish = new Color();
            blueFish = Color.DarkBlue;
            blueFish.A = transparency;

            //sets this objects width and height by dividing the original background rectangles width and height by the ratio
            Width = backgroundBlock.Width / ratio;
            // With the default ratio of 10, a 1000 x 600 background gives a 100 x 60 map.
            Height = backgroundBlock.Height / ratio;

            //sets the centers with the offset
            CenterX = Width / 2 + offset;
            // Centering at half the size plus offset puts the map's lower-left corner at (offset,
            // offset), which is 2 units in from the origin.
            CenterY = Height / 2 + offset;

            //sets the color of this to be transparent so it doesn't cover up anything once it is done being drawn
            CenterColor = Color.TransparentBlack;
            // This rectangle only provides bounds. The visible panel is backgroundOfThis, which
            // can be moved to the top of the draw order on its own.
            OutsideColor = Color.TransparentBlack;

            //sets up the backgroundOfThis color and sizing
            backgroundOfThis = new XNACS1Rectangle();
            backgroundOfThis.Height = Height;
            backgroundOfThis.Width = Width;
            backgroundOfThis.CenterX = CenterX;
            backgroundOfThis.CenterY = CenterY;
            backgroundOfThis.CenterColor = screenColor;
            // The panel uses the translucent screen color, so the game world stays faintly visible
            // underneath.
            backgroundOfThis.OutsideColor = screenColor;

            //For the next 8 sections, sets the rectangle's Height and Width to appropriate values based on the center of this
            //The height and width of these rectangles make the background a border around the background of the minimap
            //Also sets the centercolor and outside color of all 8 of these shapes to the border color

            //The next 3 parts are for the top border
            borderTop = new XNACS1Rectangle(new Vector2(CenterX, CenterY+Height/2), Width, offset / 2, "");
            borderTop.CenterColor = border;
            borderTop.OutsideColor = border;

            //the next 3 parts are for the bottom border
            borderBottom = new XNACS1Rectangle(new Vector2(CenterX, CenterY - Height/2), Width, offset / 2, "");
            borderBottom.CenterColor = border;
            borderBottom.OutsideColor = border;

            //the next 3 parts are for the left border
            borderLeft = new XNACS1Rectangle(new Vector2(CenterX - Width/2, CenterY), offset / 2, Height, "");
            borderLeft.CenterColor = border;
            borderLeft.OutsideColor = border;

            //the next 3 parts are for the right border
            borderRight = new XNACS1Rectangle(new Vector2(CenterX + Width/2, CenterY), offset / 2, Height, "");
            borderRight.CenterColor = border;
            borderRight.OutsideColor = border;

            //rounds the border by making 4 circles to sit over the corners of the minimap borders
            //sets the appropriate color to all 4 circles created
            borderCTL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderTop.CenterY), offset / 4f);
            borderCTL.CenterColor = border;
            borderCTL.OutsideColor = border;

            borderCTR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderTop.CenterY), offset / 4f);
            borderCTR.CenterColor = border;
            borderCTR.OutsideColor = border;

            borderCBL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderBottom.CenterY), offset / 4f);
            borderCBL.CenterColor = border;
            borderCBL.OutsideColor = border;

            borderCBR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderBottom.CenterY), offset / 4f);
            borderCBR.CenterColor = border;
            borderCBR.OutsideColor = border;

            //sets showAll by default to false to hide the fish, powerups, sharks and boats when drawn
            showAll = false;

            //creates the fish for the map
            //assigns variales to the particular fish object to reference
            fishNumber = fishNum;
            // The fish array must hold at least fishNum entries. The map keeps this count and
            // reuses it on every Update.
            fishForMap = new XNACS1Rectangle[fishNumber];
            //uses a for loop to go through and draw the fish for the map
            for (int i = 0; i < fishNumber; i++)
            {
                //gets the center x, center y, width, height, and angle for that particular fish and divides it by the ratio
                float cenX = fish[i].CenterX / ratio + offset;
                float cenY = fish[i].CenterY / ratio + offset;
                float width = fish[i].Width / ratio;
                float height = fish[i].Height / ratio;
                string type = fish[i].type;
                // The rotation is copied unscaled, because only lengths change with ratio, not
                // angles.
                float rot = fish[i].RotateAngle;
                //creates the fish object based on these variables
                fishForMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                // Constructing a shape adds it to the auto-draw set. That is why the hidden kinds
                // are removed straight after they are built.
                fishForMap[i].RotateAngle = rot;
                //colors the blue and gold fish
                if (type == "regular")
                {
                    //sets the color of that fish to the appropriate color
                    if (showAll == false)
                    {
                        //if showAll is false then the fish should not be drawn
                        fishForMap[i].RemoveFromAutoDrawSet();
                    }
                    else
                    {
                        fishForMap[i].CenterColor = blueFish;
                        fishForMap[i].OutsideColor = blueFish;
                    }
                }
                else if (type == "gold")
                {
                    //sets the color of that fish to the appropriate color
                    fishForMap[i].CenterColor = goldFish;
                    fishForMap[i].OutsideColor = goldFish;
                }
            }

            //draws the islands on the mini map
            //assigns a variable to give us access to the number of islands that were drawn
            islandNumber = islandNum;
            islandForMap = new XNACS1Circle[islandNumber];
            //uses a for loop to go through and draw the islands
            for (int i = 0; i < islandNumber; i++)
            {
                //creates a variable for the center x, center y, and radius of the island divided by the ratio
                float cenX = islands[i].CenterX / ratio + offset;
                float cenY = islands[i].CenterY / ratio + offset;
                float rad = islands[i].Radius / ratio;
                //creates a new island for the map based on the above variables
                islandForMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                islandForMap[i].CenterColor = islandColor;
                islandForMap[i].OutsideColor = islandColor;
                //draws the island on top of this
                islandForMap[i].TopOfAutoDrawSet();
                //if any of the islands are outside of the miniMap then it isn't drawn
                if (islandForMap[i].RightOf(this) || islandForMap[i].LeftOf(this) || islandForMap[i].Above(this) || islandForMap[i].Below(this))
                {
                    islandForMap[i].RemoveFromAutoDrawSet();
                }
            }

            //draws the powerups on the map
            //assigns a variable to give us access to the number of powerups that were drawn
            powerNumber = powerNum;
            powerupsMap = new XNACS1Circle[powerNumber];
            //uses a for loop to go through and draw the powerups
            for (int i = 0; i < powerNumber; i++)
            {
                //creates a variable for the center x, center y, and radius of the powerups divided by the ratio
                float cenX = powerups[i].CenterX / ratio + offset;
                float cenY = powerups[i].CenterY / ratio + offset;
                float rad = powerups[i].Radius / ratio;
                //creates a new powerup for the map based on the above variables
                powerupsMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                powerupsMap[i].CenterColor = powerupColor;
                powerupsMap[i].OutsideColor = powerupColor;
                //draws the circle on top of this
                powerupsMap[i].TopOfAutoDrawSet();
                //if showAll is false then the powerups are not drawn
                if (showAll == false)
                {
                    powerupsMap[i].RemoveFromAutoDrawSet();
                }
                
            }

            //draws the boats on the map
            //assigns a variable to give us access to the number of boats that were drawn
            boatNumber = boatNum;
            boatsMap = new XNACS1Rectangle[boatNumber];
            //uses a for loop to go through and draw the boats
            for (int i = 0; i < boatNumber; i++)
            {
                //creates a variable for the center x, center y, width, height, and rotate angle of the boats divided by the ratio
                float cenX = boats[i].CenterX/ratio+offset;
                float cenY = boats[i].CenterY/ratio+offset;
                float width = boats[i].Width / ratio;
                float height = boats[i].Height / ratio;
                // Boat entries are colored by their type string. Only "boat" and "pirate" get a
                // map color.
                string type = boats[i].type;
                float rot = boats[i].RotateAngle;
                //creates a new boat for the map based on the above variables
                boatsMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                boatsMap[i].RotateAngle = rot;
                //this prevents the boats from being drawn if showAll is false
                if (showAll == false)
                {
                    boatsMap[i].RemoveFromAutoDrawSet();
                }
                //separates the pirates and boats by distinct colors
                if (type == "boat")
                {
                    boatsMap[i].CenterColor = boatColor;
                    boatsMap[i].OutsideColor = boatColor;
                }
                else if (type == "pirate")
                {
                    boatsMap[i].CenterColor = pirateColor;
                    boatsMap[i].OutsideColor = pirateColor;
                }
            }

            //draws the sharks on the map
            //assigns a variable to give us access to the number of sharks that were drawn
            sharkNumber = sharkNum;
            sharksMap = new XNACS1Rectangle[sharkNumber];
            //uses a for loop to go through and draw the sharks
            for (int i = 0; i < sharkNumber; i++)
            {
                //creates a variable for the center x, center y, width, height, and rotate angle of the shark divided by the ratio
                float cenX = sharks[i].CenterX / ratio + offset;
                float cenY = sharks[i].CenterY / ratio + offset;
                float width = sharks[i].Width / ratio;
                float height = sharks[i].Height / ratio;
                // Only entries typed "shark" are colored. Any other entry in this array is still
                // drawn when shown, but in the default color.
                string type = sharks[i].type;
                float rot = sharks[i].RotateAngle;
                //creates a new shark for the map based on the above variabels
                sharksMap[i] = new XNACS1Rectangle(new Vector2(cenX,cenY),width,height);
                sharksMap[i].RotateAngle = rot;
                //prevents the sharks from being drawn if showAll is false
                if (showAll == false)
                {
                    sharksMap[i].RemoveFromAutoDrawSet();
                }
                //only the objects with the type of "shark" get the shark color
                if (type == "shark")
                {
                    sharksMap[i].CenterColor = sharkColor;
                    sharksMap[i].OutsideColor = sharkColor;
                }
            }

            //draws the radar animation on the mini map
            //both radar and mother use the same code so they perfectly line up without any discrepancies
            radar = new XNACS1Circle(new Vector2(motherTurtle.CenterX / ratio + offset, motherTurtle.CenterY / ratio + offset), motherTurtle.Radius / ratio);
            //the intial radar color is set here, and the radius is initially set to 0
            radar.CenterColor = radarColor;
            radar.OutsideColor = Color.TransparentWhite;
            radar.Radius = 0;
            //the radarcount start at 19 to match with the amount of radius changes necessary to match with the radar animation on the main screen
            radarCount = 19;

            //we recreate the turtle object on the map with the appropriate height and width
            mother = new XNACS1Circle(new Vector2(motherTurtle.CenterX/ratio+offset, motherTurtle.CenterY/ratio+offset), motherTurtle.Radius/ratio);
            mother.CenterColor = turtleColor;
            mother.OutsideColor = turtleColor;

            //we recreate the nest object on the map with the appropriate height, width and color
            nst = new XNACS1Circle(new Vector2(nest.CenterX / ratio + offset, nest.CenterY / ratio + offset), nest.Radius / ratio);
            nst.CenterColor = nestColor;
            nst.OutsideColor = nestColor;

            //sets the explode value to false until explode is called
            explode = false;

            //allows us to redo parts of the draw call on the map by using the redo that we do in the update method
            redo = 0;

        }

        /// <summary>
        /// Runs once per frame. worldX and worldY are added to every map position so the map moves
        /// with the camera. The arrays must be at least as long as the counts stored by the
        /// constructor or by reset.
        /// </summary>
        public void Update(XNACS1Circle[] islands, Turtle mthrTrtl, float worldX, float worldY, Nest nest, Fish[] fish, Powerup[] powerups, Boat[] boats, Shark[] sharks)
        {
            // The radar counter is decremented here, before the phase checks at the end of this
            // method.
            radarCount--;
            // redo is decremented every frame and is set to 1 only when a toggle is applied. The
            // rebuild block therefore runs once, in the same frame as the toggle. Afterwards redo
            // keeps decreasing below zero and is never 1 again until the next toggle.
            redo--;

            //continiously puts the minimap on top of all other objects
            backgroundOfThis.TopOfAutoDrawSet();

            //if change is true
            if (change == true)
            {
                //if explode is true then change all the appropriate variables to the "exploded map values"
                if (explode == true)
                {
                    // Exploded scale. A 1000-wide background gives a map about 434.8 wide, instead
                    // of 100 at ratio 10.
                    ratio = 2.3f;
                    transparency = 200;
                    showAll = true;

                    redo = 1;

                }
                //if explode is false then change all the appropriate variables to the "default map values"
                else
                {
                    ratio = 10f;
                    transparency = 100;
                    showAll = false;

                    redo = 1;
                }
                change = false;
            }

            //if redo is 1, redo calculations and recreate the objects to match the new ratio due to the explode occuring
            if (redo == 1)
            {
                //resets the colors from explode so they are transparent over the larger map
                turtleColor = new Color();
                turtleColor = Color.Green;
                turtleColor.A = transparency;

                islandColor = new Color();
                islandColor = Color.Yellow;
                islandColor.A = transparency;

                powerupColor = new Color();
                powerupColor = Color.Gold;
                powerupColor.A = transparency;

                pirateColor = new Color();
                pirateColor = Color.Brown;
                pirateColor.A = transparency;

                boatColor = new Color();
                boatColor = Color.Black;
                boatColor.A = transparency;

                sharkColor = new Color();
                sharkColor = Color.Gray;
                sharkColor.A = transparency;

                radarColor = new Color();
                radarColor = Color.LightGreen;

                nestColor = new Color();
                nestColor = Color.Brown;
                nestColor.A = transparency;

                screenColor = new Color();
                screenColor = Color.Blue;
                screenColor.A = transparency;

                border = new Color();
                border = Color.Black;

                goldFish = new Color();
                goldFish = Color.Gold;
                goldFish.A = transparency;

                blueFish = new Color();
                blueFish = Color.DarkBlue;
                blueFish.A = transparency;

                //recreates the minimaps background with the appropriate height and width
                Width = theBackground.Width / ratio;
                Height = theBackground.Height / ratio;

                CenterX = Width / 2 + offset;
                CenterY = Height / 2 + offset;

                CenterColor = Color.TransparentBlack;
                OutsideColor = Color.TransparentBlack;

                //recreates the background of the the minimap with the appropriate Height and Width
                backgroundOfThis.Height = Height;
                backgroundOfThis.Width = Width;
                backgroundOfThis.CenterX = CenterX;
                backgroundOfThis.CenterY = CenterY;
                backgroundOfThis.CenterColor = screenColor;
                backgroundOfThis.OutsideColor = screenColor;

                //recreates the borders based on new heights and widths
                borderTop.RemoveFromAutoDrawSet();
                borderTop = new XNACS1Rectangle(new Vector2(CenterX, CenterY+Height / 2), Width, offset/2, "");
                borderTop.CenterColor = border;
                borderTop.OutsideColor = border;

                borderBottom.RemoveFromAutoDrawSet();
                borderBottom = new XNACS1Rectangle(new Vector2(CenterX, CenterY - Height / 2), Width, offset / 2, "");
                borderBottom.CenterColor = border;
                borderBottom.OutsideColor = border;

                borderLeft.RemoveFromAutoDrawSet();
                borderLeft = new XNACS1Rectangle(new Vector2(CenterX - Width / 2, CenterY), offset / 2, Height, "");
                borderLeft.CenterColor = border;
                borderLeft.OutsideColor = border;

                borderRight.RemoveFromAutoDrawSet();
                borderRight = new XNACS1Rectangle(new Vector2(CenterX + Width / 2, CenterY), offset / 2, Height, "");
                borderRight.CenterColor = border;
                borderRight.OutsideColor = border;

                borderCTL.RemoveFromAutoDrawSet();
                // The corner circles read the new bars' centers, so the bars must be rebuilt
                // before the corners.
                borderCTL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderTop.CenterY), offset / 4f);
                borderCTL.CenterColor = border;
                borderCTL.OutsideColor = border;

                borderCTR.RemoveFromAutoDrawSet();
                borderCTR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderTop.CenterY), offset / 4f);
                borderCTR.CenterColor = border;
                borderCTR.OutsideColor = border;

                borderCBL.RemoveFromAutoDrawSet();
                borderCBL = new XNACS1Circle(new Vector2(borderLeft.CenterX, borderBottom.CenterY), offset / 4f);
                borderCBL.CenterColor = border;
                borderCBL.OutsideColor = border;

                borderCBR.RemoveFromAutoDrawSet();
                borderCBR = new XNACS1Circle(new Vector2(borderRight.CenterX, borderBottom.CenterY), offset / 4f);
                borderCBR.CenterColor = border;
                borderCBR.OutsideColor = border;

                //recreates the fish onto the mini maps with the appropriate size that is based on the ratio
                for (int i = 0; i < fishNumber; i++)
                {
                    float cenX = fish[i].CenterX / ratio + offset;
                    float cenY = fish[i].CenterY / ratio + offset;
                    float width = fish[i].Width / ratio;
                    float height = fish[i].Height / ratio;
                    string type = fish[i].type;
                    float rot = fish[i].RotateAngle;
                    fishForMap[i].RemoveFromAutoDrawSet();
                    fishForMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                    fishForMap[i].RotateAngle = rot;
                    if (type == "regular")
                    {
                        //if show all false then hide the blue fish
                        if (showAll == false)
                        {
                            fishForMap[i].RemoveFromAutoDrawSet();
                        }
                        //else show the blue fish
                        else
                        {
                            fishForMap[i].CenterColor = blueFish;
                            fishForMap[i].OutsideColor = blueFish; 
                        }
                    }
                    else if (type == "gold")
                    {
                        fishForMap[i].CenterColor = goldFish;
                        fishForMap[i].OutsideColor = goldFish;
                    }
                }

                //recreates the islands onto the mini maps with the appropriate size that is based oin the ratio
                for (int i = 0; i < islandNumber; i++)
                {
                    float cenX = islands[i].CenterX / ratio + offset;
                    float cenY = islands[i].CenterY / ratio + offset;
                    float rad = islands[i].Radius / ratio;
                    //removes the previous islands maps version first
                    islandForMap[i].RemoveFromAutoDrawSet();
                    islandForMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                    islandForMap[i].CenterColor = islandColor;
                    islandForMap[i].OutsideColor = islandColor;
                    islandForMap[i].TopOfAutoDrawSet();
                    //this will make sure nothing is drawn if it is outisde the mini map
                    if (islandForMap[i].RightOf(this) || islandForMap[i].LeftOf(this) || islandForMap[i].Above(this) || islandForMap[i].Below(this))
                    {
                        islandForMap[i].RemoveFromAutoDrawSet();
                    }
                }

                //recreates the powerups onto the mini maps with the appropriate size that is based oin the ratio
                for (int i = 0; i < powerNumber; i++)
                {
                    float cenX = powerups[i].CenterX / ratio + offset;
                    float cenY = powerups[i].CenterY / ratio + offset;
                    float rad = powerups[i].Radius / ratio;
                    //removes the previous powerups maps version first
                    powerupsMap[i].RemoveFromAutoDrawSet();
                    powerupsMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                    powerupsMap[i].CenterColor = powerupColor;
                    powerupsMap[i].OutsideColor = powerupColor;
                    powerupsMap[i].TopOfAutoDrawSet();
                    //this will make sure nothing is drawn if showAll is false
                    if (showAll == false)
                    {
                        powerupsMap[i].RemoveFromAutoDrawSet();
                    }
                }

                //recreates the boats onto the mini maps with the appropriate size that is based oin the ratio
                for (int i = 0; i < boatNumber; i++)
                {
                    float cenX = boats[i].CenterX / ratio + offset;
                    float cenY = boats[i].CenterY / ratio + offset;
                    float width = boats[i].Width / ratio;
                    float height = boats[i].Height / ratio;
                    string type = boats[i].type;
                    float rot = boats[i].RotateAngle;
                    //removes the previous boats maps version first
                    boatsMap[i].RemoveFromAutoDrawSet();
                    boatsMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                    boatsMap[i].RotateAngle = rot;
                    //this will make sure nothing is drawn if showAll is false
                    if (showAll == false)
                    {
                        boatsMap[i].RemoveFromAutoDrawSet();
                    }
                    //this separates the boats into normal boats and pirate boats based on color
                    if (type == "boat")
                    {
                        boatsMap[i].CenterColor = boatColor;
                        boatsMap[i].OutsideColor = boatColor;
                    }
                    else if (type == "pirate")
                    {
                        boatsMap[i].CenterColor = pirateColor;
                        boatsMap[i].OutsideColor = pirateColor;
                    }
                }

                //recreates the sharks onto the mini maps with the appropriate size that is based oin the ratio
                for (int i = 0; i < sharkNumber; i++)
                {
                    //removes the previous sharks maps version first
                    sharksMap[i].RemoveFromAutoDrawSet();
                    float cenX = sharks[i].CenterX / ratio + offset;
                    float cenY = sharks[i].CenterY / ratio + offset;
                    float width = sharks[i].Width / ratio;
                    float height = sharks[i].Height / ratio;
                    string type = sharks[i].type;
                    float rot = sharks[i].RotateAngle;
                    sharksMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                    sharksMap[i].RotateAngle = rot;
                    //this will make sure nothing is drawn if showAll is false
                    if (showAll == false)
                    {
                        sharksMap[i].RemoveFromAutoDrawSet();
                    }
                    //this will make sure only the sharks are draw using the sharks color
                    if (type == "shark")
                    {
                        sharksMap[i].CenterColor = sharkColor;
                        sharksMap[i].OutsideColor = sharkColor;
                    }
                }

                //remove the old radar from the Minimap set first
                radar.RemoveFromAutoDrawSet();
                //recreates the radar animation circle based on the appropriate values
                radar = new XNACS1Circle(new Vector2(theTurtle.CenterX / ratio + offset, theTurtle.CenterY / ratio + offset), theTurtle.Radius / ratio);
                // The radar is rebuilt around the stored turtle reference. Its radius and counter
                // are then restarted, so a toggle always begins a fresh pulse.
                radar.CenterColor = radarColor;
                radar.OutsideColor = Color.TransparentWhite;
                //sets the radar radius back to 0 so it matches the intial radar
                radar.Radius = 0;
                //sets the radarCount back to 19 so it matches the radar animation with the appropriate delay
                radarCount = 19;

                //removes the previous turtle on the minimap and recreates the turtle based on the correct height and width
                mother.RemoveFromAutoDrawSet();
                // Mother is rebuilt from the stored turtle. This is correct because the position
                // is overwritten from mthrTrtl a few lines below.
                mother = new XNACS1Circle(new Vector2(theTurtle.CenterX / ratio + offset, theTurtle.CenterY / ratio + offset), theTurtle.Radius / ratio);
                mother.CenterColor = turtleColor;
                mother.OutsideColor = turtleColor;

                //removes the previous nest and recreates it based on the correct height, width and color
                nst.RemoveFromAutoDrawSet();
                nst = new XNACS1Circle(new Vector2(nest.CenterX / ratio + offset, nest.CenterY / ratio + offset), nest.Radius / ratio);
                nst.CenterColor = nestColor;
                nst.OutsideColor = nestColor;
            }

            //syncs the separate components with the main map, but it cannot move outside of the bounds of the background rectangle
            //in order to do this each component has its own sync but is obviously combined to work as one
            CenterX = Width / 2 + worldX + offset;
            CenterY = Height / 2 + worldY + offset;

            backgroundOfThis.CenterX = CenterX;
            backgroundOfThis.CenterY = CenterY;

            borderTop.CenterX = CenterX;
            borderTop.CenterY = CenterY + Height / 2;

            borderBottom.CenterX = CenterX;
            borderBottom.CenterY = CenterY - Height / 2;

            borderLeft.CenterX = CenterX - Width / 2;
            borderLeft.CenterY = CenterY;

            borderRight.CenterX = CenterX + Width / 2;
            borderRight.CenterY = CenterY;

            borderCTL.CenterX = borderLeft.CenterX;
            borderCTL.CenterY = borderTop.CenterY;

            borderCTR.CenterX = borderRight.CenterX;
            borderCTR.CenterY = borderTop.CenterY;

            borderCBL.CenterX = borderLeft.CenterX;
            borderCBL.CenterY = borderBottom.CenterY;

            borderCBR.CenterX = borderRight.CenterX;
            borderCBR.CenterY = borderBottom.CenterY;

            //this will move the fish as the map moves
            for (int i = 0; i < fishNumber; i++)
            {
                float cenX = fish[i].CenterX / ratio + offset + worldX;
                float cenY = fish[i].CenterY / ratio + offset + worldY;
                float width = fish[i].Width / ratio;
                float height = fish[i].Height / ratio;
                string type = fish[i].type;
                float rot = fish[i].RotateAngle;
                fishForMap[i].RemoveFromAutoDrawSet();
                fishForMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                fishForMap[i].RotateAngle = rot;
                if (type == "regular")
                {
                    //if show all false then hide the blue fish
                    if (showAll == false)
                    {
                        fishForMap[i].RemoveFromAutoDrawSet();
                    }
                    //else show the blue fish
                    else
                    {
                        fishForMap[i].CenterColor = blueFish;
                        fishForMap[i].OutsideColor = blueFish;
                    }
                }
                else if (type == "gold")
                {
                    //show gold fish
                    fishForMap[i].CenterColor = goldFish;
                    fishForMap[i].OutsideColor = goldFish;
                }
            }

            //this will move the islands as the map moves
            for (int i = 0; i < islandNumber; i++)
            {
                //removes previous island then recreates it based on the new x and y positions along with the height, width and added offset + world x and y
                islandForMap[i].RemoveFromAutoDrawSet();
                float cenX = islands[i].CenterX / ratio + offset + worldX;
                float cenY = islands[i].CenterY / ratio + offset + worldY;
                float rad = islands[i].Radius / ratio;
                islandForMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                islandForMap[i].CenterColor = islandColor;
                islandForMap[i].OutsideColor = islandColor;
                islandForMap[i].TopOfAutoDrawSet();
                //only draws the island if it is within the border of the minimap
                if (islandForMap[i].RightOf(this) || islandForMap[i].LeftOf(this) || islandForMap[i].Above(this) || islandForMap[i].Below(this))
                {
                    islandForMap[i].RemoveFromAutoDrawSet();
                }
            }

            //this will move the powerups on the map
            for (int i = 0; i < powerNumber; i++)
            {
                //removes previous powerups and recreates it based on the new x and y positions along with the height, width and added offset + world x and y
                powerupsMap[i].RemoveFromAutoDrawSet();
                float cenX = powerups[i].CenterX / ratio + offset + worldX;
                float cenY = powerups[i].CenterY / ratio + offset + worldY;
                float rad = powerups[i].Radius / ratio;
                powerupsMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                powerupsMap[i].CenterColor = powerupColor;
                powerupsMap[i].OutsideColor = powerupColor;
                powerupsMap[i].TopOfAutoDrawSet();
                //only draws the powerups if showAll is true
                if (showAll == false)
                {
                    powerupsMap[i].RemoveFromAutoDrawSet();
                }
            }

            //this will move the boats on the map
            for (int i = 0; i < boatNumber; i++)
            {
                //removes previous boats and recreates it based on the new x and y positions along with the height, width and added offset + world x and y
                boatsMap[i].RemoveFromAutoDrawSet();
                float cenX = boats[i].CenterX / ratio + offset + worldX;
                float cenY = boats[i].CenterY / ratio + offset + worldY;
                float width = boats[i].Width / ratio;
                float height = boats[i].Height / ratio;
                string type = boats[i].type;
                float rot = boats[i].RotateAngle;
                boatsMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                boatsMap[i].RotateAngle = rot;
                //only draws the boats if showAll is true and it separates the boats and pirates
                if (showAll == false)
                {
                    boatsMap[i].RemoveFromAutoDrawSet();
                }
                if (type == "boat")
                {
                    boatsMap[i].CenterColor = boatColor;
                    boatsMap[i].OutsideColor = boatColor;
                }
                else if (type == "pirate")
                {
                    boatsMap[i].CenterColor = pirateColor;
                    boatsMap[i].OutsideColor = pirateColor;
                }
            }

            //this will move the sharks on the map
            for (int i = 0; i < sharkNumber; i++)
            {
                //removes previous sharks and recreates it based on the new x and y positions along with the height, width and added offset + world x and y
                sharksMap[i].RemoveFromAutoDrawSet();
                float cenX = sharks[i].CenterX / ratio + offset + worldX;
                float cenY = sharks[i].CenterY / ratio + offset + worldY;
                float width = sharks[i].Width / ratio;
                float height = sharks[i].Height / ratio;
                string type = sharks[i].type;
                float rot = sharks[i].RotateAngle;
                sharksMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                sharksMap[i].RotateAngle = rot;
                //only draws the sharks if showAll is true
                if (showAll == false)
                {
                    sharksMap[i].RemoveFromAutoDrawSet();
                }
                if (type == "shark")
                {
                    //sets the color of the shark
                    sharksMap[i].CenterColor = sharkColor;
                    sharksMap[i].OutsideColor = sharkColor;
                }
            }

            //moves the nest based on the offset and the worldx +y and keeps it on top
            nst.CenterX = nest.CenterX/ratio+offset+worldX;
            nst.CenterY = nest.CenterY/ratio+offset+worldY;
            nst.TopOfAutoDrawSet();

            //calculates the position of the mother on the minimap
            float motherX = mthrTrtl.CenterX/ratio+offset+worldX;
            float motherY = mthrTrtl.CenterY/ratio+offset+worldY;
            //syncs the mother turtle by changing it its center to match the mother turtle on the main screen
            mother.CenterX = motherX;
            mother.CenterY = motherY;
            //syncs a radar animation that matches the radar animation for the main turtle
            radar.Center = mother.Center;
            //this sets up the radar animation based the radarCount; resets when radarcount is less than 0
            if (radarCount > 12)
            {
                radar.Radius = mother.Radius * 1.2f;
            }
            else if (radarCount > 6)
            {
                radar.Radius = mother.Radius * 2f;
            }
            else if (radarCount > 0)
            {
                radar.Radius = mother.Radius * 3f;
            }
            else
            {
                radar.Radius = 0;
                radarCount = 19;
            }
            //makes sure the radar animation will always be visible in the mini map
            radar.TopOfAutoDrawSet();

            //makes sure the mother appears above the minimap
            mother.TopOfAutoDrawSet();

            //keeps the borders on top of the objects drawn on the minimap
            borderBottom.TopOfAutoDrawSet();
            borderTop.TopOfAutoDrawSet();
            borderRight.TopOfAutoDrawSet();
            borderLeft.TopOfAutoDrawSet();
            borderCTL.TopOfAutoDrawSet();
            borderCTR.TopOfAutoDrawSet();
            borderCBL.TopOfAutoDrawSet();
            borderCBR.TopOfAutoDrawSet();
        }

        //sets the explode flag and change flag
        public void explodeMap()
        {
            if (explode == true)
            {
                explode = false;
            }
            else
            {
                explode = true;
            }
            change = true;
        }

        //resets the minimap to match the new boards
        public void reset(XNACS1Circle[] islands, int islandNum, Fish[] fish, int fishNum, Powerup[] powerups, int powerupNum, Boat[] boats, int boatNum, int pirateNum, Shark[] sharks, int sharkNum)
        {
            // The hidden kinds are rebuilt shown in exploded mode and hidden otherwise.
            showAll = explode;
            //removes the previous fish and moves them off the screen
            for (int i = 0; i < fishNumber; i++)
            {
                fishForMap[i].RemoveFromAutoDrawSet();
                // Old shapes are moved off-screen and stopped, as well as removed from the draw
                // set. This keeps any lingering reference to them out of view.
                fishForMap[i].CenterX = -10;
                fishForMap[i].CenterY = -10;
                fishForMap[i].ShouldTravel = false;
            }
            //recreates the fish with the appropriate fish to match whats on the new map
            fishNumber = fishNum;
            // The array is resized to the new count. The old shapes are no longer referenced by
            // the map after this point.
            fishForMap = new XNACS1Rectangle[fishNumber];
            for (int i = 0; i < fishNumber; i++)
            {
                float cenX = fish[i].CenterX / ratio + offset;
                float cenY = fish[i].CenterY / ratio + offset;
                float width = fish[i].Width / ratio;
                float height = fish[i].Height / ratio;
                string type = fish[i].type;
                float rot = fish[i].RotateAngle;
                fishForMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                fishForMap[i].RotateAngle = rot;
                if (type == "regular")
                {
                    //if show all false then hide the blue fish
                    if (showAll == false)
                    {
                        fishForMap[i].RemoveFromAutoDrawSet();
                    }
                    //else show the blue fish
                    else
                    {
                        fishForMap[i].CenterColor = blueFish;
                        fishForMap[i].OutsideColor = blueFish;
                    }
                }
                else if (type == "gold")
                {
                    fishForMap[i].CenterColor = goldFish;
                    fishForMap[i].OutsideColor = goldFish;
                }
            }

            //removes the islands from the previous map and moves it off of the screen
            for (int i = 0; i < islandNumber; i++)
            {
                islandForMap[i].RemoveFromAutoDrawSet();
                islandForMap[i].CenterX = -10;
                islandForMap[i].CenterY = -10;
            }
            //recreates the islands with the approproate islands to match to the new map
            islandNumber = islandNum;
            islandForMap = new XNACS1Circle[islandNumber];
            for (int i = 0; i < islandNumber; i++)
            {
                float cenX = islands[i].CenterX / ratio + offset;
                float cenY = islands[i].CenterY / ratio + offset;
                float rad = islands[i].Radius / ratio;
                islandForMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                islandForMap[i].CenterColor = islandColor;
                islandForMap[i].OutsideColor = islandColor;
                islandForMap[i].TopOfAutoDrawSet();
                if (islandForMap[i].RightOf(this) || islandForMap[i].LeftOf(this) || islandForMap[i].Above(this) || islandForMap[i].Below(this))
                {
                    islandForMap[i].RemoveFromAutoDrawSet();
                }
            }

            //removes the powerups from the previous map and moves it off of the screen
            for (int i = 0; i < powerNumber; i++)
            {
                powerupsMap[i].RemoveFromAutoDrawSet();
                powerupsMap[i].CenterX = -10;
                powerupsMap[i].CenterY = -10;
            }
            //recreates the powerups with the approproate powerups to match to the new map
            powerNumber = powerupNum;
            powerupsMap = new XNACS1Circle[powerNumber];
            for (int i = 0; i < powerNumber; i++)
            {
                float cenX = powerups[i].CenterX / ratio + offset;
                float cenY = powerups[i].CenterY / ratio + offset;
                float rad = powerups[i].Radius / ratio;
                powerupsMap[i] = new XNACS1Circle(new Vector2(cenX, cenY), rad);
                powerupsMap[i].CenterColor = powerupColor;
                powerupsMap[i].OutsideColor = powerupColor;
                powerupsMap[i].TopOfAutoDrawSet();
                if (showAll == false)
                {
                    powerupsMap[i].RemoveFromAutoDrawSet();
                }
            }

            //removes the boats from the previous map and moves it off of the screen
            for (int i = 0; i < boatNumber; i++)
            {
                boatsMap[i].RemoveFromAutoDrawSet();
                boatsMap[i].CenterX = -10;
                boatsMap[i].CenterY = -10;
                boatsMap[i].ShouldTravel = false;
            }
            //recreates the boats with the approproate boats to match to the new map and seaparates the map by types (boat and pirate)
            boatNumber = boatNum + pirateNum;
            boatsMap = new XNACS1Rectangle[boatNumber];
            for (int i = 0; i < boatNumber; i++)
            {
                float cenX = boats[i].CenterX / ratio + offset;
                float cenY = boats[i].CenterY / ratio + offset;
                float width = boats[i].Width / ratio;
                float height = boats[i].Height / ratio;
                string type = boats[i].type;
                float rot = boats[i].RotateAngle;
                boatsMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                boatsMap[i].RotateAngle = rot;
                if (showAll == false)
                {
                    boatsMap[i].RemoveFromAutoDrawSet();
                }
                if (type == "boat")
                {
                    boatsMap[i].CenterColor = boatColor;
                    boatsMap[i].OutsideColor = boatColor;
                }
                else if (type == "pirate")
                {
                    boatsMap[i].CenterColor = pirateColor;
                    boatsMap[i].OutsideColor = pirateColor;
                }
            }

            //removes the sharks from the previous map and moves it off of the screen
            for (int i = 0; i < sharkNumber; i++)
            {
                sharksMap[i].RemoveFromAutoDrawSet();
                sharksMap[i].CenterX = -10;
                sharksMap[i].CenterY = -10;
                sharksMap[i].ShouldTravel = false;
            }
            //recreates the sharks with the approproate sharks to match to the new map and only colors the objects with the type "shark"
            sharkNumber = sharkNum;
            sharksMap = new XNACS1Rectangle[sharkNumber];
            for (int i = 0; i < sharkNumber; i++)
            {
                float cenX = sharks[i].CenterX / ratio + offset;
                float cenY = sharks[i].CenterY / ratio + offset;
                float width = sharks[i].Width / ratio;
                float height = sharks[i].Height / ratio;
                string type = sharks[i].type;
                float rot = sharks[i].RotateAngle;
                sharksMap[i] = new XNACS1Rectangle(new Vector2(cenX, cenY), width, height);
                sharksMap[i].RotateAngle = rot;
                if (showAll == false)
                {
                    sharksMap[i].RemoveFromAutoDrawSet();
                }
                if (type == "shark")
                {
                    sharksMap[i].CenterColor = sharkColor;
                    sharksMap[i].OutsideColor = sharkColor;
                }
            }
        }
    }
}
