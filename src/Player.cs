/*
 * Holds all player and session state as public fields: movement tuning, animation and after-effect
 * timers, invulnerability, vibration values, game state and type, menu position, spawn pacing,
 * evolution progress and the timed and survival clocks. It has no methods, so every rule on these
 * values is kept by the code that reads and writes them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NaturalSelection
{
    public class Player
    {
        public Vector2 origin = new Vector2(300, 306);
        public float rotation = 0;
        public float scale = 0.01f;
        public Vector2 speed;
        public float waterResistance = 0.05f;
        public float manuveurability = 0.2f;
        public float maxSpeed = 5;
        public float boostSpeed = 12;
        public Color color = Color.White;
        public float depth;
        public int fishType = 1;
        public Texture2D texture;
        public Vector2 position;
        public int frame = 1;
        public int frameTimer = 0;
        public int frameThreshold = 2;
        public int direction = 1;
        public float edibleSizeDifference = 0.03f;

        public int afterEffectTimer = 0;
        public int afterEffectThreshold = 2;

        public bool isInvulnerable = false;
        public int invulnerabilityTimer = 0;
        public int invulnerabilityThreshold = 240;
        public float vibeL;
        public float vibeR;
        /// <summary>
        /// The max-speed timer starts equal to its threshold, both at 500.
        /// </summary>
        public int maxSpeedTimer = 500;
        public int maxSpeedThreshold = 500;
        public int vibeDuration = 0;
        public bool flashOn = true;
        public int flashTimer = 0;

        public int numberOfLevels = 12;

        public int winCondition = 0;

        /// <summary>
        /// State and type are stored as free strings rather than an enum, so any text can be
        /// assigned and readers must match spelling and case exactly.
        /// </summary>
        public string GameState = "Menu";    // Menu, Intro, Loading, Playing, End
        public string GameType = "Timed";    // Timed, Endless
        public bool gamePaused = false;
        public int progress = 0;
        public int target = 100;
        public bool isAlive = true;

        public int evolutionLevel = 1;
        public bool evolving = false;

        /// <summary>
        /// The curtain colour starts as fully opaque black, with alpha at 255.
        /// </summary>
        public Color curtainColor = new Color(0, 0, 0, 255);

        public int fishRangeVariable = 1;
        public int fishRangeTimer = 0;

        public int fishSpawnSpeed = 400;
        public int fishSpawnSpeedTimer = 0;

        public int padTimer = 0;

        public bool savingGame = false;
        public bool loadingGame = false;

        public bool musicOn = true;

        public int menu = 0;                                //0-4=main, 5-7=game, 8-10=options
        public int menuItem = 1;                            //1-5
        public Color menuHeaderColor = Color.OrangeRed;
        public Color menuColor = Color.White;
        public Color menuSelectColor = Color.Orange;

        /// <summary>
        /// Timed play starts at 300 seconds, five minutes, while the survival minutes, seconds and
        /// splits all start at zero.
        /// </summary>
        public int timerNormalSeconds = 300;
        public int timerNormalSplits = 0;
        public int timerSurvivalMinutes = 0;
        public int timerSurvivalSeconds = 0;
        public int timerSurvivalSplits = 0;
    }
}
