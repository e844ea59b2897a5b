/*
 * Renders one frame for whichever screen the player's GameState string and menu number select. It
 * does this through a run of independent if blocks checked in order, so several blocks can draw in
 * the same frame. The Statistics block, and the world block shared by Gameplay, Menu, TrialScreen,
 * Debriefing and WinGame, draw into renderTarget and then call updateWaterShader. Every block
 * after them starts a batch with no camera matrix, so menus, the curtain, messages and dialogs are
 * laid out in screen pixels on whatever target is active at that point. Fish textures are chosen
 * by a type number from 1 to 5 and a direction number from 1 to 4.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace NaturalSelection
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Reads the state kept in player, saveData, camera and the entity lists, and turns it into
        /// sprite batches. The order of the blocks below is the layering order between batches:
        /// each later batch is drawn over what earlier batches left on the target. Sorting inside a
        /// batch is handled separately by that batch's sort mode.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Clears whatever target is bound when the frame starts. In a GameState that matches
            // none of the render-target blocks below, this fill is the backdrop for any later
            // overlays, such as the curtain or the pause screen.
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // Statistics
            if (player.GameState == "Statistics")
            {
                // Statistics has its own render-target pass with a background and no world
                // entities. The target is bound before the clear so that the clear below hits
                // renderTarget and not the target bound at frame start.
                graphics.GraphicsDevice.SetRenderTarget(renderTarget);
                // Clears colour and depth together; 1.0 and 0 are the far-plane depth and zero
                // stencil reset values.
                graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.LightBlue, 1.0f, 0);
                // Default Begin means deferred order, alpha blending and no camera matrix, so the
                // full-screen rectangles below are in screen pixels, not world space.
                spriteBatch.Begin();

                // Both textures are stretched to screenWidth by screenHeight. In deferred mode the
                // later call lies on top, so TEXfade shades the background rather than the other
                // way round.
                spriteBatch.Draw(TEXbackground, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                // The third argument rises by 0.05 for each row, from 0.30 to 0.60 under the 0.2
                // header, which keeps the rows evenly spaced. Only the label strings are drawn
                // here, all in menuColor.
                drawCentered("STATISTICS", screenWidth, screenHeight, 0.2f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                drawCentered("Game Mode:", screenWidth, screenHeight, 0.30f, 0, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("Time Taken:", screenWidth, screenHeight, 0.35f, 0, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("Time Remaining:", screenWidth, screenHeight, 0.40f, 0, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("Evolution:", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("Fish Eaten:", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("Attempts:", screenWidth, screenHeight, 0.55f, 0, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("Score:", screenWidth, screenHeight, 0.6f, 0, player.menuColor, spriteFont1, spriteBatch);
                // NEXT and QUIT pass 0 as the fraction and 1 and 2 as the mode argument. This is
                // the pairing every screen in this method uses for its two prompt labels.
                drawCentered("NEXT", screenWidth, screenHeight, 0f, 1, player.menuColor, spriteFont1, spriteBatch);
                drawCentered("QUIT", screenWidth, screenHeight, 0f, 2, player.menuColor, spriteFont1, spriteBatch);
                spriteBatch.End();
                // Called after End, so the batch has already flushed its sprites into renderTarget
                // when the shader step runs. The world block below repeats the same End-then-call
                // order.
                updateWaterShader();
            }

            // GAMEPLAY
            if (player.GameState == "Gameplay" || player.GameState == "Menu" || player.GameState == "TrialScreen" || player.GameState == "Debriefing" || player.GameState == "WinGame")
            {
                // Everything except GUI gets drawn through the render target
                graphics.GraphicsDevice.SetRenderTarget(renderTarget);
                // Everything must be drawn after this call
                graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.LightBlue, 1.0f, 0);
                // FrontToBack sorts by each sprite's layerDepth, so within this batch the depth
                // fields decide overlap, not the loop order. NonPremultiplied blending expects
                // straight-alpha textures, and camera.Transform maps world positions to the
                // screen. The background rectangle covers world x from -1050 to 2350 (width 3400).
                // It uses the rectangle overload, which passes no depth, so it sits at layer depth
                // 0.
                spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.NonPremultiplied, null, null, null, null, camera.Transform);

                // Level Background
                spriteBatch.Draw(TEXbackground, new Rectangle(0 - 1050, 0, 3400, screenHeight), Color.White);

                // Plants Behind
                foreach (Plant myPlant in myPlantList)
                {
                    // TEXplant is indexed directly by myPlant.type, so every plant type must be a
                    // valid index into that array. Each plant supplies its own colour, rotation,
                    // origin, scale and depth.
                    spriteBatch.Draw(TEXplant[myPlant.type], myPlant.position, null, myPlant.color, myPlant.rotation, myPlant.origin, myPlant.scale, SpriteEffects.None, myPlant.depth);
                }

                // Enemy Fish
                foreach (EnemyFish myEnemyFish in myEnemyFishList)
                {
                    // The enemy type picks one of five texture families: 1 Blue, 2 Tiger, 3 China,
                    // 4 Vermillion, 5 Canary. A type outside 1 to 5 matches no branch, so the fish
                    // is silently not drawn.
                    if (myEnemyFish.type == 1)
                    {
                        // Directions 1 and 2 use the swimming frames and 3 and 4 use the turn
                        // frames; 2 and 4 are mirrored horizontally. myEnemyFish.frame must be a
                        // valid index for whichever array its direction selects. A direction
                        // outside 1 to 4 draws nothing.
                        if (myEnemyFish.direction == 1) spriteBatch.Draw(TEXfishBlue[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 2) spriteBatch.Draw(TEXfishBlue[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                        if (myEnemyFish.direction == 3) spriteBatch.Draw(TEXfishBlueTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 4) spriteBatch.Draw(TEXfishBlueTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                    }
                    // Tiger fish follow exactly the same four-way direction mapping as type 1,
                    // only with the Tiger arrays.
                    if (myEnemyFish.type == 2)
                    {
                        if (myEnemyFish.direction == 1) spriteBatch.Draw(TEXfishTiger[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 2) spriteBatch.Draw(TEXfishTiger[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                        if (myEnemyFish.direction == 3) spriteBatch.Draw(TEXfishTigerTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 4) spriteBatch.Draw(TEXfishTigerTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);

                    }
                    // China fish use the same mapping again. Adding a direction or a mirrored
                    // variant therefore means editing all five enemy type blocks and the five
                    // player blocks below in the same way.
                    if (myEnemyFish.type == 3)
                    {
                        if (myEnemyFish.direction == 1) spriteBatch.Draw(TEXfishChina[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 2) spriteBatch.Draw(TEXfishChina[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                        if (myEnemyFish.direction == 3) spriteBatch.Draw(TEXfishChinaTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 4) spriteBatch.Draw(TEXfishChinaTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                    }
                    // Vermillion uses the same four-way mapping with its own swim and turn arrays.
                    if (myEnemyFish.type == 4)
                    {
                        if (myEnemyFish.direction == 1) spriteBatch.Draw(TEXfishVermillion[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 2) spriteBatch.Draw(TEXfishVermillion[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                        if (myEnemyFish.direction == 3) spriteBatch.Draw(TEXfishVermillionTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 4) spriteBatch.Draw(TEXfishVermillionTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                    }
                    // Canary is the last family. Any higher enemy type needs a new block here, a
                    // matching player block and a new character-select preview.
                    if (myEnemyFish.type == 5)
                    {
                        if (myEnemyFish.direction == 1) spriteBatch.Draw(TEXfishCanary[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 2) spriteBatch.Draw(TEXfishCanary[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                        if (myEnemyFish.direction == 3) spriteBatch.Draw(TEXfishCanaryTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.None, myEnemyFish.depth);
                        if (myEnemyFish.direction == 4) spriteBatch.Draw(TEXfishCanaryTurn[myEnemyFish.frame], myEnemyFish.position, null, myEnemyFish.color, myEnemyFish.rotation, myEnemyFish.origin, myEnemyFish.scale, SpriteEffects.FlipHorizontally, myEnemyFish.depth);
                    }
                }

                // Sharks
                foreach (Shark myShark in mySharkList)
                {
                    // Sharks have only directions 1 and 2, both drawn from TEXfishShark. A shark
                    // whose direction is 3 or 4 is not drawn at all for that frame.
                    if (myShark.direction == 1) spriteBatch.Draw(TEXfishShark[myShark.frame], myShark.position, null, myShark.color, myShark.rotation, myShark.origin, myShark.scale, SpriteEffects.None, myShark.depth);
                    if (myShark.direction == 2) spriteBatch.Draw(TEXfishShark[myShark.frame], myShark.position, null, myShark.color, myShark.rotation, myShark.origin, myShark.scale, SpriteEffects.FlipHorizontally, myShark.depth);
                }

                // Player
                if (player.isAlive && player.GameState == "Gameplay")
                {
                    // Draw aftereffects behind player, then aftereffects infront, then player (drawn over everything)
                    foreach (AfterEffect myAfterEffect in myAfterEffectList)
                    {
                        // Fish
                        if (myAfterEffect.type == 10)
                        {
                            // Type 10 aftereffects copy the player's own fish, so their texture
                            // follows saveData.playerFishType, not anything stored on the
                            // aftereffect. Only directions 1 and 2 are handled, so an aftereffect
                            // with direction 3 or 4 is skipped. These and the other aftereffects
                            // are drawn only while the player is alive in Gameplay.
                            if (saveData.playerFishType == 1)
                            {
                                if (myAfterEffect.direction == 1) spriteBatch.Draw(TEXfishBlue[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                                if (myAfterEffect.direction == 2) spriteBatch.Draw(TEXfishBlue[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.FlipHorizontally, myAfterEffect.depth);
                            }
                            if (saveData.playerFishType == 2)
                            {
                                if (myAfterEffect.direction == 1) spriteBatch.Draw(TEXfishTiger[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                                if (myAfterEffect.direction == 2) spriteBatch.Draw(TEXfishTiger[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.FlipHorizontally, myAfterEffect.depth);
                            }
                            if (saveData.playerFishType == 3)
                            {
                                if (myAfterEffect.direction == 1) spriteBatch.Draw(TEXfishChina[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                                if (myAfterEffect.direction == 2) spriteBatch.Draw(TEXfishChina[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.FlipHorizontally, myAfterEffect.depth);
                            }
                            if (saveData.playerFishType == 4)
                            {
                                if (myAfterEffect.direction == 1) spriteBatch.Draw(TEXfishVermillion[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                                if (myAfterEffect.direction == 2) spriteBatch.Draw(TEXfishVermillion[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.FlipHorizontally, myAfterEffect.depth);
                            }
                            if (saveData.playerFishType == 5)
                            {
                                if (myAfterEffect.direction == 1) spriteBatch.Draw(TEXfishCanary[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                                if (myAfterEffect.direction == 2) spriteBatch.Draw(TEXfishCanary[myAfterEffect.frame], myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.FlipHorizontally, myAfterEffect.depth);
                            }
                        }

                        // Pickups
                        if (myAfterEffect.type == 1 || myAfterEffect.type == 2)
                        {
                            // Pickup aftereffects index TEXpickup by their own type, 1 or 2, the
                            // same array the live pickups use. Rotation is forced to 0 instead of
                            // reading myAfterEffect.rotation.
                            spriteBatch.Draw(TEXpickup[myAfterEffect.type], myAfterEffect.position, null, myAfterEffect.color, 0f, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                        }

                        // Bubbles
                        if (myAfterEffect.type == 3)
                        {
                            // Type 3 reuses the shared bubble texture. An aftereffect of any type
                            // other than 1, 2, 3 or 10 matches no branch and is not drawn.
                            spriteBatch.Draw(TEXbubble, myAfterEffect.position, null, myAfterEffect.color, myAfterEffect.rotation, myAfterEffect.origin, myAfterEffect.scale, SpriteEffects.None, myAfterEffect.depth);
                        }
                    }
                    // Draw Actual Fish
                    if (saveData.playerFishType == 1)
                    {
                        // The player sprite always uses layerDepth 0.8f. Under FrontToBack, its
                        // overlap with plants, enemies and aftereffects therefore depends on how
                        // their own depth fields compare with 0.8. player.frame indexes the swim
                        // or turn arrays exactly as for enemies.
                        if (player.direction == 1) spriteBatch.Draw(TEXfishBlue[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 2) spriteBatch.Draw(TEXfishBlue[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                        if (player.direction == 3) spriteBatch.Draw(TEXfishBlueTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 4) spriteBatch.Draw(TEXfishBlueTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                    }
                    if (saveData.playerFishType == 2)
                    {
                        if (player.direction == 1) spriteBatch.Draw(TEXfishTiger[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 2) spriteBatch.Draw(TEXfishTiger[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                        if (player.direction == 3) spriteBatch.Draw(TEXfishTigerTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 4) spriteBatch.Draw(TEXfishTigerTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                    }
                    if (saveData.playerFishType == 3)
                    {
                        if (player.direction == 1) spriteBatch.Draw(TEXfishChina[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 2) spriteBatch.Draw(TEXfishChina[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                        if (player.direction == 3) spriteBatch.Draw(TEXfishChinaTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 4) spriteBatch.Draw(TEXfishChinaTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                    }
                    if (saveData.playerFishType == 4)
                    {
                        if (player.direction == 1) spriteBatch.Draw(TEXfishVermillion[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 2) spriteBatch.Draw(TEXfishVermillion[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                        if (player.direction == 3) spriteBatch.Draw(TEXfishVermillionTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 4) spriteBatch.Draw(TEXfishVermillionTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                    }
                    if (saveData.playerFishType == 5)
                    {
                        if (player.direction == 1) spriteBatch.Draw(TEXfishCanary[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 2) spriteBatch.Draw(TEXfishCanary[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                        if (player.direction == 3) spriteBatch.Draw(TEXfishCanaryTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.None, 0.8f);
                        if (player.direction == 4) spriteBatch.Draw(TEXfishCanaryTurn[player.frame], player.position, null, player.color, player.rotation, player.origin, player.scale, SpriteEffects.FlipHorizontally, 0.8f);
                    }
                }

                // Bubbles
                foreach (Bubble myBubble in myBubbleList)
                {
                    // Free bubbles sit outside the player check, so they keep drawing while the
                    // player is dead and in every state that runs this block, including Menu and
                    // Debriefing.
                    spriteBatch.Draw(TEXbubble, myBubble.position, null, myBubble.color, myBubble.rotation, myBubble.origin, myBubble.scale, SpriteEffects.None, myBubble.depth);
                }

                // Ends the straight-alpha pass. The next sprites need a different blend state, and
                // blending can only change with a new Begin.
                spriteBatch.End();

                // Animate over background
                spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.Additive, null, null, null, null, camera.Transform);

                // Pickups
                foreach (Pickup myPickup in myPickupList)
                {
                    // In the additive pass each pickup's colour is added to the pixels already
                    // there, so pickups brighten the scene and dark texels add little. Pickups and
                    // blood still use camera.Transform, so they stay aligned with the world
                    // sprites.
                    spriteBatch.Draw(TEXpickup[myPickup.type], myPickup.position, null, myPickup.color, myPickup.rotation, myPickup.origin, myPickup.scale, SpriteEffects.None, myPickup.depth);
                }

                // Blood
                foreach (Blood myBlood in myBloodList)
                {
                    // Blood is also additive, so its visible strength comes from myBlood.color. A
                    // black tint would add nothing to the image.
                    spriteBatch.Draw(TEXblood, myBlood.position, null, myBlood.color, myBlood.rotation, myBlood.origin, myBlood.scale, SpriteEffects.None, myBlood.depth);
                }

                // Closes the additive pass before messages switch to ordinary alpha blending.
                spriteBatch.End();

                // Animate over fish
                spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, null, null, null, null, camera.Transform);

                // Messages
                if (player.GameState == "Gameplay")
                {
                    // World-space message sprites are drawn only during Gameplay, although this
                    // batch also runs for menus and dialogs. All of them use layerDepth 1. Types 3
                    // to 5 ignore myMessage.scale and draw at 1, while types 6 to 11 use the
                    // message's scale.
                    foreach (Message myMessage in myMessageList)
                    {
                        if (myMessage.type == 3) spriteBatch.Draw(TEXcrunch, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, 1f, SpriteEffects.None, 1f);
                        if (myMessage.type == 4) spriteBatch.Draw(TEXmunch, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, 1f, SpriteEffects.None, 1f);
                        if (myMessage.type == 5) spriteBatch.Draw(TEXgulp, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, 1f, SpriteEffects.None, 1f);
                        if (myMessage.type == 6) spriteBatch.Draw(TEXlevelUp, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, myMessage.scale, SpriteEffects.None, 1f);
                        // Types 7 to 11 each map to their own fixed texture, TEX200points for 7 up
                        // to TEX600points for 11. There is no formula between type and texture, so
                        // a new value needs its own branch.
                        if (myMessage.type == 7) spriteBatch.Draw(TEX200points, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, myMessage.scale, SpriteEffects.None, 1f);
                        if (myMessage.type == 8) spriteBatch.Draw(TEX300points, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, myMessage.scale, SpriteEffects.None, 1f);
                        if (myMessage.type == 9) spriteBatch.Draw(TEX400points, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, myMessage.scale, SpriteEffects.None, 1f);
                        if (myMessage.type == 10) spriteBatch.Draw(TEX500points, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, myMessage.scale, SpriteEffects.None, 1f);
                        if (myMessage.type == 11) spriteBatch.Draw(TEX600points, myMessage.position, null, myMessage.color, myMessage.rotation, myMessage.origin, myMessage.scale, SpriteEffects.None, 1f);
                    }
                }
                // Ends the last camera-transformed batch. Everything drawn in the remaining blocks
                // is in screen space.
                spriteBatch.End();
                // Runs after all three world passes have ended, so every world sprite has been
                // flushed to renderTarget before the shader step.
                updateWaterShader();
            }

            // Main Menu
            if (player.GameState == "Menu")
            {
                // The menu batch runs after the world block and updateWaterShader, with default
                // Begin settings. Menu rectangles and text are therefore positioned in screen
                // pixels.
                spriteBatch.Begin();

                // Title
                if (player.menu == 0)
                {
                    // The title is drawn at the screen midpoint with origin (400,150). This lands
                    // its centre on the midpoint only if the texture is 800 by 300 pixels.
                    spriteBatch.Draw(TEXtitle, new Vector2(screenWidth / 2, screenHeight / 2), null, Color.White, 0f, new Vector2(400, 150), 1f, SpriteEffects.None, 0f);
                    drawCentered("Press Start", screenWidth, screenHeight, 0f, 0, Color.White, spriteFont1, spriteBatch);
                }

                // Main Menu
                if (player.menu == 1)
                {
                    // Each row uses menuSelectColor when menuItem equals that row's number and
                    // menuColor otherwise. The row numbers 1 to 8 are what menuItem must hold to
                    // highlight each entry.
                    drawCentered("MAIN MENU", screenWidth, screenHeight, 0.30f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 1) drawCentered("New Campaign", screenWidth, screenHeight, 0.35f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("New Campaign", screenWidth, screenHeight, 0.35f, 0, player.menuColor, spriteFont1, spriteBatch);
                    // In trial mode, items 2 and 3 keep their rows but use fixed greys instead of
                    // the theme colours: 100 when selected and 50 otherwise. Highlighting still
                    // follows menuItem.
                    if (!Guide.IsTrialMode)
                    {
                        if (player.menuItem == 2) drawCentered("Load Campaign", screenWidth, screenHeight, 0.40f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Load Campaign", screenWidth, screenHeight, 0.40f, 0, player.menuColor, spriteFont1, spriteBatch);
                    }
                    if (Guide.IsTrialMode)
                    {
                        if (player.menuItem == 2) drawCentered("Load Campaign", screenWidth, screenHeight, 0.40f, 0, new Color(100, 100, 100, 255), spriteFont1, spriteBatch); else drawCentered("Load Campaign", screenWidth, screenHeight, 0.40f, 0, new Color(50, 50, 50, 255), spriteFont1, spriteBatch);
                    }
                    if (!Guide.IsTrialMode)
                    {
                        if (player.menuItem == 3) drawCentered("Challenge: Survival", screenWidth, screenHeight, 0.45f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Challenge: Survival", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    }
                    if (Guide.IsTrialMode)
                    {
                        if (player.menuItem == 3) drawCentered("Challenge: Survival", screenWidth, screenHeight, 0.45f, 0, new Color(100, 100, 100, 255), spriteFont1, spriteBatch); else drawCentered("Challenge: Survival", screenWidth, screenHeight, 0.45f, 0, new Color(50, 50, 50, 255), spriteFont1, spriteBatch);
                    }
                    // Items 4 to 7 look the same in both modes. Rows step by 0.05, from 0.35 for
                    // item 1 to 0.65 for item 7.
                    if (player.menuItem == 4) drawCentered("Challenge: Chillaxed", screenWidth, screenHeight, 0.50f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Challenge: Chillaxed", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 5) drawCentered("Music Settings", screenWidth, screenHeight, 0.55f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Music Settings", screenWidth, screenHeight, 0.55f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 6) drawCentered("More Games", screenWidth, screenHeight, 0.60f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("More Games", screenWidth, screenHeight, 0.60f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 7) drawCentered("Return To Dashboard", screenWidth, screenHeight, 0.65f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Return To Dashboard", screenWidth, screenHeight, 0.65f, 0, player.menuColor, spriteFont1, spriteBatch);
                    // Item 8 appears only in trial mode, at 0.70, so the full version shows seven
                    // rows and the trial shows eight.
                    if (Guide.IsTrialMode)
                    {
                        if (player.menuItem == 8) drawCentered("Unlock Full Game", screenWidth, screenHeight, 0.70f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Unlock Full Game", screenWidth, screenHeight, 0.70f, 0, player.menuColor, spriteFont1, spriteBatch);
                    }
                }

                // New Game?
                if (player.menu == 2)
                {
                    // Menu 2 is a two-item confirmation. Its header uses menuHeaderColor and its
                    // items 1 and 2 sit at 0.45 and 0.50.
                    drawCentered("WARNING: All Saved Progress Will Be Lost!", screenWidth, screenHeight, 0.40f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 1) drawCentered("New Game", screenWidth, screenHeight, 0.45f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("New Game", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 2) drawCentered("Main Menu", screenWidth, screenHeight, 0.50f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Main Menu", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                }

                // Load Game?
                if (player.menu == 3)
                {
                    // Menu 3 uses the same two-row Yes/No layout and fractions as menu 2.
                    drawCentered("Continue From Last Saved Game?", screenWidth, screenHeight, 0.40f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 1) drawCentered("Yes", screenWidth, screenHeight, 0.45f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Yes", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 2) drawCentered("No", screenWidth, screenHeight, 0.50f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("No", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                }

                // Music Settings
                if (player.menu == 6)
                {
                    // Menu 6 reuses the two-row layout. Which row is highlighted depends only on
                    // menuItem, not on the current music state.
                    drawCentered("MUSIC SETTINGS", screenWidth, screenHeight, 0.40f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 1) drawCentered("Music On", screenWidth, screenHeight, 0.45f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Music On", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 2) drawCentered("Music Off", screenWidth, screenHeight, 0.50f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Music Off", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                }

                // More Games
                if (player.menu == 7)
                {
                    // Menu 7 is a single full-screen image with no text rows or highlighted items.
                    spriteBatch.Draw(TEXmoreGames, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                }

                // Quit?
                if (player.menu == 8)
                {
                    // Menu 8 is the third screen to share the header-plus-two-rows layout at 0.40,
                    // 0.45 and 0.50.
                    drawCentered("Are You Sure You Want To Quit?", screenWidth, screenHeight, 0.40f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 1) drawCentered("Yes", screenWidth, screenHeight, 0.45f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("Yes", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    if (player.menuItem == 2) drawCentered("No", screenWidth, screenHeight, 0.50f, 0, player.menuSelectColor, spriteFont1, spriteBatch); else drawCentered("No", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                }

                // Instructions
                if (player.menu == 10)
                {
                    // The instruction screens, menus 10 to 12, draw fixed text rows from 0.30 to
                    // 0.55 in menuColor. They end with START and MENU on modes 1 and 2.
                    drawCentered("INSTRUCTIONS", screenWidth, screenHeight, 0.30f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    drawCentered("- Grow larger by eating smaller fish.", screenWidth, screenHeight, 0.35f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- Watch out for larger fish!", screenWidth, screenHeight, 0.40f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- You have 5 minutes to complete a level.", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- Level ends when your progress bar is full.", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- Use the A button and thumbstick to attack.", screenWidth, screenHeight, 0.55f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("START", screenWidth, screenHeight, 0f, 1, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("MENU", screenWidth, screenHeight, 0f, 2, player.menuColor, spriteFont1, spriteBatch);
                }

                // Survival Instructions
                if (player.menu == 11)
                {
                    // The survival text spans two rows at 0.35 and 0.40 to fit the width, so it
                    // keeps the same six-row layout as the other instruction screens.
                    drawCentered("CHALLENGE: SURVIVAL", screenWidth, screenHeight, 0.30f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    drawCentered("- See how long you can avoid the", screenWidth, screenHeight, 0.35f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("increasing waves of large fish.", screenWidth, screenHeight, 0.40f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- You cannot grow by eating fish.", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- However, you will receive a time bonus.", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- You will grow automatically over time.", screenWidth, screenHeight, 0.55f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("START", screenWidth, screenHeight, 0f, 1, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("MENU", screenWidth, screenHeight, 0f, 2, player.menuColor, spriteFont1, spriteBatch);
                }

                // Chillaxed Instructions
                if (player.menu == 12)
                {
                    // Menu 12 has the same layout as menu 10, with the time-limit line swapped for
                    // the no-limit line.
                    drawCentered("CHALLENGE: CHILLAXED", screenWidth, screenHeight, 0.30f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                    drawCentered("- Grow larger by eating smaller fish.", screenWidth, screenHeight, 0.35f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- Watch out for larger fish!", screenWidth, screenHeight, 0.40f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- Level ends when your progress bar is full.", screenWidth, screenHeight, 0.45f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- Use the A button and thumbstick to attack.", screenWidth, screenHeight, 0.50f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("- There is no limit on the time you take.", screenWidth, screenHeight, 0.55f, 0, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("START", screenWidth, screenHeight, 0f, 1, player.menuColor, spriteFont1, spriteBatch);
                    drawCentered("MENU", screenWidth, screenHeight, 0f, 2, player.menuColor, spriteFont1, spriteBatch);
                }

                // Character Select
                if (player.menu == 15)
                {
                    // The curtain texture, tinted black at alpha 200, is drawn first over the full
                    // screen. It dims what is beneath before the fish previews and text are drawn
                    // on top.
                    spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), new Color(0, 0, 0, 200));
                    drawCentered("CHOOSE YOUR FISH", screenWidth, screenHeight, 0.2f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);

                    // Frame 14 of each swim array is the preview image, so every swim array needs
                    // at least 15 frames. In the full version the chosen fish is drawn untinted
                    // and the others are tinted blue.
                    if (!Guide.IsTrialMode)
                    {
                        // Previews are 150-pixel squares in two rows, at y 200 and y 350. Some x
                        // positions are fixed and some depend on screenWidth: at width 1280 the
                        // Tiger sits at x 780, the Vermillion at 565 (640 minus 75, half its
                        // width) and the Canary at 880.
                        if (saveData.playerFishType == 1) spriteBatch.Draw(TEXfishBlue[14], new Rectangle(300, 200, 150, 150), Color.White); else spriteBatch.Draw(TEXfishBlue[14], new Rectangle(300, 200, 150, 150), Color.Blue);
                        if (saveData.playerFishType == 2) spriteBatch.Draw(TEXfishTiger[14], new Rectangle(screenWidth - 500, 200, 150, 150), Color.White); else spriteBatch.Draw(TEXfishTiger[14], new Rectangle(screenWidth - 500, 200, 150, 150), Color.Blue);
                        if (saveData.playerFishType == 3) spriteBatch.Draw(TEXfishChina[14], new Rectangle(200, 350, 150, 150), Color.White); else spriteBatch.Draw(TEXfishChina[14], new Rectangle(200, 350, 150, 150), Color.Blue);
                        if (saveData.playerFishType == 4) spriteBatch.Draw(TEXfishVermillion[14], new Rectangle((screenWidth / 2) - 75, 350, 150, 150), Color.White); else spriteBatch.Draw(TEXfishVermillion[14], new Rectangle((screenWidth / 2) - 75, 350, 150, 150), Color.Blue);
                        if (saveData.playerFishType == 5) spriteBatch.Draw(TEXfishCanary[14], new Rectangle(screenWidth - 400, 350, 150, 150), Color.White); else spriteBatch.Draw(TEXfishCanary[14], new Rectangle(screenWidth - 400, 350, 150, 150), Color.Blue);
                    }
                    // In trial mode, types 1 and 2 look the same as in the full version. Types 3
                    // to 5 are drawn black, or grey 100 when selected, which is the only visual
                    // difference between the modes on this screen.
                    if (Guide.IsTrialMode)
                    {
                        if (saveData.playerFishType == 1) spriteBatch.Draw(TEXfishBlue[14], new Rectangle(300, 200, 150, 150), Color.White); else spriteBatch.Draw(TEXfishBlue[14], new Rectangle(300, 200, 150, 150), Color.Blue);
                        if (saveData.playerFishType == 2) spriteBatch.Draw(TEXfishTiger[14], new Rectangle(screenWidth - 500, 200, 150, 150), Color.White); else spriteBatch.Draw(TEXfishTiger[14], new Rectangle(screenWidth - 500, 200, 150, 150), Color.Blue);
                        if (saveData.playerFishType == 3) spriteBatch.Draw(TEXfishChina[14], new Rectangle(200, 350, 150, 150), new Color(100, 100, 100, 255)); else spriteBatch.Draw(TEXfishChina[14], new Rectangle(200, 350, 150, 150), Color.Black);
                        if (saveData.playerFishType == 4) spriteBatch.Draw(TEXfishVermillion[14], new Rectangle((screenWidth / 2) - 75, 350, 150, 150), new Color(100, 100, 100, 255)); else spriteBatch.Draw(TEXfishVermillion[14], new Rectangle((screenWidth / 2) - 75, 350, 150, 150), Color.Black);
                        if (saveData.playerFishType == 5) spriteBatch.Draw(TEXfishCanary[14], new Rectangle(screenWidth - 400, 350, 150, 150), new Color(100, 100, 100, 255)); else spriteBatch.Draw(TEXfishCanary[14], new Rectangle(screenWidth - 400, 350, 150, 150), Color.Black);
                    }

                    // Both prompts use plain white rather than the menu theme colours, unlike the
                    // instruction screens.
                    drawCentered("START GAME", screenWidth, screenHeight, 0f, 1, Color.White, spriteFont1, spriteBatch);
                    drawCentered("INSTRUCTIONS", screenWidth, screenHeight, 0f, 2, Color.White, spriteFont1, spriteBatch);
                }

                // Closes the menu batch. Every menu number draws inside this one Begin/End pair,
                // and numbers not handled above draw nothing extra.
                spriteBatch.End();
            }

            // Just a fade between the game, where the game
            // world is being set up, and the menu.
            if (player.curtainColor.A > 0)
            {
                // The curtain is drawn after the menu batch but before the message, saving, pause,
                // trial, debriefing and win batches. A fading curtain therefore covers the world
                // and menus, but all of those later overlays stay visible on top of it. It runs in
                // any GameState.
                spriteBatch.Begin();
                // The curtain's alpha alone sets how opaque the full-screen cover is. At alpha 0
                // the whole block is skipped, so no draw call is made.
                spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), player.curtainColor);
                spriteBatch.End();
            }


            // In Game Messages
            if (player.GameState == "Gameplay")
            {
                // These are screen-space text messages. Types 1, 2, 12 and 13 each draw one fixed
                // line at fraction 0.5 and are hidden while paused. The pause header also uses
                // 0.5.
                spriteBatch.Begin();
                // Every matching message in the list draws its own line. Two messages of the same
                // type print the same text twice in the same spot, and messages of different types
                // overlap each other.
                foreach (Message myMessage in myMessageList)
                {
                    // The level number is read from saveData.level at draw time, not stored in the
                    // message, so the text always shows the current level.
                    if (myMessage.type == 1 && player.gamePaused == false) drawCentered("LEVEL " + saveData.level, screenWidth, screenHeight, 0.5F, 0, Color.White, spriteFont1, spriteBatch);
                    if (myMessage.type == 2 && player.gamePaused == false) drawCentered("SURVIVAL!", screenWidth, screenHeight, 0.5F, 0, Color.White, spriteFont1, spriteBatch);
                    if (myMessage.type == 12 && player.gamePaused == false) drawCentered("LEVEL COMPLETE!", screenWidth, screenHeight, 0.5F, 0, Color.White, spriteFont1, spriteBatch);
                    if (myMessage.type == 13 && player.gamePaused == false) drawCentered("GAME OVER!", screenWidth, screenHeight, 0.5F, 0, Color.White, spriteFont1, spriteBatch);
                }
                // The respawn prompt depends on player state, not on the message list. It shows
                // whenever the player is dead with lives left and shares the 0.5 position with the
                // messages above.
                if (player.isAlive == false && saveData.lives > 0) drawCentered("PRESS A TO RESPAWN", screenWidth, screenHeight, 0.5f, 0, Color.White, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Save Game
            if (player.savingGame)
            {
                spriteBatch.Begin();
                // The saving and loading labels each draw in any GameState while their flag is
                // set, in orange at 0.7. If both flags are set, the two words print in the same
                // place.
                drawCentered("SAVING...", screenWidth, screenHeight, 0.7f, 0, Color.Orange, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Load Game
            if (player.loadingGame)
            {
                spriteBatch.Begin();
                drawCentered("LOADING...", screenWidth, screenHeight, 0.7f, 0, Color.Orange, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Pause Menu
            if (player.gamePaused)
            {
                // Immediate mode draws each sprite at once, in call order, so TEXfadeH always lies
                // under the pause text. This block draws in any GameState while gamePaused is
                // true.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(TEXfadeH, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                drawCentered("GAME PAUSED", screenWidth, screenHeight, 0.5f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("Continue", screenWidth, screenHeight, 0f, 1, Color.White, spriteFont1, spriteBatch);
                drawCentered("End Game", screenWidth, screenHeight, 0f, 2, Color.White, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Trial Screen
            if (player.GameState == "TrialScreen")
            {
                // Drawn for the TrialScreen state after the world pass, with white text rows from
                // 0.3 to 0.6. It has a single Continue prompt on mode 1 and no second prompt.
                spriteBatch.Begin();
                drawCentered("TRIAL LIMITATION", screenWidth, screenHeight, 0.2f, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                drawCentered("Thank you for playing the natural selection trial.", screenWidth, screenHeight, 0.3f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("Unlock the full-version for only $1 and receive:", screenWidth, screenHeight, 0.35f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("- Loads of EXTRA LEVELS", screenWidth, screenHeight, 0.40f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("- Three NEW FISH", screenWidth, screenHeight, 0.45f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("- SURVIVAL MODE", screenWidth, screenHeight, 0.50f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("- Continue your SAVED GAMES", screenWidth, screenHeight, 0.55f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("- NO TIME RESTRICTION", screenWidth, screenHeight, 0.6f, 0, Color.White, spriteFont1, spriteBatch);
                drawCentered("Continue", screenWidth, screenHeight, 0f, 1, Color.White, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Debriefing
            if (player.GameState == "Debriefing")
            {
                // TEXfadeH is drawn first in this deferred batch, so it sits under the debriefing
                // text that follows.
                spriteBatch.Begin();
                spriteBatch.Draw(TEXfadeH, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                // A winCondition of 1 counts as a win. Every other value, including 0, is shown as
                // a loss.
                if (player.winCondition == 1) drawCentered("LEVEL COMPLETE!", screenWidth, screenHeight, 0.3F, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                if (player.winCondition != 1) drawCentered("LEVEL LOST!", screenWidth, screenHeight, 0.3F, 0, player.menuHeaderColor, spriteFont1, spriteBatch);

                // player.GameType is printed exactly as stored, so the row shows values such as
                // Normal, Timed or Survival.
                drawCentered("GAME TYPE: " + player.GameType, screenWidth, screenHeight, 0.35F, 0, player.menuSelectColor, spriteFont1, spriteBatch);
                drawCentered("LIVES LEFT: " + saveData.lives, screenWidth, screenHeight, 0.4F, 0, player.menuSelectColor, spriteFont1, spriteBatch);
                if (player.GameType != "Survival") drawCentered("EVOLVE LEVEL: " + player.evolutionLevel, screenWidth, screenHeight, 0.45F, 0, player.menuSelectColor, spriteFont1, spriteBatch);
                // Survival replaces the evolve row with elapsed time. Minutes and seconds are
                // concatenated with default formatting, and no padding is added here.
                if (player.GameType == "Survival") drawCentered("TIME: " + player.timerSurvivalMinutes + "M:" + player.timerSurvivalSeconds + "S", screenWidth, screenHeight, 0.45F, 0, player.menuSelectColor, spriteFont1, spriteBatch);
                // Normal maps to the Chillaxed label and Timed to Campaign. Survival matches
                // neither, so the 0.5 row is left empty in Survival.
                if (player.GameType == "Normal") drawCentered("CHALLENGE: Chillaxed", screenWidth, screenHeight, 0.5F, 0, player.menuSelectColor, spriteFont1, spriteBatch);
                if (player.GameType == "Timed") drawCentered("CHALLENGE: Campaign", screenWidth, screenHeight, 0.5F, 0, player.menuSelectColor, spriteFont1, spriteBatch);
                if (player.GameType != "Survival") drawCentered("LEVEL: " + saveData.level, screenWidth, screenHeight, 0.55F, 0, player.menuSelectColor, spriteFont1, spriteBatch);

                // A win offers Continue. A loss offers Retry Level except in Survival, where only
                // Main Menu is shown, on mode 2.
                if (player.winCondition == 1) drawCentered("Continue", screenWidth, screenHeight, 0f, 1, Color.White, spriteFont1, spriteBatch);
                if (player.winCondition != 1 && player.GameType != "Survival") drawCentered("Retry Level", screenWidth, screenHeight, 0f, 1, Color.White, spriteFont1, spriteBatch);
                drawCentered("Main Menu", screenWidth, screenHeight, 0f, 2, Color.White, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Win Game
            if (player.GameState == "WinGame")
            {
                // The win screen has only a header at 0.5 and a Continue prompt on mode 1. It is
                // drawn after the world pass for the WinGame state.
                spriteBatch.Begin();
                drawCentered("CONGRATULATIONS! YOU'VE WON!", screenWidth, screenHeight, 0.5F, 0, player.menuHeaderColor, spriteFont1, spriteBatch);
                drawCentered("Continue", screenWidth, screenHeight, 0f, 1, Color.White, spriteFont1, spriteBatch);
                spriteBatch.End();
            }

            // Lets the framework draw any registered drawable components after all the screens
            // above, so those components appear on top of them.
            base.Draw(gameTime);
        }
    }
}
