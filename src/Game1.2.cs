/*
 * Advances the game by one update, branching on the string in player.GameState plus the gamePaused
 * flag. The state blocks are separate if statements in a fixed order: pause, Statistics, Menu,
 * Gameplay, TrialScreen, Debriefing, WinGame. A block that switches to a later state lets that
 * state run in the same update, while a switch to an earlier one waits for the next. Each block
 * reads the controlling pad and usually the keyboard, finds fresh presses by comparing with
 * lastPadState and lastKeyState, and stores them back. Menus, mode setup, movement, eating,
 * evolution and per-level spawning all live here, and vibration is updated last.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

namespace NaturalSelection
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Every counter in this method counts calls to it rather than elapsed time. That covers
        /// the curtain and menu fades, padTimer, the splits of both clocks, the spawn timers,
        /// invulnerability and animation timers, so changing the update rate changes all of their
        /// durations.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // The curtain fades by 2 alpha per update in every state. Starting from 255 it goes
            // 253, 251 ... 1, and the clamp then sets 0, because the next byte subtraction would
            // wrap 1 - 2 around to 255; a full fade therefore takes 127 updates. Even starting
            // values such as 50 land on 0 directly.
            if (player.curtainColor.A > 0)
            {
                player.curtainColor.A -= 2;
                if (player.curtainColor.A < 2)
                {
                    player.curtainColor.A = 0;
                }
            }

            // While paused, only this block reads input. The curtain is pinned at 50 on every
            // update, which undoes the fade above, so the dimmed overlay holds until the player
            // resumes or quits.
            if (player.gamePaused)
            {
               
                // The ambient loop is paused rather than stopped, so that Play on resume continues
                // it from where it was.
                if (FXambientWaterInstance.State == SoundState.Playing)
                {
                    FXambientWaterInstance.Pause();
                }
               
                // Setting 50 after the fade step means the overlay never flickers between 48 and
                // 50 while paused.
                player.curtainColor.A = 50;
               
                // Input is read only from controllingPlayer, the pad chosen on the press-start
                // screen.
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);
                KeyboardState currentKeyState = Keyboard.GetState();
              
                // A fresh A or Space press resumes the game. Only a sound paused by this block is
                // restarted here; the Gameplay block separately restarts the loop if it is Paused
                // or Stopped.
                if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                {
                    if (FXambientWaterInstance.State == SoundState.Paused)
                    {
                        FXambientWaterInstance.Play();
                    }
                    FXmenuSelect.Play();
                    player.gamePaused = false;
                }

                // A fresh B or Escape press abandons the run. The player is marked dead, the menu
                // theme starts if music is on, and the curtain goes fully opaque so the menu fades
                // in. The Menu block comes later in this method, so it already runs in this same
                // update with menu 1 and item 1.
                if (((currentPadState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B)) || (currentKeyState.IsKeyDown(Keys.Escape) && lastKeyState.IsKeyUp(Keys.Escape))))
                {
                    player.isAlive = false;
                    if (player.musicOn) MediaPlayer.Play(SONGmissionCritical);
                    FXmenuSelect.Play();
                    player.curtainColor.A = 255;
                    player.gamePaused = false;
                    player.GameState = "Menu";
                    player.menu = 1;
                    player.menuItem = 1;
                }

                // No other block runs while paused, so both states are carried over here.
                lastPadState = currentPadState;
                // Storing the states here matters on resume: gamePaused is already false, so the
                // Gameplay block below runs in this update too. Because A or Space is now recorded
                // as held, its boost check sees no fresh press.
                lastKeyState = currentKeyState;
            }

           
            // Statistics reads only the gamepad. B marks the player dead and starts the menu theme
            // when music is on, but leaves GameState as it is.
            if (player.GameState == "Statistics")
            {
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);

                if ((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)))
                {
                }

                if ((currentPadState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B)))
                {
                    player.isAlive = false;
                    if (player.musicOn) MediaPlayer.Play(SONGmissionCritical);
                }

                // Only the pad state is stored here; lastKeyState keeps whatever an earlier block
                // saved.
                lastPadState = currentPadState;
            }

           
            // The menu state runs the menu screens and keeps an aquarium moving behind them.
            // Fades, cursor movement and selection run first, then the fish and shark refill and
            // the scene updates.
            if (player.GameState == "Menu")
            {
                // Ambient water is paused in menus; the Gameplay block resumes it when a game
                // starts.
                if (FXambientWaterInstance.State == SoundState.Playing)
                {
                    FXambientWaterInstance.Pause();
                }

                // On the main menu, scale is set to 1.5 each update, and in every menu the player
                // is parked at (0, 500).
                if (player.menu == 1) player.scale = 1.5f;
                // padTimer counts menu updates since its last reset. The A handlers for menu 2
                // entry 1 and for menus 10, 11, 12 and 15 require it to exceed 20, so those
                // screens ignore A for their first 21 updates after being entered with a reset.
                player.padTimer++;
                player.position = new Vector2(0, 500);

                camera.Position = -player.position;

                // cameraPosition is not taken from the player here, so the menu camera keeps
                // whatever X it last had. That X is clamped to [-400, screenWidth + 400] and Y is
                // fixed at 360, the same limits the Gameplay camera uses, and the negated vector
                // is what the camera receives.
                if (cameraPosition.X < -400) cameraPosition.X = -400;
                if (cameraPosition.X > screenWidth + 400) cameraPosition.X = screenWidth + 400;
                cameraPosition.Y = 360;
                camera.Position = -cameraPosition;

                // Zoom is reset to 1 every update, so no menu screen inherits another scale.
                camera.Scale = 1;


                KeyboardState currentKeyState = Keyboard.GetState();
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);

                // Each menu layer fades in by 5 alpha per update. From 0 it reaches 255 after 51
                // updates (0, 5, ... 250, 255), and the second test pins anything above 250 to
                // 255.
                if (player.menuSelectColor.A < 255) player.menuSelectColor.A += 5;
                if (player.menuSelectColor.A > 250) player.menuSelectColor.A = 255;
                if (player.menuHeaderColor.A < 255) player.menuHeaderColor.A += 5;
                if (player.menuHeaderColor.A > 250) player.menuHeaderColor.A = 255;
                if (player.menuColor.A < 255) player.menuColor.A += 5;
                if (player.menuColor.A > 250) player.menuColor.A = 255;

                // Menu 0 is the press-start screen. Whichever of the four pads presses Start
                // becomes controllingPlayer, and all later input reads that pad only. Enter does
                // the same for player one.
                if(player.menu == 0)
                {
                    // The loop checks all four pads in one update without stopping at a match, so
                    // if two pads hold Start together the higher index becomes controllingPlayer.
                    // Start is read as held, not as a fresh press.
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                    {
                        // The keyboard's Enter key is only honoured while testing PlayerIndex.One,
                        // so keyboard play always binds to pad one.
                        if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed || (i == PlayerIndex.One && currentKeyState.IsKeyDown(Keys.Enter)))
                        {
                            player.menu = 1;
                            FXmenuSelect.Play();
                            controllingPlayer = i;
                        }
                    }
                }

                // Menu 15 is the fish picker. Each input source steps playerFishType on its own,
                // so pressing the Left key and D-pad left in the same update moves two places. The
                // range is wrapped further down, and input is ignored while the Guide overlay is
                // visible.
                if (player.menu == 15)
                {
                    if (!Guide.IsVisible)
                    {
                        if (currentKeyState.IsKeyDown(Keys.Left) && lastKeyState.IsKeyUp(Keys.Left))
                        {
                            FXmenuMove.Play();
                            saveData.playerFishType -= 1;
                        }
                        if (currentKeyState.IsKeyDown(Keys.Right) && lastKeyState.IsKeyUp(Keys.Right))
                        {
                            FXmenuMove.Play();
                            saveData.playerFishType += 1;
                        }
                        if (currentPadState.IsButtonDown(Buttons.DPadLeft) && lastPadState.IsButtonUp(Buttons.DPadLeft))
                        {
                            FXmenuMove.Play();
                            saveData.playerFishType -= 1;
                        }
                        if (currentPadState.IsButtonDown(Buttons.DPadRight) && lastPadState.IsButtonUp(Buttons.DPadRight))
                        {
                            FXmenuMove.Play();
                            saveData.playerFishType += 1;
                        }
                        // The thumbstick counts as one step when it crosses 0.2 from below;
                        // holding it past the threshold does not repeat, and it must return under
                        // 0.2 first.
                        if (currentPadState.ThumbSticks.Left.X > 0.2 && lastPadState.ThumbSticks.Left.X < 0.2)
                        {
                            FXmenuMove.Play();
                            saveData.playerFishType += 1;
                        }
                        if (currentPadState.ThumbSticks.Left.X < -0.2 && lastPadState.ThumbSticks.Left.X > -0.2)
                        {
                            FXmenuMove.Play();
                            saveData.playerFishType -= 1;
                        }
                    }
                }

                // Menus 1, 2, 3, 6 and 8 are vertical lists that share this cursor code. Up lowers
                // menuItem and Down raises it, and the wrap below brings the value back into range
                // before any selection is handled.
                if (player.menu == 1 || player.menu == 6 || player.menu == 8 || player.menu == 2 || player.menu == 3)
                {
                    if (!Guide.IsVisible)
                    {
                        if (currentKeyState.IsKeyDown(Keys.Up) && lastKeyState.IsKeyUp(Keys.Up))
                        {
                            FXmenuMove.Play();
                            player.menuItem -= 1;
                        }
                        if (currentKeyState.IsKeyDown(Keys.Down) && lastKeyState.IsKeyUp(Keys.Down))
                        {
                            FXmenuMove.Play();
                            player.menuItem += 1;
                        }
                        if (currentPadState.IsButtonDown(Buttons.DPadUp) && lastPadState.IsButtonUp(Buttons.DPadUp))
                        {
                            FXmenuMove.Play();
                            player.menuItem -= 1;
                        }
                        if (currentPadState.IsButtonDown(Buttons.DPadDown) && lastPadState.IsButtonUp(Buttons.DPadDown))
                        {
                            FXmenuMove.Play();
                            player.menuItem += 1;
                        }
                        // Pushing the stick up lowers menuItem, matching the Up key, because stick
                        // Y is positive upward.
                        if (currentPadState.ThumbSticks.Left.Y > 0.2 && lastPadState.ThumbSticks.Left.Y < 0.2)
                        {
                            FXmenuMove.Play();
                            player.menuItem -= 1;
                        }
                        if (currentPadState.ThumbSticks.Left.Y < -0.2 && lastPadState.ThumbSticks.Left.Y > -0.2)
                        {
                            FXmenuMove.Play();
                            player.menuItem += 1;
                        }
                    }
                }

                // The main menu has seven entries, or eight in trial mode, where the eighth opens
                // the marketplace. The wrap runs before the A handler, so that handler never sees
                // 0 or 9. For example, in full mode Up on item 1 gives 0, which becomes 7.
                if (player.menu == 1)
                {
                    if (Guide.IsTrialMode == false)
                    {
                        if (player.menuItem > 7) player.menuItem = 1;
                        if (player.menuItem < 1) player.menuItem = 7;
                    }
                    if (Guide.IsTrialMode == true)
                    {
                        if (player.menuItem > 8) player.menuItem = 1;
                        if (player.menuItem < 1) player.menuItem = 8;
                    }
                }

                // These four list menus have two entries each, so Down on item 2 gives 3, which
                // wraps to 1.
                if (player.menu == 6 || player.menu == 8 || player.menu == 2 || player.menu == 3)
                {
                    if (player.menuItem > 2) player.menuItem = 1;
                    if (player.menuItem < 1) player.menuItem = 2;
                }

                // Full mode offers fish types 1 to 5 and trial mode 1 to 2. For example, Right on
                // type 5 gives 6, which wraps to 1, and in trial mode Left on 1 gives 0, which
                // becomes 2.
                if (player.menu == 15)
                {
                    if (Guide.IsTrialMode == false)
                    {
                        if (saveData.playerFishType > 5) saveData.playerFishType = 1;
                        if (saveData.playerFishType < 1) saveData.playerFishType = 5;
                    }
                    if (Guide.IsTrialMode == true)
                    {
                        if (saveData.playerFishType > 2) saveData.playerFishType = 1;
                        if (saveData.playerFishType < 1) saveData.playerFishType = 2;
                    }
                }

                // The first chain inside this press handler is else-linked on menu, so a menu set
                // inside one branch is not handled again by that chain this update. The blocks for
                // menus 15, 10, 11 and 12 after it are separate ifs and do see a menu just set.
                // Their padTimer > 20 test stops the same press passing straight through, because
                // every branch that enters them resets padTimer to 0 first.
                if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                {
                    if (player.menu == 1)
                    {
                        // Item 1 opens menu 2, whose first entry sets up a Timed game. padTimer is
                        // reset so that screen waits 21 updates before accepting A.
                        if (player.menuItem == 1)
                        {
                            player.padTimer = 0;
                            FXmenuSelect.Play();
                            player.menu = 2;
                            player.menuItem = 1;
                            nextMenu(); 
                        }

                        // Item 2 opens menu 3, whose first entry loads saved data. In trial mode a
                        // message box appears instead and the cursor stays on item 2. The Guide
                        // visibility test keeps a second box from being requested while one is
                        // already showing.
                        if (player.menuItem == 2)
                        {
                            if (Guide.IsTrialMode == false) 
                            {
                                FXmenuSelect.Play();
                                player.menu = 3;
                                player.menuItem = 1;
                                nextMenu();
                            }
                            if (Guide.IsTrialMode == true) 
                            {
                                if (Guide.IsVisible == false)
                                {
                                    List<string> buttons = new List<string>();
                                    buttons.Add("OK");
                                    Guide.BeginShowMessageBox("Trial Limitation", "Loading Saved Games is Disabled in Trial Mode. Please Purchase to Unlock this Feature.", buttons, 0, MessageBoxIcon.Warning, null, null);

                                    player.menu = 1;
                                    player.menuItem = 2;
                                    player.padTimer = 0;
                                }
                            }
                        }

                        // Item 3 leads to menu 11, whose A handler selects Survival, or in trial
                        // mode shows the limitation box.
                        if (player.menuItem == 3)
                        {
                            if (Guide.IsTrialMode == false)
                            {
                                player.padTimer = 0;
                                FXmenuSelect.Play();
                                player.menu = 11;
                                nextMenu();
                            }

                            if (Guide.IsTrialMode == true)
                            {
                                if (Guide.IsVisible == false)
                                {
                                    List<string> buttons = new List<string>();
                                    buttons.Add("OK");
                                    Guide.BeginShowMessageBox("Trial Limitation", "Survival Gameplay Not Available in Trial Mode. Please Purchase to Unlock this Feature.", buttons, 0, MessageBoxIcon.Warning, null, null);

                                    player.menu = 1;
                                    player.menuItem = 3;
                                    player.padTimer = 0;
                                }
                            }
                        }

                        // Item 4 leads to menu 12, whose A handler selects Normal. The padTimer
                        // reset is what keeps this same press from reaching the menu 12 block
                        // further down.
                        if (player.menuItem == 4)
                        {
                            player.padTimer = 0;
                            FXmenuSelect.Play();
                            player.menu = 12;
                            nextMenu();
                        }

                        // Item 5 opens the music toggle, menu 6, with the cursor already on the
                        // current setting: entry 1 when music is on, entry 2 when it is off.
                        if (player.menuItem == 5)
                        {
                            FXmenuSelect.Play();
                            player.menu = 6;
                            if (player.musicOn) player.menuItem = 1;
                            if (!player.musicOn) player.menuItem = 2;
                            nextMenu();
                        }

                        // Item 6 opens menu 7, a page with no list that A, B, Escape or Back
                        // closes. menuItem stays at 6, so the cursor is back on this entry
                        // afterwards.
                        if (player.menuItem == 6)
                        {
                            FXmenuSelect.Play();
                            player.menu = 7;
                            nextMenu();
                        }

                        // Item 7 opens menu 8, whose first entry exits the game and whose second
                        // returns here.
                        if (player.menuItem == 7)
                        {
                            FXmenuSelect.Play();
                            player.menu = 8;
                            player.menuItem = 1;
                            nextMenu();
                        }

                        // The marketplace entry exists only in trial mode. CanPlayerBuyGame
                        // chooses between opening the marketplace for the controlling pad and a
                        // box asking for a Live-enabled profile. Either way the menu stays on item
                        // 8.
                        if (Guide.IsTrialMode == true)
                        {
                            if (player.menuItem == 8)
                            {
                                FXmenuSelect.Play();
                                if (CanPlayerBuyGame(controllingPlayer) == true)
                                {
                                    Guide.ShowMarketplace(controllingPlayer);

                                    player.menu = 1;
                                    player.menuItem = 8;
                                    player.padTimer = -100;
                                }
                                else
                                {
                                    if (Guide.IsVisible == false)
                                    {
                                        List<string> buttons = new List<string>();
                                        buttons.Add("OK");
                                        Guide.BeginShowMessageBox("Live Profile Required", "This Profile Is Not Able To Buy Content From The Marketplace. Please Select 'Unlock' With A Live Enabled Profile.", buttons, 0, MessageBoxIcon.Warning, null, null);

                                        player.menu = 1;
                                        player.menuItem = 8;
                                        player.padTimer = 0;
                                    }
                                }
                            }
                        }
                    }

                    else if (player.menu == 2)
                    {
                        // Menu 2 entry 1 prepares a Timed game: level 1, evolution level 1, scale
                        // 0.2, and a 300-second countdown with splits at 0. winCondition and
                        // progress are cleared, the curtain goes opaque and menu 10 follows. The
                        // press must come more than 20 menu updates after menu 2 opened.
                        if (player.menuItem == 1)
                        {
                            if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                            {
                                if (player.padTimer > 20)
                                {
                                    player.padTimer = 0;
                                    FXmenuSelect.Play();

                                    // game gui level reset
                                    saveData.level = 1;
                                    player.GameType = "Timed";
                                    player.evolutionLevel = 1;
                                    player.scale = 0.2f;

                                    player.timerNormalSeconds = 300;
                                    player.timerNormalSplits = 0;
                                    player.winCondition = 0;
                                    player.progress = 0;
                                    player.curtainColor.A = 255;
                                    player.menu = 10;
                                }
                            }
                        }

                        // Entry 2 backs out to the main menu with the cursor on item 1.
                        if (player.menuItem == 2)
                        {
                            FXmenuSelect.Play();
                            player.menuItem = 1;
                            player.menu = 1;
                            nextMenu();
                        }
                    }

                    else if (player.menu == 3)
                    {
                        // Menu 3 entry 1 rebuilds the scene with clearLists and 1000 plants and
                        // resets evolution, scale and progress before InitiateLoad is called. No
                        // menu change or sound is made here.
                        if (player.menuItem == 1)
                        {
                            clearLists();
                            createPlants(1000);
                            player.evolutionLevel = 1;
                            player.scale = 0.2f;
                            player.progress = 0;

                            InitiateLoad();
                        }

                        if (player.menuItem == 2)
                        {
                            FXmenuSelect.Play();
                            player.menuItem = 2;
                            player.menu = 1;
                            nextMenu();
                        }
                    }

                    else if (player.menu == 6)
                    {
                        // Menu 6 applies the music choice immediately. Entry 1 turns music on and
                        // starts the menu theme; entry 2 turns it off and stops playback if any is
                        // running. The menu stays open, and B, Escape or Back returns to main menu
                        // item 5.
                        if (player.menuItem == 1)
                        {
                            player.musicOn = true;
                            MediaPlayer.Play(SONGmissionCritical);
                        }
                        if (player.menuItem == 2)
                        {
                            player.musicOn = false;
                            if (MediaPlayer.State == MediaState.Playing)
                            {
                                MediaPlayer.Stop();
                            }
                        }
                    }

                    else if (player.menu == 1)
                    {
                        FXmenuSelect.Play();
                        player.menu = 7;
                    }

                    else if (player.menu == 7)
                    {
                        FXmenuSelect.Play();
                        player.menu = 1;
                    }

                    else if (player.menu == 8)
                    {
                        // Menu 8 entry 1 ends the program through Game.Exit; entry 2 returns to
                        // main menu item 7.
                        if (player.menuItem == 1)
                        {
                            FXmenuSelect.Play();
                            this.Exit();
                        }
                        if (player.menuItem == 2)
                        {
                            FXmenuSelect.Play();
                            player.menuItem = 7;
                            player.menu = 1;
                            nextMenu();
                        }
                    }

                    // Menu 15 starts the mode in GameType after the 21-update wait. Every branch
                    // marks the player alive, makes the curtain opaque, creates bubble emitters
                    // and starts music if it is on; the setup differs by mode.
                    if (player.menu == 15)
                    {
                        if (player.padTimer > 20)
                        {
                            if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                            {
                                // Normal starts fresh: a new scene with 1000 plants, level 1,
                                // evolution 1, scale 0.2, zero progress and a zeroed survival
                                // clock. The state then becomes Gameplay with message 1 and the
                                // level's entry in FXlevel, which needs an element at index
                                // saveData.level.
                                if (player.GameType == "Normal")
                                {
                                    player.curtainColor.A = 255;
                                    player.isAlive = true;
                                    clearLists();
                                    createPlants(1000);
                                
                                    saveData.level = 1;
                                    player.evolutionLevel = 1;
                                    player.scale = 0.2f;
                                    player.progress = 0;
                                    player.timerSurvivalMinutes = 0;
                                    player.timerSurvivalSeconds = 0;
                                    player.timerSurvivalSplits = 0;

                                    player.GameState = "Gameplay";

                                    createMessage(1, new Vector2(0, 0));
                                    FXlevel[saveData.level].Play();

                                    createBubbleEmitters();
                                              
                                    if (player.musicOn) MediaPlayer.Play(SONGspring);
                                }

                                // Timed had its level, timer and progress set on menu 2. This
                                // branch only restores scale 0.2, resets padTimer, calls
                                // InitiateSave and plays the level sound. Unlike the other two
                                // branches it neither clears the scene nor changes GameState.
                                if (player.GameType == "Timed")
                                {
                                    player.isAlive = true;
                                    player.curtainColor.A = 255;
                                    player.scale = 0.2f;
                                    player.padTimer = 0;
                                    InitiateSave();
                                    FXlevel[saveData.level].Play();

                                    createBubbleEmitters();
                                             
                                    if (player.musicOn) MediaPlayer.Play(SONGspring);
                                }

                                // Survival starts smaller, at scale 0.1. The scene is rebuilt with
                                // 20 createFish(1, 1) calls, fishSpawnSpeed 400, fishRangeVariable
                                // 1, both ramp timers and the survival clock at zero, and evolving
                                // cleared. Message 2 and a different music track mark this mode.
                                if (player.GameType == "Survival")
                                {
                                    player.scale = 0.1f;
                                    player.isAlive = true;
                                    player.curtainColor.A = 255;
                                    player.padTimer = 0;
                                    clearLists();
                                    createPlants(1000);

                                    for (int i = 0; i < 20; i++)
                                    {
                                        createFish(1, 1);
                                    }

                                    player.fishSpawnSpeed = 400;
                                    player.fishRangeVariable = 1;
                                    player.fishSpawnSpeedTimer = 0;
                                    player.fishRangeTimer = 0;
                                    player.isAlive = true;
                                    player.evolving = false;
                                    player.evolutionLevel = 1;
                                    player.timerSurvivalMinutes = 0;
                                    player.timerSurvivalSeconds = 0;
                                    player.timerSurvivalSplits = 0;

                                    player.GameState = "Gameplay";

                                    createMessage(2, new Vector2(0, 0));

                                    createBubbleEmitters();
                                               
                                    if (player.musicOn) MediaPlayer.Play(SONGsharkAttack);
                                }
                            }
                        }
                    }
                    
                    // Menu 10 follows menu 2 in a Timed game. After the 21-update wait, A sets
                    // lives to 2 and opens the fish picker. GameType is set before menu 15 opens
                    // because that menu reads it both to start the game and to choose where B
                    // returns.
                    if (player.menu == 10)
                    {
                        if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                        {
                            if (player.padTimer > 20)
                            {
                                saveData.lives = 2;
                                player.GameType = "Timed";
                                player.padTimer = 0;
                                player.menu = 15;
                                FXchooseFish.Play();
                            }
                        }
                    }

                    // Menu 11 commits to Survival and menu 12 to Normal. Both clear winCondition
                    // and progress and open the fish picker; only the Timed path, at menu 10, sets
                    // saveData.lives on the way.
                    if (player.menu == 11)
                    {
                        if (player.padTimer > 20)
                        {
                            if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                            {
                                player.GameType = "Survival";
                                player.padTimer = 0;
                                player.menu = 15;
                                player.winCondition = 0;
                                player.progress = 0;
                                FXchooseFish.Play();
                            }
                        }
                    }

                    if (player.menu == 12)
                    {
                        if (player.padTimer > 20)
                        {
                            if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                            {
                                player.GameType = "Normal";
                                player.padTimer = 0;
                                player.menu = 15;
                                player.winCondition = 0;
                                player.progress = 0;
                                FXchooseFish.Play();
                            }
                        }
                    }
                }

                // B or Escape backs out of a submenu to the main menu with a fixed cursor entry
                // per menu: 2 to 1, 3 to 2, 4 to 3, 5 to 4, 6 to 5, 7 to 6, 8 to 7, 10 to 1, 11 to
                // 3 and 12 to 4. From the fish picker it returns to the mode screen chosen by
                // GameType. Menu 1 is not listed, so these keys do nothing on the main menu
                // itself.
                if (((currentPadState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B)) || (currentKeyState.IsKeyDown(Keys.Escape) && lastKeyState.IsKeyUp(Keys.Escape))))
                {
                    if (player.menu == 2)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 3)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 2;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 4)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 3;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 5)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 4;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 6)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 5;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 7)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 6;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 8)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 7;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 10)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 11)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 3;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 12)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 4;
                        player.menu = 1;
                        nextMenu();
                    }

                    // These ifs are not else-linked, so their order matters. Menu 15 is tested
                    // after 10, 11 and 12, which means its move back to one of them is not carried
                    // on to the main menu in the same update. Were the 15 block first, one press
                    // would jump from the picker straight to menu 1.
                    if (player.menu == 15)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.padTimer = 0;
                        if (player.GameType == "Normal") player.menu = 12;
                        if (player.GameType == "Survival") player.menu = 11;
                        if (player.GameType == "Timed") player.menu = 10;
                        nextMenu();
                    }
                }

                // The pad's Back button repeats the same mapping and also leaves the main menu for
                // the press-start screen, menu 0. Menu 1 is tested first for the same ordering
                // reason: tested after menu 2, one Back on menu 2 would land on 1 and fall
                // straight through to 0.
                if (((currentPadState.IsButtonDown(Buttons.Back) && lastPadState.IsButtonUp(Buttons.Back))))
                {                    

                    if (player.menu == 1)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.menu = 0;
                        nextMenu();
                    }

                    if (player.menu == 2)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 3)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 2;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 4)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 3;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 5)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 4;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 6)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 5;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 7)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 6;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 8)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 7;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 10)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 11)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 3;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 12)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 4;
                        player.menu = 1;
                        nextMenu();
                    }

                    if (player.menu == 15)
                    {
                        FXmenuSelect.Play();
                        player.menuItem = 1;
                        player.padTimer = 0;
                        if (player.GameType == "Normal") player.menu = 12;
                        if (player.GameType == "Survival") player.menu = 11;
                        if (player.GameType == "Timed") player.menu = 10;
                        nextMenu();
                    }
                }

                //---------------------------------------------------------------
                if (myEnemyFishList.Count < 20)
                {
                    // While fewer than 20 enemy fish exist, createFish is called once per update.
                    // Its type comes from randomizer.Next(1, 6), which returns 1 to 5 because the
                    // upper bound is exclusive.
                    createFish(50, randomizer.Next(1,6));
                }

                if (mySharkList.Count < 3)
                {
                    // Sharks are handled the same way while fewer than 3 exist.
                    createShark(200);
                }

                ///Update bubbles in the game
                createBubbles();
                updateBubbles();
                // The bubbles' trails are aged here too, or they pile up while the menus are open.
                updateAfterEffect();
                // Blood, fish and shark updates run in menus as well, so the background creatures
                // keep moving.
                updateBlood();

                // Update the fishies
                updateFish();

                updateShark();

                // m_Timer advances by the current waterDisturbance each update, and the
                // disturbance decays by 0.001 per update while above 0.04. For example, 0.1 falls
                // to about 0.04 in roughly 60 updates and then stops decaying, so m_Timer keeps
                // moving at that floor rate.
                m_Timer += waterDisturbance;

                if (waterDisturbance > 0.04f)
                {
                    waterDisturbance -= 0.001f;
                }



                camera.Update(gameTime);

                // The states are stored before the Gameplay and later blocks are reached. A press
                // that started a game from menu 15 therefore does not also count as a fresh press
                // there.
                lastPadState = currentPadState;
                lastKeyState = currentKeyState;
            }
           
            // Gameplay runs only while not paused. Because the paused block is earlier in this
            // method, a resume in this update falls straight through to here.
            if (player.GameState == "Gameplay" && !player.gamePaused)
            {
                // The ambient loop is restarted whether it was paused by a menu or the pause
                // screen or had stopped.
                if (FXambientWaterInstance.State == SoundState.Paused || FXambientWaterInstance.State == SoundState.Stopped)
                {
                    FXambientWaterInstance.Play();
                }

                KeyboardState currentKeyState = Keyboard.GetState();
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);


                // CAMERA WORK -------------------------------------------------------

                cameraPosition = player.position;

                // The camera follows the player's X, clamped to [-400, screenWidth + 400], with Y
                // fixed at 360. The player may swim to 900 beyond either screen edge, so near
                // those extremes the camera halts and the player moves off-centre.
                if (cameraPosition.X < -400) cameraPosition.X = -400;
                if (cameraPosition.X > screenWidth + 400) cameraPosition.X = screenWidth + 400;
                cameraPosition.Y = 360;
                camera.Position = -cameraPosition;

                camera.Scale = 1;
                // END CAMERA WORK -------------------------------------------------------


                if (player.isAlive == true && player.isInvulnerable == true)
                {
                    // Invulnerability lasts until invulnerabilityTimer exceeds
                    // invulnerabilityThreshold, counted in updates, and then the colour returns to
                    // white. Until then the colour alternates between white and a blue tint each
                    // time flashTimer passes 10, that is every 11 updates.
                    player.invulnerabilityTimer++;
                    if (player.invulnerabilityTimer > player.invulnerabilityThreshold)
                    {
                        player.isInvulnerable = false;
                        player.color = Color.White;
                    }

                    else
                    {
                        player.flashTimer++;

                        if (player.flashTimer > 10)
                        {
                            player.flashTimer = 0;

                            if (player.flashOn == true)
                            {
                                player.flashOn = false;
                                player.color = Color.White;
                            }

                            else
                            {
                                player.flashOn = true;
                                player.color = new Color(100, 100, 255, 255);
                            }
                        }
                    }
                }



                // A dead player with lives left respawns on a fresh A or Space. Invulnerability
                // restarts, one life is spent, the player moves to (400, 400) and evolution drops
                // to 1.
                if (player.isAlive == false && saveData.lives > 0)
                {
                    if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                    {
                        player.isInvulnerable = true;
                        player.invulnerabilityTimer = 0;

                        if (player.GameType != "Survival")
                        {
                            // Outside Survival, every enemy fish and shark is removed, including
                            // their delete lists, so the respawn happens in an empty sea. Survival
                            // keeps the crowd.
                            myEnemyFishDeleteList.Clear();
                            myEnemyFishList.Clear();
                            mySharkDeleteList.Clear();
                            mySharkList.Clear();
                        }
                        

                        FXboost.Play();

                        FXlevel[saveData.level].Play();

                        saveData.lives -= 1;
                        player.position = new Vector2(400, 400);

                        FXlevelUp.Play();

                        player.evolutionLevel = 1;
                        // Survival keeps the current scale on respawn, while Normal and Timed
                        // shrink back to 0.2.
                        if ((player.GameType == "Normal") || (player.GameType == "Timed"))
                            player.scale = 0.2f;

                        player.progress = 0;
                        // isAlive is set last, so the movement code below runs in this same
                        // update. Since lastPadState and lastKeyState are still from the previous
                        // update, the respawn press also counts there as a boost.
                        player.isAlive = true;
                    }
                }

                // Start or Escape pauses. The rest of this block still completes the current
                // update, and the paused block takes over from the next one.
                if (((currentPadState.IsButtonDown(Buttons.Start) && lastPadState.IsButtonUp(Buttons.Start)) || (currentKeyState.IsKeyDown(Keys.Escape) && lastKeyState.IsKeyUp(Keys.Escape))))
                {
                    player.gamePaused = true;
                    FXmenuSelect.Play();
                }


                // if player is alive movement possible..
                if (player.isAlive == true)
                {
                    // While horizontal speed is beyond maxSpeed, as just after a boost, a copy of
                    // the player's current frame, pose and colour is added to the trail list every
                    // afterEffectThreshold + 1 updates. It has alpha 70 and depth + 0.01.
                    if (player.speed.X > player.maxSpeed || player.speed.X < (-1 * player.maxSpeed))
                    {
                        player.afterEffectTimer++;

                        if (player.afterEffectTimer > player.afterEffectThreshold)
                        {
                            player.afterEffectTimer = 0;

                            afterEffect = new AfterEffect();
                            afterEffect.type = 10;
                            afterEffect.scale = player.scale;
                            afterEffect.origin = player.origin;
                            afterEffect.frame = player.frame;
                            afterEffect.position = player.position;
                            afterEffect.color = player.color;
                            afterEffect.color.A = 70;
                            afterEffect.rotation = player.rotation;
                            afterEffect.depth = player.depth + 0.01f;
                            afterEffect.direction = player.direction;

                            myAfterEffectList.Add(afterEffect);
                        }
                    }

                    // Position moves by last update's speed before this update's input changes it.
                    // speed.Y is subtracted, so positive vertical speed lowers position.Y; the Up
                    // key and a raised stick both add to speed.Y.
                    player.position.Y -= player.speed.Y;
                    player.position.X += player.speed.X;

                    

                    if (currentKeyState.IsKeyDown(Keys.Left))
                    {
                        player.speed.X -= 1 * player.manuveurability;
                    }
                    if (currentKeyState.IsKeyDown(Keys.Right))
                    {
                        player.speed.X += 1 * player.manuveurability;
                    }
                    if (currentKeyState.IsKeyDown(Keys.Up))
                    {
                        player.speed.Y += 1 * player.manuveurability;
                    }
                    if (currentKeyState.IsKeyDown(Keys.Down))
                    {
                        player.speed.Y -= 1 * player.manuveurability;
                    }

                    // The stick adds acceleration proportional to its deflection on top of any
                    // keys, so a key plus a fully deflected stick accelerates twice as fast as
                    // either alone.
                    player.speed.Y += currentPadState.ThumbSticks.Left.Y * player.manuveurability;
                    player.speed.X += currentPadState.ThumbSticks.Left.X * player.manuveurability;

                    // A boost replaces horizontal speed with boostSpeed in the facing direction:
                    // direction 1 gives +boostSpeed and direction 2 gives -boostSpeed. During a
                    // turn, direction 3 or 4, neither branch matches and the press does nothing.
                    // Keyboard and pad are tested separately.
                    if (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))
                    {
                        if (player.direction == 1)
                        {
                            FXboost.Play();
                            player.speed.X = player.boostSpeed;
                        }

                        if (player.direction == 2)
                        {
                            FXboost.Play();
                            player.speed.X = -1 * player.boostSpeed;
                        }
                    }

                    if (currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A))
                    {
                        if (player.direction == 1)
                        {
                            FXboost.Play();
                            player.speed.X = player.boostSpeed;
                        }

                        if (player.direction == 2)
                        {
                            FXboost.Play();
                            player.speed.X = -1 * player.boostSpeed;
                        }
                    }

                    // An enemy fish can eat the player when its scale exceeds the player's by more
                    // than edibleSizeDifference and the player is not invulnerable. Its mouth is
                    // the point scale * 190 ahead of it in its facing direction, with a reach of
                    // scale * 100. Example: a fish at scale 0.5 facing +X at (1000, 300) kills a
                    // player within 50 units of (1095, 300).
                    foreach (EnemyFish enemyFish in myEnemyFishList)
                    {
                        if ((enemyFish.scale - player.edibleSizeDifference) > player.scale && player.isInvulnerable == false)
                        {
                            if (enemyFish.direction == 1)
                            {
                                if (Vector2.Distance(player.position, new Vector2(enemyFish.position.X + (enemyFish.scale * 190), enemyFish.position.Y)) < enemyFish.scale * 100)
                                {
                                    player.depth = enemyFish.depth - 0.0001f;
                                    createBlood(player.position, 15, player.scale);
                                    FXeat.Play();
                                    player.isAlive = false;
                                    // The bite message appears just above the attacker's mouth;
                                    // randomizer.Next(3, 6) picks message 3, 4 or 5.
                                    createMessage(randomizer.Next(3, 6), new Vector2(enemyFish.position.X + (enemyFish.scale * 190), enemyFish.position.Y - 20));
                                    setVibration(1.0f, 0.0f, 12);
                                }
                            }
                            if (enemyFish.direction == 2)
                            {
                                if (Vector2.Distance(player.position, new Vector2(enemyFish.position.X - (enemyFish.scale * 190), enemyFish.position.Y)) < enemyFish.scale * 100)
                                {
                                    player.depth = enemyFish.depth - 0.0001f;
                                    createBlood(player.position, 15, player.scale);
                                    FXeat.Play();
                                    player.isAlive = false;
                                    createMessage(randomizer.Next(3, 6), new Vector2(enemyFish.position.X - (enemyFish.scale * 190), enemyFish.position.Y - 20));
                                    setVibration(1.0f, 0.0f, 12);
                                }
                            }
                        }
                    }

                    // Sharks use the same test with the mouth 220 * scale ahead and a reach of 70
                    // * scale. They pass 20 instead of 12 as the last setVibration argument.
                    foreach (Shark shark in mySharkList)
                    {
                        if ((shark.scale - player.edibleSizeDifference) > player.scale && player.isInvulnerable == false)
                        {
                            if (shark.direction == 1)
                            {
                                if (Vector2.Distance(player.position, new Vector2(shark.position.X + (shark.scale * 220), shark.position.Y)) < shark.scale * 70)
                                {
                                    player.depth = shark.depth - 0.0001f;
                                    createBlood(player.position, 15, player.scale);
                                    FXeat.Play();
                                    player.isAlive = false;
                                    createMessage(randomizer.Next(3, 6), new Vector2(shark.position.X + (shark.scale * 220), shark.position.Y - 20));
                                    setVibration(1.0f, 0.0f, 20);
                                }
                            }
                            if (shark.direction == 2)
                            {
                                if (Vector2.Distance(player.position, new Vector2(shark.position.X - (shark.scale * 220), shark.position.Y)) < shark.scale * 70)
                                {
                                    player.depth = shark.depth - 0.0001f;
                                    createBlood(player.position, 15, player.scale);
                                    FXeat.Play();
                                    player.isAlive = false;
                                    createMessage(randomizer.Next(3, 6), new Vector2(shark.position.X - (shark.scale * 220), shark.position.Y - 20));
                                    setVibration(1.0f, 0.0f, 20);
                                }
                            }
                        }
                    }

                    // Only a player above scale 0.6 can eat sharks; Survival caps scale at 0.7, so
                    // there the window is between 0.6 and 0.7. The player's mouth sits 190 * scale
                    // ahead with a reach of 100 * scale, and sharks already flagged as eaten are
                    // skipped. A bite only sets isEaten and shows the bite message followed by
                    // message 11.
                    foreach (Shark shark in mySharkList)
                    {
                        if (player.scale > 0.6f && shark.isEaten == false)
                        {
                            if (player.direction == 1)
                            {
                                if (Vector2.Distance(shark.position, new Vector2(player.position.X + (player.scale * 190), player.position.Y)) < player.scale * 100)
                                {
                                    shark.depth = player.depth - 0.0001f;
                                    shark.isEaten = true;
                                    FXeat.Play();
                                    createBlood(shark.position, 15, shark.scale);
                                    createMessage(randomizer.Next(3, 6), new Vector2(player.position.X + (player.scale * 190), player.position.Y - 20));

                                    createMessage(11, new Vector2(0, 0));
                                }
                            }
                            if (player.direction == 2)
                            {
                                if (Vector2.Distance(shark.position, new Vector2(player.position.X - (player.scale * 190), player.position.Y)) < player.scale * 100)
                                {
                                    shark.isEaten = true;
                                    shark.depth = player.depth - 0.0001f;
                                    FXeat.Play();
                                    createBlood(shark.position, 15, shark.scale);
                                    createMessage(randomizer.Next(3, 6), new Vector2(player.position.X - (player.scale * 190), player.position.Y - 20));

                                    createMessage(11, new Vector2(0, 0));
                                }
                            }
                        }
                    }

                    // A fish is edible when it is smaller than the player by more than
                    // edibleSizeDifference and not yet eaten. The reach here is 90 * scale instead
                    // of 100. Example: a player at scale 0.3 facing +X bites fish within 27 units
                    // of the point 57 ahead of it.
                    foreach (EnemyFish enemyFish in myEnemyFishList)
                    {
                        if ((enemyFish.scale) < player.scale - player.edibleSizeDifference && enemyFish.isEaten == false)
                        {
                            if (player.direction == 1)
                            {
                                if (Vector2.Distance(enemyFish.position, new Vector2(player.position.X + (player.scale * 190), player.position.Y)) < player.scale * 90)
                                {
                                    enemyFish.depth = player.depth - 0.0001f;
                                    enemyFish.isEaten = true;

                                    // A bite adds the fish's points to progress, which drives
                                    // evolution and the win at 100 in Normal and Timed.
                                    player.progress += enemyFish.points;

                                    FXeat.Play();
                                    createBlood(enemyFish.position, 10, enemyFish.scale);
                                    createMessage(randomizer.Next(3, 6), new Vector2(player.position.X + (player.scale * 190), player.position.Y - 20));

                                    // Fish types 1 to 5 map to messages 7 to 11 in order; other
                                    // types show only the bite message.
                                    if (enemyFish.type == 1) createMessage(7, new Vector2(0, 0));
                                    if (enemyFish.type == 2) createMessage(8, new Vector2(0, 0));
                                    if (enemyFish.type == 3) createMessage(9, new Vector2(0, 0));
                                    if (enemyFish.type == 4) createMessage(10, new Vector2(0, 0));
                                    if (enemyFish.type == 5) createMessage(11, new Vector2(0, 0));

                                    // Each fish eaten in Survival adds 5 seconds to the survival
                                    // clock; the clock code below carries any overflow into
                                    // minutes.
                                    if(player.GameType == "Survival") player.timerSurvivalSeconds += 5;

                                    setVibration(0.5f, 0.0f, 10);
                                }
                            }
                            if (player.direction == 2)
                            {
                                if (Vector2.Distance(enemyFish.position, new Vector2(player.position.X - (player.scale * 190), player.position.Y)) < player.scale * 90)
                                {
                                    enemyFish.isEaten = true;
                                    enemyFish.depth = player.depth - 0.0001f;

                                    player.progress += enemyFish.points;

                                    FXeat.Play();
                                    createBlood(enemyFish.position, 10, enemyFish.scale);
                                    createMessage(randomizer.Next(3, 6), new Vector2(player.position.X - (player.scale * 190), player.position.Y - 20));

                                    if (enemyFish.type == 1) createMessage(7, new Vector2(0, 0));
                                    if (enemyFish.type == 2) createMessage(8, new Vector2(0, 0));
                                    if (enemyFish.type == 3) createMessage(9, new Vector2(0, 0));
                                    if (enemyFish.type == 4) createMessage(10, new Vector2(0, 0));
                                    if (enemyFish.type == 5) createMessage(11, new Vector2(0, 0));

                                    if (player.GameType == "Survival") player.timerSurvivalSeconds += 5;

                                    setVibration(0.5f, 0.0f, 10);
                                }
                            }
                        }
                    }
                }


                // Holding a direction advances the swim animation. With no input on an axis, water
                // resistance pulls that speed component toward zero, but only while it is beyond
                // ±0.1, so drift ends inside that band rather than exactly at zero. Up and Down
                // each add a frame, so a diagonal input advances the animation twice per update.
                if (player.isAlive == true)
                {
                    if (currentPadState.ThumbSticks.Left.Y > 0.2 || currentKeyState.IsKeyDown(Keys.Up))
                    {
                        player.frame += 1;
                    }
                    else
                    {
                        if (player.speed.Y > 0.1f)
                        {
                            player.speed.Y -= player.waterResistance;
                        }
                    }

                    if (currentPadState.ThumbSticks.Left.Y < -0.2 || currentKeyState.IsKeyDown(Keys.Down))
                    {
                        player.frame += 1;
                    }
                    else
                    {
                        if (player.speed.Y < -0.1f)
                        {
                            player.speed.Y += player.waterResistance;
                        }
                    }

                    // Pushing right while facing left (direction 2) starts a turn: direction 4
                    // with the turn animation from frame 1. Pushing right while already facing
                    // right only advances the swim frame. Left mirrors this, with direction 3
                    // turning into 2.
                    if (currentPadState.ThumbSticks.Left.X > 0.2 || currentKeyState.IsKeyDown(Keys.Right))
                    {
                        if (player.direction == 2)
                        {
                            player.direction = 4;
                            player.frameTimer = 0;
                            player.frame = 1;
                        }

                        if (player.direction == 1)
                        {
                            player.frame += 1;
                        }
                    }
                    else
                    {
                        if (player.speed.X > 0.1f)
                        {
                            player.speed.X -= player.waterResistance;
                        }
                    }

                    if (currentPadState.ThumbSticks.Left.X < -0.2 || currentKeyState.IsKeyDown(Keys.Left))
                    {
                        if (player.direction == 1)
                        {
                            player.direction = 3;
                            player.frameTimer = 0;
                            player.frame = 1;
                        }

                        if (player.direction == 2)
                        {
                            player.frame += 1;
                        }
                    }
                    else
                    {
                        if (player.speed.X < -0.1f)
                        {
                            player.speed.X += player.waterResistance;
                        }
                    }
                }

                // Swim frames cycle from 1 to 29. A turn instead advances one frame per
                // frameThreshold updates and, after frame 9, settles into the new facing: 4
                // becomes 1 and 3 becomes 2. Example with frameThreshold 3: going from frame 1
                // past 9 takes 27 updates.
                if (player.isAlive == true)
                {
                    if (player.direction == 1 || player.direction == 2)
                    {
                        if (player.frame > 29) player.frame = 1;
                    }

                    if (player.direction == 4)
                    {
                        player.frameTimer++;

                        if (player.frameTimer >= player.frameThreshold)
                        {
                            player.frameTimer = 0;
                            player.frame += 1;
                        }

                        if (player.frame > 9)
                        {
                            player.direction = 1;
                            player.frame = 1;
                        }
                    }

                    if (player.direction == 3)
                    {
                        player.frameTimer++;

                        if (player.frameTimer >= player.frameThreshold)
                        {
                            player.frameTimer = 0;
                            player.frame += 1;
                        }

                        if (player.frame > 9)
                        {
                            player.direction = 2;
                            player.frame = 1;
                        }
                    }

                    // Speed beyond maxSpeed is not clipped but reduced by manuveurability per
                    // update. A boost therefore bleeds off over several updates instead of
                    // snapping back.
                    if (player.speed.X > player.maxSpeed) player.speed.X -= player.manuveurability;
                    if (player.speed.X < (-1 * player.maxSpeed)) player.speed.X += player.manuveurability;
                    if (player.speed.Y > player.maxSpeed) player.speed.Y -= player.manuveurability;
                    if (player.speed.Y < (-1 * player.maxSpeed)) player.speed.Y += player.manuveurability;

                    // The player stays between 900 units left of the screen and 900 units right of
                    // it, and between 0 and screenHeight vertically.
                    if (player.position.X < -900) player.position.X = -900;
                    if (player.position.X > screenWidth + 900) player.position.X = screenWidth + 900;

                    if (player.position.Y < 0) player.position.Y = 0;
                    if (player.position.Y > screenHeight) player.position.Y = screenHeight;
                }

                if (player.GameType == "Survival")
                {
                    // Survival ends as a defeat, winCondition 2, once the last life is gone and
                    // the player is dead.
                    if (saveData.lives == 0 && player.isAlive == false)
                    {
                        FXwhale.Play();
                        saveData.lives = 0;
                        player.GameState = "Debriefing";
                        player.winCondition = 2;
                        MediaPlayer.Stop();
                    }

                    // Survival growth is capped at 0.7.
                    if (player.scale > 0.7f) player.scale = 0.7f;

                    // Difficulty ramps with time. Every 501 updates fishSpawnSpeed drops by 1, and
                    // every 5001 updates fishRangeVariable rises by 1, up to 6.
                    player.fishSpawnSpeedTimer++;
                    if (player.fishSpawnSpeedTimer > 500)
                    {
                        player.fishSpawnSpeedTimer = 0;
                        player.fishSpawnSpeed -= 1;
                    }

                    player.fishRangeTimer++;
                    if (player.fishRangeTimer > 5000)
                    {
                        player.fishRangeTimer = 0;
                        player.fishRangeVariable ++;
                    }

                    if (player.fishRangeVariable > 6) player.fishRangeVariable = 6;

                    // The fish cap uses integer division, 20 * (fishRangeVariable / 2). A value of
                    // 1 gives 0, so no fish are added until it reaches 2; 2 and 3 allow 20, 4 and
                    // 5 allow 40, and 6 allows 60. The type comes from Next(1, fishRangeVariable),
                    // so it runs 1 to fishRangeVariable - 1.
                    if (myEnemyFishList.Count < (20 * (player.fishRangeVariable /2)))
                    {
                        createFish(player.fishSpawnSpeed, randomizer.Next(1, player.fishRangeVariable));
                    }

                    // createShark is called every update with fishSpawnSpeed * 3 and no
                    // shark-count limit here, so that argument shrinks as the ramp lowers
                    // fishSpawnSpeed.
                    createShark(player.fishSpawnSpeed * 3);

                    // The player slowly grows by 0.000005 per update; from the starting 0.1 it
                    // reaches the 0.7 cap after 120,000 updates.
                    if(!player.gamePaused) player.scale += 0.000005f;

                    player.evolutionLevel = 1;
                    if (player.isAlive == true)
                    {
                        // The survival clock only runs while the player is alive. Splits roll into
                        // a second at 60. Seconds are reduced by 60 rather than zeroed because
                        // eating adds 5 at a time, so 58 + 5 = 63 becomes one more minute and 3
                        // seconds.
                        player.timerSurvivalSplits ++;

                        if (player.timerSurvivalSplits > 59)
                        {
                            player.timerSurvivalSplits = 0;
                            player.timerSurvivalSeconds ++;
                        }

                        if (player.timerSurvivalSeconds > 59)
                        {
                            player.timerSurvivalSeconds -= 60;
                            player.timerSurvivalMinutes ++;
                        }

                        // Surviving 20 minutes of clock time wins, winCondition 1.
                        if (player.timerSurvivalMinutes >= 20)
                        {
                            FXrooster.Play();
                            player.GameState = "Debriefing";
                            player.winCondition = 1;
                            MediaPlayer.Stop();
                        }
                    }
                }

                // Timed counts down one second per 60 updates and loses, winCondition 2, once
                // seconds drop below 1. Example: at 1 second and 59 splits, the next update sets
                // splits to 0 and seconds to 0 and ends the round.
                if (player.GameType == "Timed")
                {
                    player.timerNormalSplits ++;

                    if (player.timerNormalSplits > 59)
                    {
                        player.timerNormalSplits = 0;
                        player.timerNormalSeconds --;
                    }

                    if (player.timerNormalSeconds < 1)
                    {
                        FXwhale.Play();
                        player.winCondition = 2;
                        player.GameState = "Debriefing";
                        MediaPlayer.Stop();
                    }
                }

                // Normal and Timed share the level, evolution and spawn rules. A level number
                // beyond numberOfLevels counts as winning the game.
                if (player.GameType == "Normal" || player.GameType == "Timed")
                {
                    // if player completes all levels...
                    if (saveData.level > player.numberOfLevels)
                    {
                        FXrooster.Play();
                        player.GameState = "Debriefing";
                        player.winCondition = 1;
                        MediaPlayer.Stop();
                    }

                    // evolutionLevel is recomputed from progress on every update, so a step taken
                    // inside the growth code below lasts only until the next update unless
                    // progress supports it. These tests overwrite each other in order, so the
                    // targets must ascend. They hold the values the level controller wrote on the
                    // previous update.
                    if (player.progress >= saveData.target1) player.evolutionLevel = 2;
                    if (player.progress >= saveData.target2) player.evolutionLevel = 3;
                    if (player.progress >= saveData.target3) player.evolutionLevel = 4;
                    if (player.progress >= saveData.target4) player.evolutionLevel = 5;
                    if (player.progress >= saveData.target5) player.evolutionLevel = 6;


                    // Growth starts when scale is below the size for the current evolution level:
                    // 0.2, 0.25, 0.3, 0.4, 0.5 and 0.6 for levels 1 to 6. Level 1 only needs
                    // progress >= 0, so a player below 0.2 at that level regrows whatever its
                    // progress. The level-up sound and message 6 mark the start.
                    if (player.evolutionLevel == 1 && player.progress >= 0 && player.scale < 0.2 && player.evolving == false)
                    {
                        player.evolving = true;
                        FXlevelUp.Play();
                        createMessage(6, new Vector2(0, 0));
                    }

                    if (player.evolutionLevel == 2 && player.progress > saveData.target1 && player.scale < 0.25 && player.evolving == false)
                    {
                        player.evolving = true;
                        FXlevelUp.Play();
                        createMessage(6, new Vector2(0, 0));
                    }

                    if (player.evolutionLevel == 3 && player.progress > saveData.target2 && player.scale < 0.3 && player.evolving == false)
                    {
                        player.evolving = true;
                        FXlevelUp.Play();
                        createMessage(6, new Vector2(0, 0));
                    }

                    if (player.evolutionLevel == 4 && player.progress > saveData.target3 && player.scale < 0.4 && player.evolving == false)
                    {
                        player.evolving = true;
                        FXlevelUp.Play();
                        createMessage(6, new Vector2(0, 0));
                    }

                    if (player.evolutionLevel == 5 && player.progress > saveData.target4 && player.scale < 0.5 && player.evolving == false)
                    {
                        player.evolving = true;
                        FXlevelUp.Play();
                        createMessage(6, new Vector2(0, 0));
                    }

                    if (player.evolutionLevel == 6 && player.progress > saveData.target5 && player.scale < 0.6 && player.evolving == false)
                    {
                        player.evolving = true;
                        FXlevelUp.Play();
                        createMessage(6, new Vector2(0, 0));
                    }

                    // While evolving, scale grows by 0.005 per update until it reaches the current
                    // level's size, then evolutionLevel steps up and evolving is cleared. From 0.2
                    // at level 2, about 10 updates reach 0.25. The inner ifs are not else-linked
                    // and do not recheck evolving, so the update that finishes one stage also
                    // applies one step of the next.
                    if (player.evolving == true)
                    {
                        if (player.evolutionLevel == 1)
                        {
                            player.scale += 0.005f;
                            if (player.scale >= 0.2)
                            {
                                player.evolutionLevel = 2;
                                player.evolving = false;
                            }
                        }

                        if (player.evolutionLevel == 2)
                        {
                            player.scale += 0.005f;
                            if (player.scale >= 0.25)
                            {
                                player.evolutionLevel = 3;
                                player.evolving = false;
                            }
                        }

                        if (player.evolutionLevel == 3)
                        {
                            player.scale += 0.005f;
                            if (player.scale >= 0.3)
                            {
                                player.evolutionLevel = 4;
                                player.evolving = false;
                            }
                        }

                        if (player.evolutionLevel == 4)
                        {
                            player.scale += 0.005f;
                            if (player.scale >= 0.4)
                            {
                                player.evolutionLevel = 5;
                                player.evolving = false;
                            }
                        }

                        if (player.evolutionLevel == 5)
                        {
                            player.scale += 0.005f;
                            if (player.scale >= 0.5)
                            {
                                player.evolutionLevel = 6;
                                player.evolving = false;
                            }
                        }

                        if (player.evolutionLevel == 6)
                        {
                            player.scale += 0.005f;
                            if (player.scale >= 0.6)
                            {
                                player.evolutionLevel = 7;
                                player.evolving = false;
                            }
                        }
                    }
                }


                if (player.GameType == "Timed" || player.GameType == "Normal")
                {
                    // In Normal and Timed, losing the last life ends the round as a defeat.
                    if (saveData.lives == 0 && player.isAlive == false)
                    {
                        FXwhale.Play();
                        saveData.lives = 0;
                        player.GameState = "Debriefing";
                        player.winCondition = 2;
                        MediaPlayer.Stop();
                    }

                    // createPickup gets an argument that grows with the level: level / 2 * 1000,
                    // truncated, which is 500 at level 1, 1500 at level 3 and 6000 at level 12.
                    createPickup((int)((saveData.level / 2f) * 1000));

                    // BEGIN LEVEL CONTROLLER ---------------------------------------------------------------

                    if (saveData.level == 1)
                    {
                        // Each level keeps its fish below its own cap, 15 here and 40 by level 12,
                        // with one createFish call per fish type per update. Each call re-checks
                        // the count, so once the cap is reached the remaining types are skipped
                        // that update. Each level also makes one createShark call and writes the
                        // five evolution targets.
                        if (myEnemyFishList.Count < 15)
                        {
                            createFish(80, 1);
                        }

                        if (myEnemyFishList.Count < 15)
                        {
                            createFish(320, 2);
                        }

                        // The createShark argument falls as the levels rise: 5000 here, 1500 by
                        // level 7, and 100 or 50 on the shark-heavy levels 9, 11 and 12.
                        createShark(5000);

                        // A target of 2000 is far above the 100 at which progress is capped and
                        // the round won, so it closes that evolution stage for the level. Level 1
                        // therefore allows only the first step, at 50 points.
                        saveData.target1 = 50;
                        saveData.target2 = 2000;
                        saveData.target3 = 2000;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 2)
                    {
                        if (myEnemyFishList.Count < 18)
                        {
                            createFish(70, 1);
                        }

                        if (myEnemyFishList.Count < 18)
                        {
                            createFish(320, 2);
                        }

                        if (myEnemyFishList.Count < 18)
                        {
                            // Level 2 adds fish type 3 to the mix.
                            createFish(600, 3);
                        }

                        createShark(4500);

                        saveData.target1 = 40;
                        saveData.target2 = 80;
                        saveData.target3 = 2000;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 3)
                    {
                        if (myEnemyFishList.Count < 20)
                        {
                            createFish(80, 1);
                        }

                        if (myEnemyFishList.Count < 20)
                        {
                            createFish(350, 2);
                        }

                        if (myEnemyFishList.Count < 20)
                        {
                            createFish(550, 3);
                        }

                        createShark(4000);

                        saveData.target1 = 50;
                        saveData.target2 = 100;
                        saveData.target3 = 2000;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 4)
                    {
                        if (myEnemyFishList.Count < 22)
                        {
                            createFish(100, 1);
                        }

                        if (myEnemyFishList.Count < 22)
                        {
                            createFish(350, 2);
                        }

                        if (myEnemyFishList.Count < 22)
                        {
                            createFish(500, 3);
                        }

                        createShark(3500);

                        saveData.target1 = 25;
                        saveData.target2 = 50;
                        saveData.target3 = 75;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 5)
                    {
                        if (myEnemyFishList.Count < 25)
                        {
                            createFish(80, 1);
                        }

                        if (myEnemyFishList.Count < 25)
                        {
                            createFish(300, 2);
                        }

                        if (myEnemyFishList.Count < 25)
                        {
                            createFish(450, 3);
                        }

                        if (myEnemyFishList.Count < 25)
                        {
                            // Level 5 adds fish type 4.
                            createFish(600, 4);
                        }

                        createShark(3000);

                        saveData.target1 = 25;
                        saveData.target2 = 50;
                        saveData.target3 = 75;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 6)
                    {
                        if (myEnemyFishList.Count < 28)
                        {
                            createFish(100, 1);
                        }

                        if (myEnemyFishList.Count < 28)
                        {
                            createFish(300, 2);
                        }

                        if (myEnemyFishList.Count < 28)
                        {
                            createFish(400, 3);
                        }

                        if (myEnemyFishList.Count < 28)
                        {
                            createFish(500, 4);
                        }

                        createShark(2500);

                        saveData.target1 = 20;
                        saveData.target2 = 40;
                        saveData.target3 = 60;
                        saveData.target4 = 80;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 7)
                    {
                        if (myEnemyFishList.Count < 30)
                        {
                            createFish(120, 1);
                        }

                        if (myEnemyFishList.Count < 30)
                        {
                            createFish(300, 2);
                        }

                        if (myEnemyFishList.Count < 30)
                        {
                            createFish(400, 3);
                        }

                        if (myEnemyFishList.Count < 30)
                        {
                            createFish(500, 4);
                        }

                        createShark(1500);

                        saveData.target1 = 20;
                        saveData.target2 = 40;
                        saveData.target3 = 60;
                        saveData.target4 = 80;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 8)
                    {
                        if (myEnemyFishList.Count < 32)
                        {
                            // Level 8 leaves out type 2 and is the first level whose five targets
                            // all lie below 100, so the whole evolution chain can be climbed.
                            createFish(30, 1);
                        }

                        if (myEnemyFishList.Count < 32)
                        {
                            createFish(300, 3);
                        }

                        if (myEnemyFishList.Count < 32)
                        {
                            createFish(400, 4);
                        }

                        createShark(1500);

                        saveData.target1 = 15;
                        saveData.target2 = 30;
                        saveData.target3 = 50;
                        saveData.target4 = 70;
                        saveData.target5 = 85;
                    }

                    if (saveData.level == 9)
                    {
                        // Levels 9 and 11 spawn sharks only, and every target is 2000. They are
                        // won by lasting until both seconds and splits reach 0. In Timed mode the
                        // countdown block above has already set winCondition 2 in that same
                        // update; this later assignment leaves it at 1.
                        if (player.timerNormalSeconds <= 0 && player.timerNormalSplits <= 0)
                        {
                            FXrooster.Play();
                            player.winCondition = 1;
                            player.GameState = "Debriefing";
                            MediaPlayer.Stop();
                        }

                        createShark(100);
                    
                        saveData.target1 = 2000;
                        saveData.target2 = 2000;
                        saveData.target3 = 2000;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 10)
                    {
                        if (myEnemyFishList.Count < 35)
                        {
                            createFish(100, 1);
                        }

                        if (myEnemyFishList.Count < 35)
                        {
                            createFish(300, 2);
                        }

                        if (myEnemyFishList.Count < 35)
                        {
                            createFish(350, 3);
                        }

                        if (myEnemyFishList.Count < 35)
                        {
                            createFish(450, 4);
                        }

                        if (myEnemyFishList.Count < 35)
                        {
                            // Level 10 is the first to add fish type 5.
                            createFish(550, 5);
                        }

                        createShark(1000);

                        saveData.target1 = 100;
                        saveData.target2 = 2000;
                        saveData.target3 = 2000;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 11)
                    {
                        if (player.timerNormalSeconds <= 0 && player.timerNormalSplits <= 0)
                        {
                            FXrooster.Play();
                            player.winCondition = 1;
                            player.GameState = "Debriefing";
                            MediaPlayer.Stop();
                        }

                        createShark(50);

                        saveData.target1 = 2000;
                        saveData.target2 = 2000;
                        saveData.target3 = 2000;
                        saveData.target4 = 2000;
                        saveData.target5 = 2000;
                    }

                    if (saveData.level == 12)
                    {
                        if (myEnemyFishList.Count < 40)
                        {
                            createFish(40, 1);
                        }

                        if (myEnemyFishList.Count < 40)
                        {
                            createFish(320, 2);
                        }

                        if (myEnemyFishList.Count < 40)
                        {
                            createFish(440, 3);
                        }

                        if (myEnemyFishList.Count < 40)
                        {
                            createFish(540, 4);
                        }

                        if (myEnemyFishList.Count < 40)
                        {
                            createFish(640, 5);
                        }

                        createShark(100);

                        saveData.target1 = 40;
                        saveData.target2 = 50;
                        saveData.target3 = 60;
                        saveData.target4 = 70;
                        saveData.target5 = 80;
                    }
                }


                // Normal and Timed both clamp progress to 100 and win at 100, so any overshoot
                // from several bites in one update is not carried over.
                if (player.GameType == "Normal")
                {
                    if (player.progress > 100)
                    {
                        player.progress = 100;
                    }

                    if (player.progress >= 100)
                    {
                        FXrooster.Play();
                        player.GameState = "Debriefing";
                        player.winCondition = 1;
                        MediaPlayer.Stop();
                    }
                }

                if (player.GameType == "Timed")
                {
                    if (player.progress > 100)
                    {
                        player.progress = 100;
                    }

                    if (player.progress >= 100)
                    {
                        FXrooster.Play();
                        player.GameState = "Debriefing";
                        player.winCondition = 1;
                        MediaPlayer.Stop();
                    }
                }

                // update input settings //////
                lastPadState = currentPadState;
                // The states are stored before the Debriefing block runs, so an update that ends
                // the round cannot also count the same press as a fresh one there.
                lastKeyState = currentKeyState;
                // ---------------------------

                m_Timer += waterDisturbance;
                if (waterDisturbance > 0.04f) waterDisturbance -= 0.001f;

                // The scene updates run after input and rules. Unlike in the menu, messages and
                // pickups are also updated here.
                createBubbles();
                updateBubbles();
                updateShark();

                updateFish();
                updateBlood();
                updateMessages();
                updateAfterEffect();
                updatePickups();

                camera.Update(gameTime);
            }

            // TrialScreen waits for a fresh A or Space, then returns to the main menu with the
            // cursor on the unlock entry, item 8.
            if (player.GameState == "TrialScreen")
            {
                KeyboardState currentKeyState = Keyboard.GetState();
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);

                if ((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)))
                {
                    FXmenuSelect.Play();
                    player.GameState = "Menu";
                    player.menu = 1;
                    player.menuItem = 8;
                }

                if ((currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space)))
                {
                    FXmenuSelect.Play();
                    player.GameState = "Menu";
                    player.menu = 1;
                    player.menuItem = 8;
                }


                if (myEnemyFishList.Count < 20)
                {
                    // Meanwhile the background is refilled like the menu's, but with
                    // createFish(50, 16) and up to three sharks.
                    createFish(50, 16);
                }

                if (mySharkList.Count < 3)
                {
                    createShark(200);
                }

                ///Update bubbles in the game
                createBubbles();
                updateBubbles();
                updateBlood();
                
                // Update the fishies
                updateFish();

                updateShark();

                m_Timer += waterDisturbance;

                if (waterDisturbance > 0.04f)
                {
                    waterDisturbance -= 0.001f;
                }

                camera.Update(gameTime);

                lastPadState = currentPadState;
                lastKeyState = currentKeyState;
            }

            // Debriefing acts on A only for Normal and Timed; B or Escape works for every mode.
            if (player.GameState == "Debriefing")
            {
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);
                KeyboardState currentKeyState = Keyboard.GetState();

                if (((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space))))
                {
                    if (player.GameType == "Normal" || player.GameType == "Timed")
                    {

                        if (player.winCondition == 1)
                        {
                            // After a win in trial mode, finishing level 2 leads to the trial
                            // screen instead of the next level.
                            if (Guide.IsTrialMode == true && saveData.level == 2)
                            {
                                FXmenuSelect.Play();
                                player.GameState = "TrialScreen";
                                if (player.musicOn) MediaPlayer.Play(SONGmissionCritical);
                            }
                            else
                            {
                                // Advancing rebuilds the scene and gives the player
                                // invulnerability, 240 seconds, zero progress, scale 0.2 and 2
                                // lives. The level number is raised before InitiateSave is called.
                                if (saveData.level < player.numberOfLevels)
                                {
                                    FXmenuSelect.Play();
                                    player.isAlive = true;
                                    player.isInvulnerable = true;
                                    player.invulnerabilityTimer = 0;
                                    player.winCondition = 0;
                                    clearLists();
                                    createBubbleEmitters();
                                    createPlants(1000);

                                    createMessage(1, new Vector2(0, 0));

                                    player.curtainColor.A = 255;

                                    player.timerNormalSplits = 0;
                                    player.timerNormalSeconds = 240;
                                    player.progress = 0;
                                    player.evolutionLevel = 1;
                                    player.scale = 0.2f;
                                    saveData.lives = 2;
                                    saveData.level ++;
                                    InitiateSave();

                                    // FXlevel is indexed by the new level, so it needs an element
                                    // for every level up to numberOfLevels.
                                    FXlevel[saveData.level].Play();

                                    player.GameState = "Gameplay";

                                    // Levels 9 and 11, the shark-only rounds, get the other music
                                    // track.
                                    if (saveData.level == 9 || saveData.level == 11)
                                    {
                                        if (player.musicOn) MediaPlayer.Play(SONGsharkAttack);
                                    }
                                    else
                                    {
                                        if (player.musicOn) MediaPlayer.Play(SONGspring);
                                    }
                                }
                                else
                                {
                                    // At the last level the same reset is done and InitiateSave
                                    // called without raising the level, and the state moves to
                                    // WinGame instead of Gameplay.
                                    if (saveData.level >= player.numberOfLevels || player.GameState == "Survival" && player.winCondition == 1)
                                    {
                                        FXmenuSelect.Play();
                                        player.isAlive = true;
                                        player.invulnerabilityTimer = 0;
                                        player.isInvulnerable = true;
                                        player.winCondition = 0;
                                        clearLists();
                                        createBubbleEmitters();
                                        createPlants(1000);

                                        createMessage(1, new Vector2(0, 0));

                                        player.curtainColor.A = 255;

                                        player.timerNormalSplits = 0;
                                        player.timerNormalSeconds = 240;
                                        player.progress = 0;
                                        player.evolutionLevel = 1;
                                        player.scale = 0.2f;
                                        saveData.lives = 2;
                                        InitiateSave();

                                        player.GameState = "WinGame";

                                        if (player.musicOn) MediaPlayer.Play(SONGmissionCritical);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A defeat, winCondition 2, replays the same level with a fresh scene
                            // and 2 lives; the level number is unchanged and no save is made.
                            if (player.winCondition == 2)
                            {
                                FXmenuSelect.Play();
                                player.isAlive = true;
                                player.isInvulnerable = true;
                                player.invulnerabilityTimer = 0;
                                player.winCondition = 0;
                                clearLists();
                                createBubbleEmitters();
                                createPlants(1000);

                                createMessage(1, new Vector2(0, 0));

                                player.curtainColor.A = 255;

                                player.timerNormalSplits = 0;
                                player.timerNormalSeconds = 240;
                                player.progress = 0;
                                player.evolutionLevel = 1;
                                player.scale = 0.2f;
                                saveData.lives = 2;

                                FXlevel[saveData.level].Play();

                                player.GameState = "Gameplay";

                                if (saveData.level == 9 || saveData.level == 11)
                                {
                                    if (player.musicOn) MediaPlayer.Play(SONGsharkAttack);
                                }
                                else
                                {
                                    if (player.musicOn) MediaPlayer.Play(SONGspring);
                                }
                            }
                            else
                            {
                                FXmenuSelect.Play();
                                // Any other winCondition returns to the main menu on item 1.
                                player.GameState = "Menu";
                                player.menu = 1;
                                player.menuItem = 1;
                                if (player.musicOn) MediaPlayer.Play(SONGmissionCritical);
                            }
                        }
                    }
                }

                // B or Escape leaves any debriefing for the main menu with the cursor on item 2.
                // The background scene is rebuilt and the curtain set opaque so the menu fades in.
                if (((currentPadState.IsButtonDown(Buttons.B) && lastPadState.IsButtonUp(Buttons.B)) || (currentKeyState.IsKeyDown(Keys.Escape) && lastKeyState.IsKeyUp(Keys.Escape))))
                {
                    FXmenuSelect.Play();
                    player.winCondition = 0;
                    clearLists();
                    createBubbleEmitters();
                    createPlants(1000);

                    player.curtainColor.A = 255;

                    player.menu = 1;
                    player.menuItem = 2;
                    player.GameState = "Menu";
                    if (player.musicOn) MediaPlayer.Play(SONGmissionCritical);
                }

                lastKeyState = currentKeyState;
                lastPadState = currentPadState;
            }

            if (player.GameState == "WinGame")
            {
                GamePadState currentPadState = GamePad.GetState(controllingPlayer);
                KeyboardState currentKeyState = Keyboard.GetState();

                if ((currentPadState.IsButtonDown(Buttons.A) && lastPadState.IsButtonUp(Buttons.A)) || (currentKeyState.IsKeyDown(Keys.Space) && lastKeyState.IsKeyUp(Keys.Space)))
                {
                    FXmenuSelect.Play();
                    player.GameState = "Menu";
                    player.menu = 1;
                    player.menuItem = 1;
                }

                // WinGame keeps isAlive false on every update until a fresh A or Space returns to
                // the main menu.
                player.isAlive = false;

                // Its background is refilled like the trial screen's, with createFish(50, 16) and
                // up to three sharks.
                if (myEnemyFishList.Count < 20)
                {
                    createFish(50, 16);
                }

                if (mySharkList.Count < 3)
                {
                    createShark(200);
                }

                ///Update bubbles in the game
                createBubbles();
                updateBubbles();
                updateBlood();

                // Update the fishies
                updateFish();

                updateShark();

                m_Timer += waterDisturbance;

                if (waterDisturbance > 0.04f)
                {
                    waterDisturbance -= 0.001f;
                }

                camera.Update(gameTime);

                lastPadState = currentPadState;
                lastKeyState = currentKeyState;
            }

            // updateVibration runs once per update in every state, after all state blocks, so it
            // sees any setVibration call made during this update.
            updateVibration();
            base.Update(gameTime);
        }
    }
}
