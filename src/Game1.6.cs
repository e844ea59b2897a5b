/*
 * Finishes the storage-device selector by loading saved data and then starting a timed round. It
 * also checks whether a gamer may buy content, and drives controller vibration from a countdown
 * stored on the player. LoadFromDevice sets up the round identically on every route (file read, no
 * file, an exception, or no device), so the only difference is whether saveData was replaced.
 * setVibration only records values. updateVibration must run repeatedly for the motors to change.
 */
using System;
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Receives the selector's result; the device it returns is kept in the shared device
        /// field.
        /// </summary>
        private void LoadFromDevice(IAsyncResult result)
        {
            device = StorageDevice.EndShowSelector(result);
            
            if (device != null)
            {
                try
                {    
                    IAsyncResult r;
                    // The wait handle blocks this thread until the container has opened, so
                    // EndOpenContainer can be called directly instead of from a second callback.
                    r = device.BeginOpenContainer(containerName, null, null);

                    r.AsyncWaitHandle.WaitOne();

                    StorageContainer container;
                    container = device.EndOpenContainer(r);

                    // The handle is closed once the container is in hand.
                    r.AsyncWaitHandle.Close();

                    if (container.FileExists(filename))
                    {

                        Stream stream;
                        stream = container.OpenFile(filename, FileMode.Open);

                        XmlSerializer serializer;
                        serializer = new XmlSerializer(typeof(SaveData));
                        // The stored data replaces saveData, so its level drives the sound and
                        // music below. A file that cannot be read still closes the stream and
                        // container before the catch below starts the round.
                        try
                        {
                            saveData = (SaveData)serializer.Deserialize(stream);
                        }
                        finally
                        {
                            stream.Close();
                            container.Dispose();
                        }

                        // Round setup: evolution restarts at level 1 at scale 0.2 in a timed game
                        // of 240 seconds with zero splits, and the state switches to Gameplay
                        // last.
                        player.loadingGame = false;
                        player.isAlive = true;
                        player.evolutionLevel = 1;
                        player.evolving = false; 

                        player.scale = 0.2f;
                        player.GameType = "Timed";
                        player.timerNormalSeconds = 240;
                        player.timerNormalSplits = 0;

                        player.GameState = "Gameplay";

                        // The lists are cleared before 1000 plants, the bubble emitters and
                        // message 1 at the origin are created.
                        clearLists();

                        createPlants(1000);
                        createBubbleEmitters();
                        createMessage(1, new Vector2(0, 0));

                        // The sound effect is chosen by indexing FXlevel with the saved level.
                        FXlevel[saveData.level].Play();


                        // Only levels 9 and 11 play SONGsharkAttack; any other level, for example
                        // 3, plays SONGspring. Neither plays when music is off.
                        if (saveData.level != 9 && saveData.level != 11)
                        {
                            if (player.musicOn == true) MediaPlayer.Play(SONGspring);
                        }
                        else
                        {
                            if (player.musicOn == true) MediaPlayer.Play(SONGsharkAttack);
                        }


                    }
                    else
                    {
                        // With no saved file, the container is released and the round starts with
                        // the saveData already in memory.
                        if (container.FileExists(filename) == false)
                        {
                            container.Dispose();

                            player.loadingGame = false;
                            player.isAlive = true;
                            player.evolutionLevel = 1;
                            player.evolving = false;

                            player.scale = 0.2f;
                            player.GameType = "Timed";
                            player.timerNormalSeconds = 240;
                            player.timerNormalSplits = 0;

                            player.GameState = "Gameplay";

                            clearLists();

                            createPlants(1000);
                            createBubbleEmitters();
                            createMessage(1, new Vector2(0, 0));

                            FXlevel[saveData.level].Play();


                            if (saveData.level != 9 && saveData.level != 11)
                            {
                                if (player.musicOn == true) MediaPlayer.Play(SONGspring);
                            }
                            else
                            {
                                if (player.musicOn == true) MediaPlayer.Play(SONGsharkAttack);
                            }
                        }
                    }
                }
                catch
                {
                    player.loadingGame = false;
                    player.isAlive = true;
                    player.evolutionLevel = 1;
                    player.evolving = false;

                    player.scale = 0.2f;
                    player.GameType = "Timed";
                    player.timerNormalSeconds = 240;
                    player.timerNormalSplits = 0;

                    player.GameState = "Gameplay";

                    clearLists();

                    createPlants(1000);
                    createBubbleEmitters();
                    createMessage(1, new Vector2(0, 0));

                    FXlevel[saveData.level].Play();

                    if (saveData.level != 9 && saveData.level != 11)
                    {
                        if (player.musicOn == true) MediaPlayer.Play(SONGspring);
                    }
                    else
                    {
                        if (player.musicOn == true) MediaPlayer.Play(SONGsharkAttack);
                    }
                }
            }
            else
            {
                    player.loadingGame = false;
                    player.isAlive = true;
                    player.evolutionLevel = 1;
                    player.evolving = false;

                    player.scale = 0.2f;
                    player.GameType = "Timed";
                    player.timerNormalSeconds = 240;
                    player.timerNormalSplits = 0;

                    player.GameState = "Gameplay";

                    clearLists();

                    createPlants(1000);
                    createBubbleEmitters();
                    createMessage(1, new Vector2(0, 0));

                    FXlevel[saveData.level].Play();

                    if (saveData.level != 9 && saveData.level != 11)
                    {
                        if (player.musicOn == true) MediaPlayer.Play(SONGspring);
                    }
                    else
                    {
                        if (player.musicOn == true) MediaPlayer.Play(SONGsharkAttack);
                    }
            }

            
        }

        /// <summary>
        /// Returns false when no gamer is signed in on that controller index; otherwise returns
        /// that gamer's AllowPurchaseContent privilege.
        /// </summary>
        public static bool CanPlayerBuyGame(PlayerIndex player)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[player];
            if (gamer == null)
                return false;

            return gamer.Privileges.AllowPurchaseContent;
        }

        /// <summary>
        /// Only records the motor strengths and a count of update calls; the controller does not
        /// change until updateVibration runs.
        /// </summary>
        public void setVibration(float left, float right, int duration)
        {
            player.vibeDuration = duration;
            player.vibeL = left;
            player.vibeR = right;
        }
        /// <summary>
        /// Each call with a positive count decrements it and reapplies both strengths. Once the
        /// count is zero, both motors are set to 0. For example, a duration of 3 vibrates on three
        /// calls and stops on the fourth.
        /// </summary>
        public void updateVibration()
        {

            if (player.vibeDuration > 0)
            {
                player.vibeDuration--;
                GamePad.SetVibration(controllingPlayer, player.vibeL, player.vibeR);
            }
            else
            {
                GamePad.SetVibration(controllingPlayer, 0.0f, 0.0f);
            }
        }


    }
}
