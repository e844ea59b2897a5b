/*
 * Sets up the game shell for the framework's start-up sequence. The constructor creates the
 * graphics device manager, points content loading at the Content folder and adds the gamer
 * services component. Initialize requests a full-screen 1280x720 back buffer, creates the camera
 * and attaches a bloom post-process component. The framework's base.Initialize then calls
 * LoadContent, which loads fonts, effects, sounds, music and numbered texture arrays, creates a
 * render target matching the back buffer, starts looping music and seeds the world with one
 * inactive player, bubble emitters and plants. The fields here are state shared across the partial
 * class.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace NaturalSelection
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //Storage devices and paths
        StorageDevice device;
        /// <summary>
        /// Container and file name used together to locate the save file on the storage device.
        /// </summary>
        string containerName = "NaturalSelection";
        string filename = "savegame.sav";
        SaveData saveData = new SaveData();

        //Misc
        Random randomizer = new Random();
        /// <summary>
        /// Read once in Initialize as the preferred back buffer size; changing them here changes
        /// the resolution and, through the presentation parameters, the render target size.
        /// </summary>
        int screenWidth = 1280;
        int screenHeight = 720;
        float m_Timer = 0.0f;
        /// <summary>
        /// Step counter of the DNA and cell model, which stamps births and log lines with it.
        /// </summary>
        public static int steps = 0;
        float waterDisturbance = 0.04f;

        //Drawing & Content
        GraphicsDeviceManager graphics;
        SpriteFont spriteFont1;
        SpriteBatch spriteBatch;
        Vector2 cameraPosition;
        /// <summary>
        /// Created and added to Components in Initialize so the framework initializes, updates and
        /// draws it alongside the game.
        /// </summary>
        BloomComponent bloom;
        Camera2D camera;
        PlayerIndex controllingPlayer;
        GamePadState lastPadState;
        KeyboardState lastKeyState;

        Effect effectPost;         //Post process bloom effect
        Effect waterReflect;        //Water reflection effect
        RenderTarget2D renderTarget;   
        Texture2D SceneTexture;     

        SoundEffect FXwhale;
        SoundEffect FXrooster;

        //Create lists
        List<Player> myPlayerList = new List<Player>();
        List<Plant> myPlantList = new List<Plant>();
        List<Ripple> myRippleList = new List<Ripple>();
        List<Ripple> myRippleDeleteList = new List<Ripple>();
        List<Bubble> myBubbleList = new List<Bubble>();
        List<Bubble> myBubbleDeleteList = new List<Bubble>();
        List<BubbleEmitter> myBubbleEmitterList = new List<BubbleEmitter>();
        List<Blood> myBloodList = new List<Blood>();
        List<Blood> myBloodDeleteList = new List<Blood>();
        List<EnemyFish> myEnemyFishList = new List<EnemyFish>();
        List<EnemyFish> myEnemyFishDeleteList = new List<EnemyFish>();
        List<Shark> mySharkList = new List<Shark>();
        List<Shark> mySharkDeleteList = new List<Shark>();
        List<Message> myMessageList = new List<Message>();
        List<Message> myMessageDeleteList = new List<Message>();
        List<AfterEffect> myAfterEffectList = new List<AfterEffect>();
        List<AfterEffect> myAfterEffectDeleteList = new List<AfterEffect>();
        List<Pickup> myPickupList = new List<Pickup>();
        List<Pickup> myPickupDeleteList = new List<Pickup>();


        //Set up the sound effects 
        SoundEffect FXeat, FXlevelUp, FXambientWater, FXboost, FXpowerUp, FXchooseFish, FXmenuSelect, FXmenuMove;
        SoundEffectInstance FXambientWaterInstance;
        /// <summary>
        /// Indexed by level number: LoadContent fills only slots 1 to 12, leaving slot 0 and 13 to
        /// 20 null, and slots 9 and 11 both hold the same SharkAttack clip.
        /// </summary>
        SoundEffect[] FXlevel = new SoundEffect[21];
        

        //Create Song variables
        Song SONGmissionCritical, SONGspring, SONGsharkAttack;

        //Create Texture variables
        Texture2D TEX200points, TEX300points, TEX400points, TEX500points, TEX600points,
                TEXlevelUp, TEXanimatedWater,
                TEXcrunch, TEXmunch, TEXgulp, 
                TEXselection, TEXbuttonA, TEXbuttonB,
                TEXtitle, TEXcurtain, 
                TEXhealthBar,TEXfade,TEXtarget, TEXfadeH,
                TEXblood,TEXbubble,TEXbackground;

        /// <summary>
        /// Frame arrays are sized one larger than the frames loaded: slots 1 to 29 (swim) and 1 to
        /// 9 (turn) are filled, while slot 0 and the last slot stay null. The same layout holds for
        /// every fish colour below.
        /// </summary>
        Texture2D[] TEXfishTiger = new Texture2D[31];
        Texture2D[] TEXfishTigerTurn = new Texture2D[11];

        Texture2D[] TEXfishBlue = new Texture2D[31];
        Texture2D[] TEXfishBlueTurn = new Texture2D[11];

        Texture2D[] TEXfishChina = new Texture2D[31];
        Texture2D[] TEXfishChinaTurn = new Texture2D[11];

        Texture2D[] TEXfishVermillion = new Texture2D[31];
        Texture2D[] TEXfishVermillionTurn = new Texture2D[11];

        Texture2D[] TEXfishCanary = new Texture2D[31];
        Texture2D[] TEXfishCanaryTurn = new Texture2D[11];

        /// <summary>
        /// Slots 1 to 3 are loaded; slot 0 stays null, so pickup type numbers start at 1.
        /// </summary>
        Texture2D[] TEXpickup = new Texture2D[4];

        Texture2D[] TEXfishShark = new Texture2D[31];

        /// <summary>
        /// Slots 1 to 14 are loaded (plants, anemones, caulerpa, kelp); slot 0 stays null.
        /// </summary>
        Texture2D[] TEXplant = new Texture2D[15];

        //Create singular objects
        Texture2D TEXmoreGames;
        /// <summary>
        /// Only player is created, in LoadContent; player2 is not assigned in this file.
        /// </summary>
        Player player, player2;
        Plant plant;
        Ripple ripple;
        Bubble bubble;
        BubbleEmitter bubbleEmitter;
        Blood blood;
        EnemyFish enemyFish;
        Shark shark;
        Message message;
        AfterEffect afterEffect;
        Pickup pickup;

        /// <summary>
        /// The GraphicsDeviceManager has to be created in the constructor so the graphics device
        /// exists by the time Initialize and LoadContent run.
        /// </summary>
        public Game1()
        { 
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // As a game component, it is updated by the framework every frame without explicit
            // calls.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        protected override void Initialize()
        {
                            //Set the resolution
                graphics.PreferredBackBufferWidth = screenWidth;
                graphics.PreferredBackBufferHeight = screenHeight;
                
                // ApplyChanges commits the preferred size and full-screen flag immediately, so the
                // presentation parameters read in LoadContent already report 1280x720.
                graphics.IsFullScreen = true;
                graphics.ApplyChanges();
            camera = new Camera2D(this, true);
            bloom = new BloomComponent(this);
            // Bloom must be in Components before base.Initialize runs, otherwise the framework
            // would not initialize it or load its content.
            Components.Add(bloom);
            bloom.Settings = BloomSettings.PresetSettings[5];
            bloom.Visible = true;
            // FinalResult displays the combined bloom output rather than one of the intermediate
            // passes.
            bloom.ShowBuffer = BloomComponent.IntermediateBuffer.FinalResult;
            // Runs last: it initializes the added components and then calls LoadContent, so
            // everything set above is in place when content loads.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Shared counter for all the texture-loading loops below.
            int i;

            
            //Objects
            spriteFont1 = Content.Load<SpriteFont>("Text\\DontForget28");
            waterReflect = Content.Load<Effect>("WaterReflection");
            effectPost = Content.Load<Effect>("PostProcess");

            //Setup the render target
            PresentationParameters pp = graphics.GraphicsDevice.PresentationParameters;
            // Built from the presentation parameters so it matches the back buffer exactly, for
            // example 1280x720 with the same colour and depth formats; false means no mipmaps.
            renderTarget = new RenderTarget2D(
                graphics.GraphicsDevice,
                pp.BackBufferWidth,
                pp.BackBufferHeight,
                false,
                pp.BackBufferFormat,
                pp.DepthStencilFormat);

            FXwhale = Content.Load<SoundEffect>("Sound\\Whale");
            FXrooster = Content.Load<SoundEffect>("Sound\\Rooster");

            //Sound effects
            spriteBatch = new SpriteBatch(GraphicsDevice);
            FXpowerUp = Content.Load<SoundEffect>("Sound\\PowerUp");
            FXambientWater = Content.Load<SoundEffect>("Sound\\AmbientWater");
            // An instance is needed, rather than the shared SoundEffect, so looping can be
            // switched on for this one sound.
            FXambientWaterInstance = FXambientWater.CreateInstance();
            FXboost = Content.Load<SoundEffect>("Sound\\Boost");
            FXchooseFish = Content.Load<SoundEffect>("Speech\\ChooseFish");

            // Speech clips are stored by level number, matching the slot layout of FXlevel.
            FXlevel[1] = Content.Load<SoundEffect>("Speech\\Level1");
            FXlevel[2] = Content.Load<SoundEffect>("Speech\\Level2");
            FXlevel[3] = Content.Load<SoundEffect>("Speech\\Level3");
            FXlevel[4] = Content.Load<SoundEffect>("Speech\\Level4");
            FXlevel[5] = Content.Load<SoundEffect>("Speech\\Level5");
            FXlevel[6] = Content.Load<SoundEffect>("Speech\\Level6");
            FXlevel[7] = Content.Load<SoundEffect>("Speech\\Level7");
            FXlevel[8] = Content.Load<SoundEffect>("Speech\\Level8");
            FXlevel[9] = Content.Load<SoundEffect>("Speech\\SharkAttack");
            FXlevel[10] = Content.Load<SoundEffect>("Speech\\Level10");
            FXlevel[11] = Content.Load<SoundEffect>("Speech\\SharkAttack");
            FXlevel[12] = Content.Load<SoundEffect>("Speech\\Level12");

            FXmenuMove = Content.Load<SoundEffect>("Sound\\MenuMove");
            FXmenuSelect = Content.Load<SoundEffect>("Sound\\MenuSelect");
            FXlevelUp = Content.Load<SoundEffect>("Sound\\LevelUp");
            FXeat = Content.Load<SoundEffect>("Sound\\Eat");

            //Music
            SONGspring = Content.Load<Song>("Music\\Spring");
            SONGmissionCritical = Content.Load<Song>("Music\\MissionCritical");
            SONGsharkAttack = Content.Load<Song>("Music\\SharkLevel");

            // IsRepeating makes the current song loop; Volume is on the 0 to 1 scale, so 0.8 is
            // slightly below full.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(SONGmissionCritical);
            MediaPlayer.Volume = 0.8f;

            //Textures
            TEXmoreGames = Content.Load<Texture2D>("Textures\\MoreGames");
            TEXanimatedWater = Content.Load<Texture2D>("Textures\\AnimatedWater");
            TEXcrunch = Content.Load<Texture2D>("Textures\\TEXcrunch");
            TEXmunch = Content.Load<Texture2D>("Textures\\TEXmunch");
            TEXgulp = Content.Load<Texture2D>("Textures\\TEXgulp");

            TEX200points = Content.Load<Texture2D>("Textures\\HUD\\200points");
            TEX300points = Content.Load<Texture2D>("Textures\\HUD\\300points");
            TEX400points = Content.Load<Texture2D>("Textures\\HUD\\400points");
            TEX500points = Content.Load<Texture2D>("Textures\\HUD\\500points");
            TEX600points = Content.Load<Texture2D>("Textures\\HUD\\600points");
            TEXlevelUp = Content.Load<Texture2D>("Textures\\HUD\\LevelUp");

            
            // Slot numbers double as pickup kinds: 1 speed, 2 life, 3 starfish.
            TEXpickup[1] = Content.Load<Texture2D>("Textures\\Speed");
            TEXpickup[2] = Content.Load<Texture2D>("Textures\\Life");
            TEXpickup[3] = Content.Load<Texture2D>("Textures\\StarFish");    
            TEXselection = Content.Load<Texture2D>("Textures\\HUD\\Selection");
            TEXbuttonA = Content.Load<Texture2D>("Textures\\buttonA");
            TEXbuttonB = Content.Load<Texture2D>("Textures\\buttonB");
            TEXtitle = Content.Load<Texture2D>("Textures\\Title");
            TEXcurtain = Content.Load<Texture2D>("Textures\\Curtain");
            TEXtarget = Content.Load<Texture2D>("Textures\\HUD\\Target");

            TEXhealthBar = Content.Load<Texture2D>("Textures\\HUD\\HealthBar");
            TEXfade = Content.Load<Texture2D>("Textures\\HUD\\Fade");
            TEXfadeH = Content.Load<Texture2D>("Textures\\HUD\\FadeH");
            TEXblood = Content.Load<Texture2D>("Textures\\Scenario\\Blood"); 
            TEXbubble = Content.Load<Texture2D>("Textures\\Scenario\\Bubble");

            

            // Slot 1 to 3 are plants, 4 to 6 anemones, 7 to 9 caulerpa, 10 to 14 kelp, so a kind
            // can be picked by a range of indices.
            TEXplant[1] = Content.Load<Texture2D>("Textures\\Plants\\Plant1");
            TEXplant[2] = Content.Load<Texture2D>("Textures\\Plants\\Plant2"); 
            TEXplant[3] = Content.Load<Texture2D>("Textures\\Plants\\Plant3");
            TEXplant[4] = Content.Load<Texture2D>("Textures\\Plants\\Anemone1");
            TEXplant[5] = Content.Load<Texture2D>("Textures\\Plants\\Anemone2");
            TEXplant[6] = Content.Load<Texture2D>("Textures\\Plants\\Anemone3");

            TEXplant[7] = Content.Load<Texture2D>("Textures\\Plants\\Caulerpa1");
            TEXplant[8] = Content.Load<Texture2D>("Textures\\Plants\\Caulerpa2");
            TEXplant[9] = Content.Load<Texture2D>("Textures\\Plants\\Caulerpa3");

            TEXplant[10] = Content.Load<Texture2D>("Textures\\Plants\\Kelp1");
            TEXplant[11] = Content.Load<Texture2D>("Textures\\Plants\\Kelp2");
            TEXplant[12] = Content.Load<Texture2D>("Textures\\Plants\\Kelp3");
            TEXplant[13] = Content.Load<Texture2D>("Textures\\Plants\\Kelp4");
            TEXplant[14] = Content.Load<Texture2D>("Textures\\Plants\\Kelp5");


            TEXbackground = Content.Load<Texture2D>("Textures\\Scenario\\Background");

            // The asset name is built by plain concatenation without padding: i = 5 gives Fish_005
            // and i = 12 gives Fish_0012, so the content files must be named the same way. The
            // bound i < 30 stops at 29.
            for (i = 1; i < 30; i++) { TEXfishBlue[i] =     Content.Load<Texture2D>("Textures\\FishBlue\\Fish_00"+i); }
            for (i = 1; i < 10; i++) { TEXfishBlueTurn[i] = Content.Load<Texture2D>("Textures\\FishBlue\\FishTurn_00" + i); }
           
            for (i = 1; i < 30; i++) { TEXfishTiger[i] = Content.Load<Texture2D>("Textures\\FishTiger\\Fish_00" + i); }
            for (i = 1; i < 10; i++) { TEXfishTigerTurn[i] = Content.Load<Texture2D>("Textures\\FishTiger\\FishTurn_00" + i); }
           
            for (i = 1; i < 30; i++) { TEXfishChina[i] = Content.Load<Texture2D>("Textures\\FishChina\\Fish_00" + i); }
            for (i = 1; i < 10; i++) { TEXfishChinaTurn[i] = Content.Load<Texture2D>("Textures\\FishChina\\FishTurn_00" + i); }

            for (i = 1; i < 30; i++) { TEXfishVermillion[i] = Content.Load<Texture2D>("Textures\\FishVermillion\\Fish_00" + i); }
            for (i = 1; i < 10; i++) { TEXfishVermillionTurn[i] = Content.Load<Texture2D>("Textures\\FishVermillion\\FishTurn_00" + i); }

            for (i = 1; i < 30; i++) { TEXfishCanary[i] = Content.Load<Texture2D>("Textures\\FishCanary\\Fish_00" + i); }
            for (i = 1; i < 10; i++) { TEXfishCanaryTurn[i] = Content.Load<Texture2D>("Textures\\FishCanary\\FishTurn_00" + i); }

            // Sharks have only a swim sequence, with no turn frames.
            for (i = 1; i < 30; i++) { TEXfishShark[i] = Content.Load<Texture2D>("Textures\\FishShark\\Shark_00" + i); }

            // IsLooped has to be set before the instance is first played; this method sets it
            // without starting playback.
            FXambientWaterInstance.IsLooped = true;

            //Create player1
            player = new Player();
            player.position = new Vector2(0 ,0);
            player.isAlive = false;
            myPlayerList.Add(player);
            // These calls come after every texture array is filled, so anything they set up can
            // already refer to loaded textures.
            createBubbleEmitters();
            createPlants(1000);
        }
    }
 }
