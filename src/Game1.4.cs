/*
 * Handles the final on-screen composition each frame and the spawning and per-frame updating of
 * the scene's background and actor lists: plants, bubble emitters, bubbles, blood particles,
 * sharks and enemy fish. updateWaterShader reads the scene already drawn into renderTarget, draws
 * it through the effectPost shader, and then draws the HUD over it. The create methods use the
 * shared randomizer and append new objects to the game's lists. Each update method changes its
 * entries in place, gathers expired ones into a separate delete list and removes them only after
 * the loop, because removing from a List inside its own foreach would throw.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace NaturalSelection
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //Update Water Shader
        public void updateWaterShader()
        {
            //Takes the scene drawn off screen in target
            graphics.GraphicsDevice.SetRenderTarget(null);
            // The render target is detached by the line above before its contents are used as a
            // texture, since a texture still bound as the current target cannot be drawn from.
            SceneTexture = renderTarget;
            // Clears the back buffer to a fallback colour, resets depth to 1.0 (farthest) and
            // stencil to 0, so nothing from the previous frame shows through.
            graphics.GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.DarkSlateBlue, 1.0f, 0);

            //Renders the water effect...
            bloom.BeginDraw();
            // effectPost is passed as the batch's custom effect, so every sprite in this batch,
            // here only the full-screen scene, is shaded by it.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, effectPost);
            // The shader receives m_Timer as fTimer, so its output changes as that timer changes.
            effectPost.Parameters["fTimer"].SetValue(m_Timer);

            //...and draws scene on top..
            spriteBatch.Draw(SceneTexture, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
            // Ends the shader batch, so the HUD batch below is drawn without effectPost.
            spriteBatch.End();

            //...and draws the UI last
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null);
            // A full-screen TEXfade overlay at alpha 100 of 255 tints the scene under the HUD.
            spriteBatch.Draw(TEXfade, new Rectangle(0, 0, screenWidth, screenHeight), new Color(255,255,255,100));
            // The HUD is drawn only while GameState is exactly "Gameplay". The mode checks below
            // are separate string comparisons, so an unmatched GameType shows only the lives text.
            if (player.GameState == "Gameplay")
            {
                //Lives
                spriteBatch.DrawString(spriteFont1, "LIVES : " + saveData.lives, new Vector2(132, 102), Color.Black);
                // The black copy drawn one line earlier, 2 pixels right and down, shows as a drop
                // shadow under this white text. The same pairing is used for every HUD string
                // here.
                spriteBatch.DrawString(spriteFont1, "LIVES : " + saveData.lives, new Vector2(130, 100), Color.White);
               if (player.GameType == "Normal")
                {
                    //Levels
                    spriteBatch.DrawString(spriteFont1, "LEVEL : " + saveData.level, new Vector2(952, 102), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "LEVEL : " + saveData.level, new Vector2(950, 100), Color.White);

                    //Health Bar
                    spriteBatch.Draw(TEXhealthBar, new Rectangle(428, 108, player.target * 4 + 4, 29), new Color(0, 0, 0, 150));
                    // One unit equals 4 pixels. The dark frame is player.target*4+4 wide and 4
                    // pixels taller than the red fill, which is player.progress*4 wide. With
                    // target 50 and progress 25, the frame is 204 pixels wide at x=428 and the
                    // fill is 100 pixels wide at x=430.
                    spriteBatch.Draw(TEXhealthBar, new Rectangle(430, 110, player.progress * 4, 25), new Color(255, 0, 0, 150));

                    // Markers sit at the same 4-pixels-per-unit scale from x=430. Origin (25,25)
                    // with scale 0.5 centres each marker on its point, so target1 = 20 puts its
                    // centre at x=510, y=105.
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target1 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target2 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target3 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target4 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target5 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);



                }
                // Timed mode draws the same bar and markers as Normal, but shows
                // player.timerNormalSeconds where Normal shows the level.
                if (player.GameType == "Timed")
                {
                    //Timer
                    spriteBatch.DrawString(spriteFont1, "TIMER : " + player.timerNormalSeconds, new Vector2(952, 102), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "TIMER : " + player.timerNormalSeconds, new Vector2(950, 100), Color.White);

                    //Health Bar
                    spriteBatch.Draw(TEXhealthBar, new Rectangle(428, 108, player.target * 4 + 4, 29), new Color(0, 0, 0, 150));
                    spriteBatch.Draw(TEXhealthBar, new Rectangle(430, 110, player.progress * 4, 25), new Color(255, 0, 0, 150));

                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target1 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target2 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target3 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target4 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(TEXtarget, new Vector2(430 + saveData.target5 * 4, 105), null, Color.Orange, 0, new Vector2(25, 25), 0.5f, SpriteEffects.None, 0f);
                }

                // Survival mode has a frame and a fill but no target markers.
                if (player.GameType == "Survival")
                {
                    //Survival time
                    spriteBatch.DrawString(spriteFont1, player.timerSurvivalMinutes + "m:" + player.timerSurvivalSeconds + "s", new Vector2(952, 102), Color.Black);
                    spriteBatch.DrawString(spriteFont1, player.timerSurvivalMinutes + "m:" + player.timerSurvivalSeconds + "s", new Vector2(950, 100), Color.White);

                    //Health Bar
                    spriteBatch.Draw(TEXhealthBar, new Rectangle(428, 108, player.target * 4 + 4, 29), new Color(0, 0, 0, 150));
                    // The fill grows 20 pixels per survival minute, so 3 minutes and 0 seconds
                    // gives a 60-pixel bar. Unlike the other modes, it is not tied to
                    // player.progress.
                    spriteBatch.Draw(TEXhealthBar, new Rectangle(430, 110, (player.timerSurvivalMinutes + player.timerSurvivalSeconds / 60) * 20, 25), new Color(255, 0, 0, 150));
                }
            }
            // Closes the HUD batch. Nothing drawn after this in the frame passes through
            // effectPost.
            spriteBatch.End();
        }

        //Plants
        public void createPlants(int width)
        {           
            // Random.Next excludes its upper bound, so each call adds 20 to 29 plants. Earlier
            // plants are kept, so repeated calls keep growing myPlantList.
            int plantCount = randomizer.Next(20, 30);

            for(int i = 0; i < plantCount; i++)
            {
                plant = new Plant();
                // The type is 1 to 14 and is used directly as an index into TEXplant, so that
                // array needs an entry at each of those indexes.
                plant.type = randomizer.Next(1, 15);
                // Plants spread from width pixels left of the screen to width pixels past its
                // right edge.
                plant.position.X = randomizer.Next(-width, screenWidth + width);
                // The base sits from 0 to 99 pixels below the bottom edge. With the bottom-centre
                // origin set next, each plant rises from below the screen.
                plant.position.Y = randomizer.Next(screenHeight, screenHeight + 100);
                plant.origin.X = TEXplant[plant.type].Width / 2;
                plant.origin.Y = TEXplant[plant.type].Height;
                // The scale is 0.8 to 1.1 in steps of 0.1, and the depth is 0.005 to 0.999.
                plant.scale = randomizer.Next(8, 12) / 10f;
                plant.depth = randomizer.Next(5, 1000) / 1000f;

                // When a depth matches exactly, the existing plant is pushed back by 0.01 and the
                // new plant keeps its value. The pushed value is not checked again against the
                // other plants.
                foreach (Plant tempPlant in myPlantList)
                {
                    if (plant.depth == tempPlant.depth) tempPlant.depth += 0.01f;
                }

                myPlantList.Add(plant);
            }
        }

        /* Bubble Emitter and Bubbles */
        public void createBubbleEmitters()
        {
            // Adds ten emitters on the bottom edge, spread 900 pixels beyond each side of the
            // screen. Existing emitters are not cleared.
            for (int i = 0; i < 10; i++)
            {
                bubbleEmitter = new BubbleEmitter();
                bubbleEmitter.position.X = randomizer.Next(-900, screenWidth + 900);
                bubbleEmitter.position.Y = screenHeight;
                myBubbleEmitterList.Add(bubbleEmitter);
            }
        }

        public void createBubbles()
        {
            foreach (BubbleEmitter emitter in myBubbleEmitterList)
            {
                // Next(1, 80) returns 1 to 79, so each emitter has a 1 in 79 chance per call to
                // release a bubble.
                int rand = randomizer.Next(1, 80);
                if (rand == 5)
                {
                    bubble = new Bubble();
                    // Bubbles start within 50 pixels left or 49 right of their emitter. Their
                    // speed is 0.1 to 0.9.
                    bubble.position.X = emitter.position.X + randomizer.Next(-50, 50);
                    bubble.position.Y = emitter.position.Y;
                    bubble.depth = randomizer.Next(1, 1000) / 1000f;
                    bubble.speed = randomizer.Next(1, 10) / 10f;
                    myBubbleList.Add(bubble);
                }
            }
        }

        public void updateBubbles()
        {
            foreach (Bubble bubble in myBubbleList)
            {
                //Creates the simple after effect
                bubble.afterEffectTimer++;
                // Every afterEffectThreshold+1 updates, a faint trail sprite of type 3 is left at
                // the bubble's current position, copying its transform. It gets 0.01 less depth
                // than the bubble and alpha 60.
                if (bubble.afterEffectTimer > bubble.afterEffectThreshold)
                {
                    bubble.afterEffectTimer = 0;
                    afterEffect = new AfterEffect();
                    afterEffect.type = 3;
                    afterEffect.position = bubble.position;
                    afterEffect.scale = bubble.scale;
                    afterEffect.origin = bubble.origin;
                    afterEffect.rotation = bubble.rotation;
                    afterEffect.depth = bubble.depth - 0.01f;
                    afterEffect.color = new Color(255, 255, 255, 60);
                    myAfterEffectList.Add(afterEffect);
                }

                // Subtracting moves the bubble up the screen. Adding acceleration to speed
                // afterwards makes the rise speed up over time.
                bubble.position.Y -= bubble.speed;
                bubble.speed += bubble.acceleration;

                // Removal waits until Y is below -50, so the bubble is off the top edge before it
                // disappears.
                if (bubble.position.Y < -50) myBubbleDeleteList.Add(bubble);
            }

            foreach (Bubble bubble in myBubbleDeleteList)
            {
                myBubbleList.Remove(bubble);
            }
            myBubbleDeleteList.Clear();
        }

        /* Blood */
        public void createBlood(Vector2 position, int quantity, float scale)
        {          
            for (int i = 0; i < quantity; i++)
            {
                blood = new Blood();
                // Particles spawn within -10 to +9 pixels of the given point on each axis. The
                // particle count comes from quantity, and every particle gets the given scale.
                blood.position.X = position.X + randomizer.Next(-10, 10);
                blood.position.Y = position.Y + randomizer.Next(-10, 10);
                // Rotation starts at 0.1 to 9.9 radians. The spin rate is -0.025 to 0.02 per
                // update.
                blood.rotation = randomizer.Next(1, 100) / 10f;
                blood.rotationSpeed = randomizer.Next(-5, 5) / 200f;
                // Drift on each axis is -0.2 to 0.18 pixels per update.
                blood.speed.X = randomizer.Next(-10, 10) / 50f;
                blood.speed.Y = randomizer.Next(-10, 10) / 50f;
                // The starting alpha is 100 to 254, which sets how long the particle lasts before
                // it fades out.
                blood.color.A = (byte)randomizer.Next(100, 255);
                blood.scale = scale;
                // The scale change is -0.015 to 0.01 per update, so a particle can grow or shrink.
                blood.scaleSpeed = randomizer.Next(-3, 3) / 200f;
                blood.depth = randomizer.Next(1, 1000) / 1000f;
                myBloodList.Add(blood);
            }
        }

        public void updateBlood()
        {
            foreach (Blood tempBlood in myBloodList)
            {
                tempBlood.position.X += tempBlood.speed.X;
                tempBlood.position.Y += tempBlood.speed.Y;

                // Y speed drops by 0.001 to 0.009 each update, so every blood particle gradually
                // drifts upward, since screen Y grows downward.
                tempBlood.speed.Y -= randomizer.Next(1, 10) / 1000f;

                tempBlood.scale += tempBlood.scaleSpeed;
                tempBlood.rotation += tempBlood.rotationSpeed;

                tempBlood.bloodTimer++;
                //Fade color over a certain threshold
                if (tempBlood.bloodTimer > tempBlood.bloodFade)
                {
                    // Alpha falls by 1 every bloodFade+1 updates. A particle starting at alpha 100
                    // with bloodFade 2 lasts about 300 updates.
                    tempBlood.bloodTimer = 0;
                    tempBlood.color.A -= 1;
                }

                // Alpha is a byte, so this only catches 0. The particle is queued for removal in
                // the same pass that reached 0, before another decrement could wrap it to 255.
                if (tempBlood.color.A < 1) myBloodDeleteList.Add(tempBlood);
            }

            foreach (Blood tempBlood in myBloodDeleteList)
            {
                myBloodList.Remove(tempBlood);
            }
            myBloodDeleteList.Clear();
        }

        /* Sharks */
        public void createShark(int spawnChance)
        {
            // Next(1, spawnChance) returns 1 to spawnChance-1, so a shark appears with odds of 1
            // in spawnChance-1. When spawnChance is 10 or less, the value 10 is never drawn and no
            // shark ever spawns.
            int rand = randomizer.Next(1, spawnChance);
            if (rand == 10)
            {
                shark = new Shark();
                // Direction 1 starts the shark off the left edge at -1300 heading right. Direction
                // 2 starts it at 2700 heading left. These are the same bounds where updateShark
                // removes it.
                shark.direction = randomizer.Next(1, 3);
                shark.position.Y = randomizer.Next(0, screenHeight);
                if (shark.direction == 1) shark.position.X = -1300;
                if (shark.direction == 2) shark.position.X = 2700;
                shark.depth = randomizer.Next(1, 1000) / 1000f;
                mySharkList.Add(shark);
            }
        }

        public void updateShark()
        {
            foreach (Shark tempShark in mySharkList)
            {
                //Sets water distubance on detection of Shark
                if (Vector2.Distance(player.position, tempShark.position) < 200)
                {
                    // Nearness to any shark within 200 pixels sets waterDisturbance. Nothing in
                    // this method lowers it again.
                    waterDisturbance = 0.15f;
                }

                //Eaten by player
                if (tempShark.isEaten == true)
                {
                    // An eaten shark shrinks by 0.005 per update. From scale 1.0 it reaches the
                    // 0.2 removal point after about 160 updates.
                    tempShark.scale -= 0.005f;

                    //Player going right
                    if (player.direction == 1)
                    {
                        // Each update pulls the shark 2 pixels per axis toward a point
                        // 150*player.scale ahead of the player in the direction it faces. Its
                        // normal swimming below still runs at the same time.
                        if (player.position.X + player.scale * 150 > tempShark.position.X) tempShark.position.X += 2;
                        if (player.position.X + player.scale * 150 < tempShark.position.X) tempShark.position.X -= 2;
                        if (player.position.Y > tempShark.position.Y) tempShark.position.Y += 2;
                        if (player.position.Y < tempShark.position.Y) tempShark.position.Y -= 2;
                    }

                    //Player going left
                    if (player.direction == 2)
                    {
                        if (player.position.X - player.scale * 150 > tempShark.position.X) tempShark.position.X += 2;
                        if (player.position.X - player.scale * 150 < tempShark.position.X) tempShark.position.X -= 2;
                        if (player.position.Y > tempShark.position.Y) tempShark.position.Y += 2;
                        if (player.position.Y < tempShark.position.Y) tempShark.position.Y -= 2;
                    }

                    //Remove Shark
                    if (tempShark.scale <= 0.2f)
                    {
                        // The shark's points are added to player.scale when the shark is consumed.
                        player.scale += tempShark.points;
                        mySharkDeleteList.Add(tempShark);
                    }
                }

                //Move the Shark Right (direction 1)
                if (tempShark.direction == 1)
                {
                    tempShark.position.X += tempShark.speed;
                    // A shark can be queued twice in one update, eaten and off screen. The second
                    // Remove then finds nothing and returns false.
                    if (tempShark.position.X > 2700) mySharkDeleteList.Add(tempShark);
                }
                //Move the Shark
                if (tempShark.direction == 2)
                {
                    tempShark.position.X -= tempShark.speed;
                    if (tempShark.position.X < -1300) mySharkDeleteList.Add(tempShark);
                }

                tempShark.frameTimer++;
                // The animation frame advances every frameThreshold+1 updates and wraps from 30
                // back to 1, so frames 1 to 29 are used.
                if (tempShark.frameTimer > tempShark.frameThreshold)
                {
                    tempShark.frameTimer = 0;
                    tempShark.frame++;
                }
                if (tempShark.frame > 29) tempShark.frame = 1;
            }
            foreach (Shark tempShark in mySharkDeleteList)
            {
                mySharkList.Remove(tempShark);

            }
            mySharkDeleteList.Clear();
        }

        /* Enemy Fish */
        public void createFish(int spawnChance, int fishType)
        {
            // A fish spawns when Next returns 1, with odds of 1 in spawnChance-1. A spawnChance of
            // 1 or 2 spawns on every call.
            int rand = randomizer.Next(1, spawnChance);
            if (rand == 1)
            {
                enemyFish = new EnemyFish();
                // The serial is drawn at random from 1 to 999999, so two fish can share one.
                enemyFish.serial = randomizer.Next(1, 1000000);
                enemyFish.type = fishType;
                // Types 1 to 5 each set speed, acceleration, size, points and reaction range.
                // Larger types are bigger and give more points. Any other fishType value keeps the
                // EnemyFish defaults for these fields.
                if (enemyFish.type == 1)
                {
                    enemyFish.maxSpeed = 3;
                    enemyFish.acceleration = 0.03f;
                    enemyFish.scale = 0.1f;
                    enemyFish.points = 2;
                    // Reaction thresholds exclude their upper bound, so type 1 gets 20 to 99.
                    enemyFish.reactThreshold = randomizer.Next(20, 100);
                }
                if (enemyFish.type == 2)
                {
                    enemyFish.maxSpeed = 3.5f;
                    enemyFish.acceleration = 0.02f;
                    enemyFish.scale = 0.2f;
                    enemyFish.points = 3;
                    enemyFish.reactThreshold = randomizer.Next(20, 100);
                }
                if (enemyFish.type == 3)
                {
                    enemyFish.maxSpeed = 2;
                    enemyFish.acceleration = 0.15f;
                    enemyFish.scale = 0.25f;
                    enemyFish.points = 4;
                    enemyFish.reactThreshold = randomizer.Next(50, 200);
                }
                if (enemyFish.type == 4)
                {
                    enemyFish.maxSpeed = 4.5f;
                    enemyFish.acceleration = 0.005f;
                    enemyFish.scale = 0.3f;
                    enemyFish.points = 5;
                    enemyFish.reactThreshold = randomizer.Next(100, 120);
                }
                if (enemyFish.type == 5)
                {
                    enemyFish.maxSpeed = 5;
                    enemyFish.acceleration = 0.03f;
                    enemyFish.scale = 0.4f;
                    enemyFish.points = 6;
                    enemyFish.reactThreshold = randomizer.Next(20, 50);
                }

                // The spawn side, vertical range and depth follow the same scheme as createShark,
                // using the -1300 and 2700 start points.
                enemyFish.direction = randomizer.Next(1, 3);
                enemyFish.position.Y = randomizer.Next(0, screenHeight);
                if (enemyFish.direction == 1)
                {
                    enemyFish.position.X = -1300;
                }
                if (enemyFish.direction == 2)
                {
                    enemyFish.position.X = 2700;
                }

                enemyFish.depth = randomizer.Next(1, 1000) / 1000f;
                myEnemyFishList.Add(enemyFish);
            }
        }
    }
}
