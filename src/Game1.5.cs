/*
 * Runs one frame of enemy fish, message, after-effect and pickup behaviour, draws centred menu
 * text, resets the level lists, and starts saving or loading through a storage device selector.
 * Each update method walks a live list, puts finished items on a matching delete list, and removes
 * them only after the loop, because a List<T> throws if it is changed during foreach. All of them
 * read and write the shared player, saveData, randomizer and screen size fields. Saving finishes
 * in the SaveToDevice callback, which ends by switching GameState back to "Gameplay" and
 * rebuilding the level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
namespace NaturalSelection
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Update EnemyFish
        /// <summary>
        /// Moves every enemy fish one step per call. The steps run in a fixed order: clamp position
        /// and speed, shrink eaten fish, flee or attack the player, push apart from close
        /// neighbours, steer toward targetLocation, move by speed, then animate. The speed clamps
        /// run before the AI sets speeds, so a speed set later in the same frame, such as a charge
        /// at 2 * maxSpeed, moves the fish at full value before the next frame's clamp cuts it
        /// back.
        /// </summary>
        public void updateFish()
        {
            foreach (EnemyFish thisEnemyFish in myEnemyFishList)
            {
                // Only Y is held to the range 0 to screenHeight. X is left free so fish can swim
                // off either side and be deleted further down.
                if (thisEnemyFish.position.Y < 0) //top bounds
                {
                    thisEnemyFish.position.Y = 0;
                }
                if (thisEnemyFish.position.Y > screenHeight) //bottom bounds
                {
                    thisEnemyFish.position.Y = screenHeight;
                }
                // Each axis of speed is clamped on its own to the range -maxSpeed to maxSpeed. For
                // example, with maxSpeed 3, a speed.X of 4.2 becomes 3 and -5 becomes -3.
                if (thisEnemyFish.speed.X > thisEnemyFish.maxSpeed) //speed x right
                {
                    thisEnemyFish.speed.X = thisEnemyFish.maxSpeed;
                }
                if (thisEnemyFish.speed.X < -thisEnemyFish.maxSpeed) //speed x left
                {
                    thisEnemyFish.speed.X = -thisEnemyFish.maxSpeed;
                }
                if (thisEnemyFish.speed.Y > thisEnemyFish.maxSpeed) //speed y down
                {
                    thisEnemyFish.speed.Y = thisEnemyFish.maxSpeed;
                }
                if (thisEnemyFish.speed.Y < -thisEnemyFish.maxSpeed) //speed y up
                {
                    thisEnemyFish.speed.Y = -thisEnemyFish.maxSpeed;
                }
                // An eaten fish loses .008 scale per frame and is deleted once it reaches .1. A
                // fish eaten at scale .5 therefore lasts (.5 - .1) / .008 = 50 frames.
                if (thisEnemyFish.isEaten == true) //delete an eaten fish
                {
                    thisEnemyFish.scale -= .008f;
                    // The eaten fish is pulled 5 units per axis per frame toward a point 150 *
                    // player.scale in front of the player: to the right for direction 1 and to the
                    // left for direction 2. With player.scale .4 that point is 60 units away.
                    // Within 5 units of that point the fish steps past it and back.
                    if (player.direction == 1)
                    {
                        if (player.position.X + (player.scale * 150) > thisEnemyFish.position.X) //  <- target ->
                        {
                            thisEnemyFish.position.X += 5;
                        }
                        if (player.position.X + (player.scale * 150) < thisEnemyFish.position.X)  //  <- target ->
                        {
                            thisEnemyFish.position.X -= 5;
                        }
                        if (player.position.Y > thisEnemyFish.position.Y) //target below
                        {
                            thisEnemyFish.position.Y += 5;
                        }
                        if (player.position.Y < thisEnemyFish.position.Y) //target above
                        {
                            thisEnemyFish.position.Y -= 5;
                        }
                    }
                    if (player.direction == 2)
                    {
                        if (player.position.X - (player.scale * 150) > thisEnemyFish.position.X) //  <- target ->
                        {
                            thisEnemyFish.position.X += 5;
                        }
                        if (player.position.X - (player.scale * 150) < thisEnemyFish.position.X)  //  <- target ->
                        {
                            thisEnemyFish.position.X -= 5;
                        }
                        if (player.position.Y > thisEnemyFish.position.Y) //target below
                        {
                            thisEnemyFish.position.Y += 5;
                        }
                        if (player.position.Y < thisEnemyFish.position.Y) //target above
                        {
                            thisEnemyFish.position.Y -= 5;
                        }
                    }
                    // A fish can reach this delete list twice in one frame, here and at the
                    // screen-edge checks. The second Remove then finds nothing.
                    if (thisEnemyFish.scale <= .1f)
                    {
                        myEnemyFishDeleteList.Add(thisEnemyFish);
                    }
                }
                #region Lock targeting AI to player
                // reactTimer counts frames in which a living player is within 300 units and the
                // fish's scale is below player.scale - edibleSizeDifference. Nothing here lowers
                // the count when the fish moves away. It is only reset at the 400-unit check
                // below.
                if (player.isAlive == true)
                {
                    if (Vector2.Distance(thisEnemyFish.position, player.position) < 300)
                    {
                        if (thisEnemyFish.scale < player.scale - player.edibleSizeDifference)
                        {
                            thisEnemyFish.reactTimer++;
                        }
                    }
                }
                // Once reactTimer passes reactThreshold, the fish flees. The target and speed are
                // set again each frame, so the target X is re-rolled every frame. The lock starts
                // under 300 units and only breaks past 400, so between the two distances the fish
                // keeps fleeing.
                if (thisEnemyFish.reactTimer > thisEnemyFish.reactThreshold) //lock on to player
                {
                    if (Vector2.Distance(thisEnemyFish.position, player.position) > 400) //break lock if distance is too far
                    {
                        thisEnemyFish.reactTimer = 0;
                        thisEnemyFish.AI = 0;
                    }
                    // Runs only for a fish in direction 2 with the player at a smaller X. A fish
                    // in turning state 3 or 4 gets no flee target here.
                    if (player.position.X < thisEnemyFish.position.X && thisEnemyFish.direction == 2) //player to the left
                    {
                        thisEnemyFish.AI = 1;
                        if (thisEnemyFish.direction == 1)
                        {
                            thisEnemyFish.direction = 4;
                            thisEnemyFish.frame = 1;
                        }
                        // Next(100, 400) returns 100 to 399, so the target lies that far to the
                        // right, away from the player, at mid-screen height. For example, fish X
                        // 500 and a roll of 250 give (750, screenHeight / 2).
                        thisEnemyFish.targetLocation = new Vector2(thisEnemyFish.position.X + randomizer.Next(100, 400), screenHeight / 2);
                        thisEnemyFish.speed.X = thisEnemyFish.maxSpeed;
                    }
                    if (player.position.X > thisEnemyFish.position.X && thisEnemyFish.direction == 1) //player to the right
                    {
                        thisEnemyFish.AI = 1;
                        if (thisEnemyFish.direction == 2)
                        {
                            thisEnemyFish.direction = 3;
                            thisEnemyFish.frame = 1;
                        }
                        // Adding a value from Next(-400, -100) puts this target 101 to 400 units
                        // to the left of the fish, away from the player.
                        thisEnemyFish.targetLocation = new Vector2(thisEnemyFish.position.X + randomizer.Next(-400, -100), screenHeight / 2);
                        thisEnemyFish.speed.X = -thisEnemyFish.maxSpeed;
                    }
                }
                #endregion
                else //you're allowed to attack
                {
                    // This branch runs whenever the flee lock is not active. The fish attacks when
                    // it is larger than the player by more than edibleSizeDifference. For example,
                    // player .3, difference .1 and fish .45 gives .35 > .3, so the fish attacks.
                    if (thisEnemyFish.scale - player.edibleSizeDifference > player.scale && player.isAlive == true)
                    {
                        // Each strike cycle has two phases. First the fish charges the player at
                        // twice maxSpeed for about strikeThreshold + 1 frames. Then hasStriked is
                        // set, the count restarts, and the cooldown phase below runs from the same
                        // frame on.
                        if (thisEnemyFish.hasStriked == false)
                        {
                            thisEnemyFish.strikeTimer++;
                            if (thisEnemyFish.strikeTimer > thisEnemyFish.strikeThreshold)
                            {
                                thisEnemyFish.hasStriked = true;
                                thisEnemyFish.strikeTimer = 0;
                            }
                            // The "- 0" and "+ 0" do not change the comparisons. When the player's
                            // X equals the fish's X, neither branch runs and speed.X keeps its
                            // last value.
                            if (player.position.X - 0 < thisEnemyFish.position.X)
                            {
                                thisEnemyFish.AI = 1;
                                if (thisEnemyFish.direction == 1)
                                {
                                    thisEnemyFish.direction = 3;
                                    thisEnemyFish.frame = 1;
                                }
                                thisEnemyFish.targetLocation = player.position;
                                // This doubled speed is applied by the position update later in
                                // this frame. The clamp at the top of the next frame cuts it back
                                // to maxSpeed, and this line then doubles it again for as long as
                                // the charge lasts.
                                thisEnemyFish.speed.X = -thisEnemyFish.maxSpeed * 2;
                            }
                            if (player.position.X + 0 > thisEnemyFish.position.X)
                            {
                                thisEnemyFish.AI = 1;
                                if (thisEnemyFish.direction == 2)
                                {
                                    thisEnemyFish.direction = 4;
                                    thisEnemyFish.frame = 1;
                                }
                                thisEnemyFish.targetLocation = player.position;
                                thisEnemyFish.speed.X = thisEnemyFish.maxSpeed * 2;
                            }
                        }
                        // During cooldown the fish only follows the player, at normal maxSpeed,
                        // when it is within 100 units. The cooldown uses a fixed limit of 500
                        // frames, not strikeThreshold. After that hasStriked is cleared and a new
                        // charge starts.
                        if (thisEnemyFish.hasStriked == true)
                        {
                            thisEnemyFish.strikeTimer++;
                            if (thisEnemyFish.strikeTimer > 500)
                            {
                                thisEnemyFish.strikeTimer = 0;
                                thisEnemyFish.hasStriked = false;
                            }
                            if (Vector2.Distance(thisEnemyFish.position, player.position) < 100)
                            {
                                if (player.position.X < thisEnemyFish.position.X)
                                {
                                    thisEnemyFish.AI = 1;
                                    if (thisEnemyFish.direction == 1)
                                    {
                                        thisEnemyFish.direction = 3;
                                        thisEnemyFish.frame = 1;
                                    }
                                    thisEnemyFish.targetLocation = player.position;
                                    thisEnemyFish.speed.X = -thisEnemyFish.maxSpeed;
                                }
                                if (player.position.X > thisEnemyFish.position.X)
                                {
                                    thisEnemyFish.AI = 1;
                                    if (thisEnemyFish.direction == 2)
                                    {
                                        thisEnemyFish.direction = 4;
                                        thisEnemyFish.frame = 1;
                                    }
                                    thisEnemyFish.targetLocation = player.position;
                                    thisEnemyFish.speed.X = thisEnemyFish.maxSpeed;
                                }
                            }
                        }
                    }
                    else //can't attack, continue at speed
                    {
                        // When the fish neither flees nor attacks, its speed.X is lowered by one
                        // acceleration step while it is above a quarter of maxSpeed in its facing
                        // direction. With maxSpeed 4 that limit is 1, or -1 for direction 2.
                        if (thisEnemyFish.direction == 1 && thisEnemyFish.speed.X > thisEnemyFish.maxSpeed/4)
                        {
                            thisEnemyFish.speed.X -= thisEnemyFish.acceleration;
                        }
                        if (thisEnemyFish.direction == 2 && thisEnemyFish.speed.X < -thisEnemyFish.maxSpeed/4)
                        {
                            thisEnemyFish.speed.X += thisEnemyFish.acceleration;
                        }
                    }
                }
                // Checks every ordered pair of fish, so the work grows with the square of the fish
                // count. Fish are told apart by serial, not by reference, so two fish with the
                // same serial never push each other.
                foreach (EnemyFish thisOtherEnemyFish in myEnemyFishList) //collision detection with each enemy
                {
                    if (thisEnemyFish.serial != thisOtherEnemyFish.serial)
                    {
                        if (Vector2.Distance(thisEnemyFish.position, thisOtherEnemyFish.position) < 50)
                        {
                            thisEnemyFish.speed.Y -= .05f;
                            thisOtherEnemyFish.speed.Y += .05f;
                        }
                    }
                }
                // Next(1, 500) returns 1 to 499, so about one frame in 499 picks a new wander
                // target. Its X is from -2000 to 1999 and its Y from 0 to screenHeight - 1. This
                // roll also runs while the fish is fleeing or attacking.
                if (randomizer.Next(1, 500) == 10) //change idle destination
                {
                    thisEnemyFish.AI = 1;
                    thisEnemyFish.targetLocation.X = randomizer.Next(-2000, 2000);
                    thisEnemyFish.targetLocation.Y = randomizer.Next(0, screenHeight);
                    
                }
                // Steering only runs while AI is 1. Within 30 units of the target, each speed axis
                // is nudged one acceleration step toward .1 and AI is set back to 0. This ends
                // steering until a flee, attack or wander roll sets AI to 1 again.
                if (thisEnemyFish.AI == 1) //is moving toward target
                {
                    if (Vector2.Distance(thisEnemyFish.position, thisEnemyFish.targetLocation) < 30) //it's arrived in target area
                    {
                        if (thisEnemyFish.speed.X > .1f) //slow down
                        {
                            thisEnemyFish.speed.X -= thisEnemyFish.acceleration;
                        }
                        if (thisEnemyFish.speed.X < .1f) //go the correct speed
                        {
                            thisEnemyFish.speed.X += thisEnemyFish.acceleration;
                        }
                        if (thisEnemyFish.speed.Y > .1f) //slow down
                        {
                            thisEnemyFish.speed.Y -= thisEnemyFish.acceleration;
                        }
                        if (thisEnemyFish.speed.Y < .1f) //go the correct speed
                        {
                            thisEnemyFish.speed.Y += thisEnemyFish.acceleration;
                        }
                        thisEnemyFish.AI = 0;
                    }
                    // A target on the other side starts a turn: direction 2 becomes 4, and
                    // direction 1 becomes 3 below. Speed then gains one acceleration step per
                    // frame toward maxSpeed in the target's direction.
                    if (thisEnemyFish.position.X < thisEnemyFish.targetLocation.X) //is to the left of target
                    {
                        if (thisEnemyFish.direction == 2)
                        {
                            thisEnemyFish.direction = 4;
                            thisEnemyFish.frame = 1;
                        }
                        if (thisEnemyFish.speed.X < thisEnemyFish.maxSpeed) //go the correct speed D:
                        {
                            thisEnemyFish.speed.X += thisEnemyFish.acceleration;
                        }
                    }
                    if (thisEnemyFish.position.X > thisEnemyFish.targetLocation.X) //is to the right of target
                    {
                        if (thisEnemyFish.direction == 1)
                        {
                            thisEnemyFish.direction = 3;
                            thisEnemyFish.frame = 1;
                        }
                        if (thisEnemyFish.speed.X > -thisEnemyFish.maxSpeed) //go the correct speed D:
                        {
                            thisEnemyFish.speed.X -= thisEnemyFish.acceleration;
                        }
                    }
                    if (thisEnemyFish.position.Y < thisEnemyFish.targetLocation.Y) //is above target
                    {
                        if (thisEnemyFish.speed.Y < thisEnemyFish.maxSpeed)
                        {
                            thisEnemyFish.speed.Y += thisEnemyFish.acceleration;
                        }
                    }
                    if (thisEnemyFish.position.Y > thisEnemyFish.targetLocation.Y) //is below target
                    {
                        if (thisEnemyFish.speed.Y > -thisEnemyFish.maxSpeed) //go the correct speed D:
                        {
                            thisEnemyFish.speed.Y -= thisEnemyFish.acceleration;
                        }
                    }
                }
                // Speed is measured in units per frame. It is added here, after all the AI changes
                // for this frame.
                thisEnemyFish.position += thisEnemyFish.speed;
                // Facing states 1 and 2 speed up toward maxSpeed in their own direction on every
                // frame, whatever AI does. They are deleted past X 2700 or below X -1300. Fish in
                // turning states 3 and 4 skip both blocks, so they are never deleted at the edges
                // while turning.
                if (thisEnemyFish.direction == 1)
                {
                    if (thisEnemyFish.speed.X < thisEnemyFish.maxSpeed) //gradual acceleration
                    {
                        thisEnemyFish.speed.X += thisEnemyFish.acceleration;
                    }
                    if (thisEnemyFish.position.X > 2700) myEnemyFishDeleteList.Add(thisEnemyFish); //delete that
                }
                if (thisEnemyFish.direction == 2)
                {
                    if (thisEnemyFish.speed.X > -thisEnemyFish.maxSpeed) //gradual acceleration
                    {
                        thisEnemyFish.speed.X -= thisEnemyFish.acceleration;
                    }
                    if (thisEnemyFish.position.X < -1300) myEnemyFishDeleteList.Add(thisEnemyFish); //delete that
                }
                // The swim animation steps one frame per update and wraps from 29 back to 1.
                if (thisEnemyFish.direction == 1 || thisEnemyFish.direction == 2) //facing idle
                {
                    thisEnemyFish.frame++;
                    if (thisEnemyFish.frame > 29) thisEnemyFish.frame = 1;
                }
                // The turn animation steps one frame each time frameTimer passes frameThreshold.
                // After frame 9 the fish takes its new facing: 3 becomes 2, and 4 becomes 1 below.
                // With frameThreshold 2, the frame steps every 3 updates, so going from frame 1 to
                // 10 takes 27 updates.
                if (thisEnemyFish.direction == 3) //turning to face left
                {
                    thisEnemyFish.frameTimer++;
                    if (thisEnemyFish.frameTimer > thisEnemyFish.frameThreshold)
                    {
                        thisEnemyFish.frameTimer = 0;
                        thisEnemyFish.frame++;
                    }
                    if (thisEnemyFish.frame > 9)
                    {
                        thisEnemyFish.frame = 1;
                        thisEnemyFish.direction = 2;
                    }
                }
                if (thisEnemyFish.direction == 4) //turning to face right
                {
                    thisEnemyFish.frameTimer++;
                    if (thisEnemyFish.frameTimer > thisEnemyFish.frameThreshold)
                    {
                        thisEnemyFish.frameTimer = 0;
                        thisEnemyFish.frame++;
                    }
                    if (thisEnemyFish.frame > 9)
                    {
                        thisEnemyFish.frame = 1;
                        thisEnemyFish.direction = 1;
                    }
                }
            }
            // Removal is deferred to this point because the loops above are still enumerating
            // myEnemyFishList.
            foreach (EnemyFish thisEnemyFish in myEnemyFishDeleteList)
            {
                myEnemyFishList.Remove(thisEnemyFish);
            }
            myEnemyFishDeleteList.Clear();
        }
        #endregion
        #region Utility methods
        /// <summary>
        /// The horizontal centre and the default row come from the ScreenWidth and ScreenHeight
        /// arguments. The custom-height row, the button rows, horizontalPosJ and the icon scale use
        /// the class's screenWidth and screenHeight fields. Each text is drawn twice: a black copy
        /// offset by 3 pixels first, then the coloured text on top, which gives a drop shadow.
        /// </summary>
        public void drawCentered(string text, int ScreenWidth,
            int ScreenHeight, float customHeight, int button, Color drawColor, SpriteFont spriteFont, SpriteBatch spriteBatch)
        {
            Vector2 StringSize = spriteFont.MeasureString(text);
            // For example, a width of 1280 and text 300 wide give 640 - 150 = 490.
            int horizontalPos = (ScreenWidth / 2) - (int)StringSize.X / 2;
            // This anchor is fixed near the left side: half the text width plus 200. Text 300 wide
            // gives 350.
            int horizontalPosAB = (int)StringSize.X / 2 + 100 + 100;
            // This anchor is measured from the right edge. With screenWidth 1280 and text 300 wide
            // it is 1280 - 150 - 340 = 790.
            int horizontalPosJ = screenWidth - (int)StringSize.X / 2 - 350 + 10;

            int verticalPos = (int)(ScreenHeight * .7f);
            // Only widths of 1280 and 1920 get an icon scale. Any other width leaves scale at 0,
            // so the button icons are drawn at zero size.
            float scale = 0;
            if (screenWidth == 1280)
                scale = .5f;
            if (screenWidth == 1920)
                scale = .6f;
            // The four if blocks are separate, so a non-zero customHeight combined with button 1
            // or 2 draws the text on both rows. customHeight is a fraction of screenHeight. For
            // example, .3 at a height of 720 puts the text at y 216.
            if (button == 0 && customHeight == 0)
            {
                spriteBatch.DrawString(spriteFont, text, new Vector2(horizontalPos + 3, verticalPos + 3), Color.Black);
                spriteBatch.DrawString(spriteFont, text,
                    new Vector2(horizontalPos, verticalPos), drawColor);
            }
            if (customHeight != 0)
            {
                spriteBatch.DrawString(spriteFont, text, new Vector2(horizontalPos + 3, screenHeight * customHeight + 2), Color.Black);
                spriteBatch.DrawString(spriteFont, text,
                    new Vector2(horizontalPos, screenHeight * customHeight), drawColor);
            }
            if (button == 1)
            {
                // The icon's origin (30, 30) is its centre for scaling. The icon sits 20 units
                // left of and 15 units below the anchor, and the text starts 25 units to the right
                // of the anchor.
                spriteBatch.Draw(TEXbuttonA, new Vector2(horizontalPosJ -20, (screenHeight * .75f) + 15), null, Color.White,
                    0, new Vector2(30, 30), scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(spriteFont, text, new Vector2(horizontalPosJ + 25 + 3, screenHeight * .75f + 3), Color.Black);
                spriteBatch.DrawString(spriteFont, text,
                    new Vector2(horizontalPosJ + 25, screenHeight * .75f), drawColor);
            }
            if (button == 2)
            {
                spriteBatch.Draw(TEXbuttonB, new Vector2(horizontalPosAB - 20, (screenHeight * .75f) + 15), null, Color.White,
                    0, new Vector2(30, 30), scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(spriteFont, text, new Vector2(horizontalPosAB + 25 + 3, screenHeight * .75f + 3), Color.Black);
                spriteBatch.DrawString(spriteFont, text,
                    new Vector2(horizontalPosAB + 25, screenHeight * .75f), drawColor);

            }
        }
        /// <summary>
        /// The three menu colours are changed in place on player. With alpha 0 they draw fully
        /// transparent until other code raises A again.
        /// </summary>
        public void nextMenu()
        {
            player.menuColor.A = 0;
            player.menuHeaderColor.A = 0;
            player.menuSelectColor.A = 0;
        }
        /// <summary>
        /// Empties both the live list and the delete list for messages, blood, bubbles, enemy fish,
        /// ripples and sharks, plus the emitter and plant lists. Pickups and after-effects are not
        /// cleared here, so they carry over.
        /// </summary>
        public void clearLists()
        {
            player.winCondition = 0;
            player.progress = 0;
            myMessageDeleteList.Clear();
            myMessageList.Clear();
            myBloodDeleteList.Clear();
            myBloodList.Clear();
            myBubbleDeleteList.Clear();
            myBubbleEmitterList.Clear();
            myBubbleList.Clear();
            myEnemyFishDeleteList.Clear();
            myEnemyFishList.Clear();
            myPlantList.Clear();
            myRippleDeleteList.Clear();
            myRippleList.Clear();
            mySharkDeleteList.Clear();
            mySharkList.Clear();
        }
        #endregion
        #region Messages
        /// <summary>
        /// The new Message is also left in the shared message field. Types 6 to 13 ignore the
        /// position argument: 6 to 11 use the player's position and 12 to 13 use the screen centre.
        /// Any other type, such as 1, gets only its position and type, and every other field keeps
        /// the value Message gives it.
        /// </summary>
        public void createMessage(int type, Vector2 position)
        {
            message = new Message();
            message.position = position;
            message.type = type;
            if (type == 3 || type == 4 || type == 5)
            {
                message.scale = 1;
                message.rotation = 0;
                message.color = Color.White;
            }
            if (type == 6)
            {
                message.position = player.position;
                message.scale = .2f;
                message.rotation = 0;
                message.color = Color.Red;
            }
            if (type == 7 || type == 8 || type == 9 || type == 10 || type == 11)
            {
                message.scale = .7f;
                message.position = player.position;
                message.rotation = 0;
                message.color = Color.White;
                message.speed = 2;
            }
            if (type == 12 || type == 13)
            {
                message.position = new Vector2(screenWidth / 2, screenHeight / 2);
                message.scale = .4f;
                message.rotation = 0;
                message.color = Color.White;
            }
            myMessageList.Add(message);
        }
        public void updateMessages()
        {
            foreach (Message thisMessage in myMessageList)
            {
                // Types 3 to 5 wobble with a new random rotation from -0.10 to 0.09 each frame.
                // They are removed once their timer passes 100.
                if (thisMessage.type == 3 || thisMessage.type == 4 || thisMessage.type == 5)
                {
                    if (thisMessage.timer > 100) myMessageDeleteList.Add(thisMessage);
                    thisMessage.rotation = randomizer.Next(-10, 10) / 100f;
                }
                // Alpha is a byte that starts at 255 for red and for white. Falling by 2 each
                // frame, it runs 255, 253 and so on down to 1 after 127 frames. The check at 2 or
                // below removes the message before the byte can wrap around.
                if (thisMessage.type == 6)
                {
                    thisMessage.scale += .01f;
                    thisMessage.color.A -= 2;
                    if (thisMessage.color.A <= 2) myMessageDeleteList.Add(thisMessage);
                }
                // Types 7 to 11 rise faster each frame, starting at 2 units and gaining .002 per
                // frame. They fade 1 alpha step per frame and are removed at alpha 0 after 255
                // frames, or earlier once they pass Y -100.
                if (thisMessage.type == 7 || thisMessage.type == 8 || thisMessage.type == 9 || thisMessage.type == 10 || thisMessage.type == 11)
                {
                    thisMessage.color.A -= 1;
                    thisMessage.position.Y -= thisMessage.speed;
                    thisMessage.speed += .002f;
                    if (thisMessage.position.Y < -100)
                    {
                        myMessageDeleteList.Add(thisMessage);
                    }
                    if (thisMessage.color.A < 1)
                    {
                        myMessageDeleteList.Add(thisMessage);
                    }
                }
                if (thisMessage.type == 12 || thisMessage.type == 13)
                {
                    thisMessage.scale += .01f;
                    thisMessage.color.A -= 2;
                    // Both types fade like type 6, over 127 frames. Type 12 then exits the game.
                    if (thisMessage.color.A <= 2)
                    {
                        myMessageDeleteList.Add(thisMessage);
                        if (thisMessage.type == 12)
                        {
                            this.Exit();
                        }
                    }
                }
                // Every type is also removed once its timer reaches its threshold, whichever limit
                // comes first.
                thisMessage.timer++;
                if (thisMessage.timer >= thisMessage.threshold)
                {
                    myMessageDeleteList.Add(thisMessage);
                }
            }
            foreach (Message thisMessage in myMessageDeleteList)
            {
                myMessageList.Remove(thisMessage);
            }
            myMessageDeleteList.Clear();
        }
        #endregion
        #region AfterEffects
        public void updateAfterEffect()
        {
            foreach (AfterEffect thisAfterEffect in myAfterEffectList)
            {
                // After-effects start at alpha 60 when made by pickups. Falling by 3 per frame,
                // they reach 3 after 19 frames and are removed then.
                thisAfterEffect.color.A -= 3;
                if (thisAfterEffect.color.A <= 3) myAfterEffectDeleteList.Add(thisAfterEffect);
            }
            foreach (AfterEffect thisAfterEffect in myAfterEffectDeleteList)
            {
                myAfterEffectList.Remove(thisAfterEffect);
            }
            myAfterEffectDeleteList.Clear();
        }
        #endregion
        #region Pickups
        public void createPickup(int spawnChance)
        {
            // Next(1, spawnChance) returns 1 to spawnChance - 1, so a pickup spawns with a chance
            // of 1 in spawnChance - 1. For example, 300 gives 1 in 299. A spawnChance of 2 or less
            // always rolls 1 and never spawns, and a value below 1 makes Next throw.
            int whatValue = randomizer.Next(1, spawnChance);
            if (whatValue == 2)
            {
                pickup = new Pickup();
                pickup.position.X = randomizer.Next(-1000, 1000);
                // Pickups start 50 units below the bottom edge and rise from there.
                pickup.position.Y = screenHeight + 50;
                // Next(1, 4) gives type 1 to 3. In the "Normal" game type the type is re-rolled
                // from 1 to 2, so type 3 only appears in other game types.
                pickup.type = randomizer.Next(1, 4);
                if (player.GameType == "Normal")
                    pickup.type = randomizer.Next(1, 3);
                pickup.depth = randomizer.Next(0, 1000)/1000f;
                myPickupList.Add(pickup);
            }

        }
        public void updatePickups()
        {
            // Ends the speed boost that pickup type 1 gives. Once maxSpeedTimer passes
            // maxSpeedThreshold, maxSpeed drops back to 5.
            if (player.maxSpeed > 5)
            {
                player.maxSpeedTimer++;
                if (player.maxSpeedTimer > player.maxSpeedThreshold)
                {
                    player.maxSpeed = 5;
                }
            }
            foreach (Pickup thisPickup in myPickupList)
            {
                // Pickups move up the screen, starting at their own speed and gaining .01 per
                // frame.
                thisPickup.position.Y -= thisPickup.speed;
                thisPickup.speed += .01f;

                thisPickup.afterEffectTimer++;
                // Every afterEffectThreshold + 1 frames, a copy of the pickup is left behind at
                // alpha 60, with depth just below the pickup's. These copies are faded by
                // updateAfterEffect.
                if (thisPickup.afterEffectTimer > thisPickup.afterEffectThreshold)
                {
                    thisPickup.afterEffectTimer = 0;

                    afterEffect = new AfterEffect();
                    afterEffect.position = thisPickup.position;
                    afterEffect.type = thisPickup.type;
                    afterEffect.scale = thisPickup.scale;
                    afterEffect.origin = thisPickup.origin;
                    afterEffect.color = new Color(255, 255, 255, 60);
                    afterEffect.depth = thisPickup.depth - .00001f;
                    myAfterEffectList.Add(afterEffect);

                }
                if (thisPickup.position.Y < -100)
                {
                    myPickupDeleteList.Add(thisPickup);
                }
                // The player collects a pickup within 25 units. Type 2 adds a life to saveData,
                // type 1 sets maxSpeed to 10 and restarts the boost timer, and type 3 moves 10
                // seconds between the two timers.
                if (Vector2.Distance(thisPickup.position, player.position) < 25)
                {
                    FXpowerUp.Play();
                    if (thisPickup.type == 2) saveData.lives += 1;
                    if (thisPickup.type == 1)
                    {
                        player.maxSpeed = 10;
                        player.maxSpeedTimer = 0;
                    }
                    if (thisPickup.type == 3)
                    {
                        player.timerSurvivalSeconds-=10;
                        player.timerNormalSeconds += 10;
                    }
                   
                    myPickupDeleteList.Add(thisPickup);
                }
            }
            foreach (Pickup thisPickup in myPickupDeleteList)
            {
                myPickupList.Remove(thisPickup);
            }
            myPickupDeleteList.Clear();
        }
        #endregion
        #region Save and load mechanisms
        private void InitiateSave()
        {
            // Nothing starts while the Guide is showing. SaveToDevice runs later, as the callback
            // of the selector.
            if (!Guide.IsVisible)
            {
                try
                {
                    player.savingGame = true;
                    device = null;
                    StorageDevice.BeginShowSelector(SaveToDevice, null);
                }
                catch { }
            }
        }

        private void SaveToDevice(IAsyncResult result)
        {
            // If the player cancels the selector, device is null, no file is written, and only
            // savingGame is cleared at the end.
            device = StorageDevice.EndShowSelector(result);

            if (device != null)
            {
                try
                {
                    // The container is opened by blocking on its wait handle, so this callback
                    // thread waits until the container is ready.
                    IAsyncResult containerResult = device.BeginOpenContainer(containerName, null, null);
                    containerResult.AsyncWaitHandle.WaitOne();
                    StorageContainer container = device.EndOpenContainer(containerResult);

                    // Any existing save is deleted first, so CreateFile always writes a new file
                    // holding only the serialized saveData.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    Stream stream = container.CreateFile(filename);

                    XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
                    serializer.Serialize(stream, saveData);

                    stream.Close();

                    container.Dispose();

                    containerResult.AsyncWaitHandle.Close();

                    // Whether the write succeeds or throws, the same new round starts: 240 seconds
                    // on the clock, lists cleared, and plants respawned. A failed write is also told
                    // to the player in a message box.
                    player.timerNormalSeconds = 240;
                    player.timerNormalSplits = 0;
                    player.savingGame = false;
                    player.GameState = "Gameplay";
                    clearLists();
                    createMessage(1, new Vector2(0, 0));
                    createPlants(1000);
                }
                catch
                {
                    player.timerNormalSeconds = 240;
                    player.timerNormalSplits = 0;
                    player.savingGame = false;
                    player.GameState = "Gameplay";
                    clearLists();
                    createMessage(1, new Vector2(0, 0));
                    createPlants(1000);

                    if (!Guide.IsVisible)
                    {
                        List<string> buttons = new List<string>();
                        buttons.Add("OK");
                        Guide.BeginShowMessageBox("Save Failed", "The Game Could Not Be Saved.", buttons, 0, MessageBoxIcon.Warning, null, null);
                    }
                }
            }
            // Clears savingGame on every path, including a cancelled selector.
            player.savingGame = false;
        }
        private void InitiateLoad()
        {
            // Raises the curtain to full alpha and sets loadingGame before showing the selector.
            // The load itself continues in LoadFromDevice.
            if (!Guide.IsVisible)
            {
                try
                {
                    player.curtainColor.A = 255;
                    player.loadingGame = true;
                    device = null;
                    StorageDevice.BeginShowSelector(LoadFromDevice, null);
                }
                catch
                {
                    // If the selector cannot be shown, the catch block skips loading and starts a
                    // new "Timed" game: player state reset, lists cleared, and plants and bubble
                    // emitters rebuilt.
                    player.loadingGame = false;
                    player.isAlive = true;
                    player.evolutionLevel = 1;
                    player.evolving = false;
                    player.scale = .2f;
                    clearLists();
                    player.GameType = "Timed";
                    player.GameState = "Gameplay";
                    createPlants(1000);
                    createBubbleEmitters();
                    createMessage(1, new Vector2(0,0));
                    // saveData.level indexes FXlevel, so it must be a valid index of that array.
                    // Levels 9 and 11 choose SONGsharkAttack and every other level chooses
                    // SONGspring, and music plays only when musicOn is set.
                    FXlevel[saveData.level].Play();
                    if (saveData.level == 9 || saveData.level == 11)
                    {
                        if (player.musicOn) MediaPlayer.Play(SONGsharkAttack);
                    }
                    else
                    {
                        if (player.musicOn) MediaPlayer.Play(SONGspring);
                    }
                        
                }
            }
        }
        #endregion
    }
}
