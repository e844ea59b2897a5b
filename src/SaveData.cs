/*
 * Holds the values for one save: level, game mode, lives, player fish type and five targets rising
 * by 20, from 20 to 100.
 */
using Microsoft.Xna.Framework;

namespace NaturalSelection
{
    public class SaveData
    {
        public int level = 1;
        public int gameMode = 1;    // timed = 1 (Arcade), endless = 2 (Survival)
        public int lives = 3;
        public int playerFishType = 1;
        public int target1 = 20;
        public int target2 = 40;
        public int target3 = 60;
        public int target4 = 80;
        public int target5 = 100;
    }
}
