/*
 * Acts as the XNA game object and drives a screen state machine: the `state` field moves from the
 * studio screen to title, main game and score, and `visableButtons` tracks which title buttons
 * show. Initialize and LoadContent are called by the framework and again by beforeGame to reset a
 * match. `firstTimeThrough` gates the one-time allocation and loading so that it runs only until
 * startGame clears it. Audio objects are static and created once, while the cue fields are fetched
 * again on every LoadContent, started and stopped in beforeGame and startGame, and disposed in
 * gameOver. loadInStudio and loadNinja fill the texture arrays and lists the game draws from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Murderous_Market
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Created in the constructor because XNA needs the GraphicsDeviceManager to exist before
        /// Initialize runs.
        /// </summary>
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// beforeGame sets this to title, startGame to mainGame and gameOver to score.
        /// </summary>
        private GameState state = GameState.studioScreen; 
        /// <summary>
        /// beforeGame resets this to firstButtons each time the title screen is re-entered.
        /// </summary>
        private TitleButtonState visableButtons = TitleButtonState.firstButtons;

        //audio
        static AudioEngine audio;
        /// <summary>
        /// These are static and built once in firstTimeLoader. The Cue fields below are instance
        /// fields that LoadContent replaces with fresh cues from gameSounds on every call.
        /// </summary>
        static WaveBank waves;
        static SoundBank gameSounds;
        Cue scoreScreenMusicCue;
        Cue mainMusicCue;
        Cue preGameCue;
        Cue nightTimeCue;
        Cue crowdCue1;
        Cue crowdCue2;
        Cue crowdCue3;
        Cue riverCue;

        //modes
        private GameMode mode;
        private int typeOfGame;
        private String modeTitle;
        private bool pauseControls;
        //background image
        private Texture2D background;
        private Texture2D credits;
        private Texture2D festivalAlley;
        private Texture2D planterTrees;
        RivMap riverMap;
        AlleyWayMap alleyWay;
        WallsMap wallMap;
        DarkPlanter planter;
        /// <summary>
        /// First dimension of Outfits, one row per skin; loadInStudio makes six load calls to fill
        /// them.
        /// </summary>
        protected int skinCount = 6;
        private int mapChoice;
        private Texture2D border;
        protected int borderRegion = 27;
        private Texture2D creditScreen, pauseMenu;
        private Texture2D daggerR, daggerL;
        PlayerIndex[] controllersUsed;
        bool[] playersInGame;

        Random rand = new Random();

        /// <summary>
        /// Stays true until startGame runs. Until then, every Initialize or LoadContent call
        /// repeats the one-time allocation and loading as well.
        /// </summary>
        bool firstTimeThrough = true;

        int gameEndDelay = 110;
        //all of the movable characters on the map
        private Person[] movePlayer;
        private ShopKeeper[] shopkeepers;
        private throwingDagger[] dagger;
        //the states of the randomly selected front title screen
        private Button[] frontButtons;
        private Button[] optionsButtons, changeOptionButtons, gameButtons, playerCountButtons, modeButtons, customizeButton,
            customChoiceButton, pauseButtons, scoreButtons;
        //array of hot to play pages, the front, and each individual game page
        private Texture2D[] GuideHTP;
        private Button howToPlayButton;
        private Slider[] howToPlaySlider, customizeSliders;
        private bool bloodOn;
        private Texture2D blood;
        private List<Texture2D> gameDescriptions;
        private List<Texture2D> gameDescriptionsOnePlayer;
        //skins of the different characters
        private Texture2D[,] Outfits;
        private Texture2D[] knightCrouch;
        //outfits the shopkeeper has
        private List<Texture2D> shopkeeperOutfits;
        //fonts for writing text on the game
        private SpriteFont fontTitle, fontGame, fontCredits;
        private Texture2D fog1;
        private Item fogs;
        private Item costumeShops;
        private int logoTimer;
        private int unitCount, playerCount;
        private Rectangle screenSize;
        //game logic
        private int roundNumber, nightsLeft, timeLeft, titleTimeLeft, tics, blackPlagueWins;
        private ScoreHolder[] totalScore;
        private bool totalScoreReset;
        private List<int> vibrationDeath;
        //werewold fog feature on/off
        private int werewolfNumb;
        private bool night = false;
        /// <summary>
        /// Initialize resets this to -1 before each match.
        /// </summary>
        private int lengthOfNight; //set in initialize
        private int dayLeft, totalDarkness;
        private List<Texture2D> phaseOfNight;//rings of the night
        private Texture2D[] werewolfSkins;
        private Lamp[] lampPost;

        //pause
        private List<bool> playerPaused, pauseSelected;
        private bool paused;
        private int whichPlayerPaused, breakInf;
        private bool trialGameQuit;
        private bool quickPlay;
        int adjustOverscan;

        //Logic
        List<int> randomizeOutfits, shopkeeperCommentNumber, oneOfEach;
        private int playersLiving;
        private int guardCount, selectSpeedDelay, backSpeedDelay, scoreScreenDelay, gameEndScreenDelay;
        private List<bool> backKeySelected, xSelected, aSelected;
        bool guideOn;

        /// <summary>
        /// Rebuilds per-match state by calling Initialize and LoadContent directly, then shows the
        /// title screen with its first button set. The score music is disposed first because
        /// LoadContent overwrites scoreScreenMusicCue with a new cue.
        /// </summary>
        void beforeGame()
        {
            if (scoreScreenMusicCue.IsPlaying)
            {
                scoreScreenMusicCue.Dispose();
            }

            Initialize();
            LoadContent();
            // This must come after LoadContent, which has just replaced preGameCue with a freshly
            // fetched cue.
            if (!preGameCue.IsPlaying)
            {
                preGameCue.Play();
            }
            totalScoreReset = true;

            // gameOver increments roundNumber under the same condition, so with option 0 neither
            // method touches roundNumber. With a positive option, three finished games raise it
            // from 1 to 4, and returning here sets it back to 1.
            if (customizeSliders[0].chosenOption > 0)
            {
                //if we are in classic mode we only reset the round number if there is a reset
                roundNumber = 1;
            }

            visableButtons = TitleButtonState.firstButtons;
            state = GameState.title;
        }

        /// <summary>
        /// Clears firstTimeThrough so that later Initialize and LoadContent calls skip the one-time
        /// setup. It also stops the title music and loads the pause menu art. createCustomizedLogic
        /// and musicLoader then run before the state becomes mainGame.
        /// </summary>
        void startGame()
        {
            firstTimeThrough = false;
            if (preGameCue.IsPlaying)
            {
                // AsAuthored stops the cue the way its sound-bank settings define, rather than
                // cutting it off immediately.
                preGameCue.Stop(AudioStopOptions.AsAuthored);
            }
            pauseMenu = Content.Load<Texture2D>("Graphics/backgrounds/pauseMenu");
            createCustomizedLogic();
            musicLoader();
            state = GameState.mainGame;
        }
        /// <summary>
        /// The crowd cues are disposed only when the main music is playing, and the river cue only
        /// if it is also playing. After that the round count may advance and the score screen takes
        /// over.
        /// </summary>
        void gameOver()
        {
            if (mainMusicCue.IsPlaying)
            {
                mainMusicCue.Dispose();
                crowdCue1.Dispose();
                crowdCue2.Dispose();
                crowdCue3.Dispose();
                if (riverCue.IsPlaying)
                {
                    riverCue.Dispose();
                }
            }
            // Only playing or stopped night cues are disposed; a paused or merely prepared cue is
            // left as it is.
            if (nightTimeCue.IsPlaying || nightTimeCue.IsStopped)
            {
                nightTimeCue.Dispose();
            }
            if (customizeSliders[0].chosenOption > 0)
            {
                roundNumber++;
            }
            state = GameState.score;
        }

        /// <summary>
        /// Work inside the firstTimeThrough block happens once per program start. Everything after
        /// it resets per-match values each time beforeGame calls this method.
        /// </summary>
        protected override void Initialize()
        {
            if (firstTimeThrough)
            {
                trialGameQuit = false;
                logoTimer = 10;

                InitGraphicsMode(1280, 720, true);
                // Taken from the viewport after InitGraphicsMode, so it reflects the resolution
                // actually applied.
                screenSize = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

                adjustOverscan = 0;
                setupScreen();
                quickPlay = false;
                bloodOn = true;

                playerCount = 4;
                // Slot i of playersInGame pairs with controllersUsed[i], which is PlayerIndex One
                // to Four in order, and no slot starts as joined.
                playersInGame = new bool[4] { false, false, false, false };

                controllersUsed = new PlayerIndex[4] {PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Three, PlayerIndex.Four};
                frontButtons = new Button[4];
                optionsButtons = new Button[3];
                changeOptionButtons = new Button[3];
                gameButtons = new Button[3];
                playerCountButtons = new Button[2];
                modeButtons = new Button[5];
                customizeButton = new Button[3];
                customChoiceButton = new Button[2];
                // Eight pages, matching the eight options added to howToPlaySlider[0] in
                // loadInStudio.
                GuideHTP = new Texture2D[8];
                werewolfSkins = new Texture2D[16];
                pauseButtons = new Button[4];
                scoreButtons = new Button[2];
                howToPlaySlider = new Slider[1];
                // Eight sliders; slider 0's chosenOption decides whether beforeGame and gameOver
                // change roundNumber.
                customizeSliders = new Slider[8];
                gameDescriptions = new List<Texture2D> (4);
                gameDescriptionsOnePlayer = new List<Texture2D>(4);
                roundNumber = 1;
                totalScoreReset = true;
                tics = 60;
                guideOn = false;
                phaseOfNight = new List<Texture2D>(5);
            }
            pauseControls = false;
            breakInf = 0;
            // Random.Next excludes its upper bound, so each match gets 1 to 4 lamp posts.
            lampPost = new Lamp[rand.Next(1, 5)];

            lengthOfNight = -1;
            totalDarkness = 0;
            night = false;
            titleTimeLeft = 480;
            createShopkeepers();
            paused = false;
            scoreScreenDelay = 30;
            gameEndScreenDelay = -10;

            // A list capacity adds no entries, so the loop below adds four false values, one per
            // controller slot. The lists are recreated on every call, so input flags from the last
            // match don't carry over.
            backKeySelected = new List<bool>(4);
            pauseSelected = new List<bool>(4);
            xSelected = new List<bool>(4);
            aSelected = new List<bool>(4);

            for (int p = 0; p < 4; p++)
            {
                backKeySelected.Add(false);
                aSelected.Add(false);
                xSelected.Add(false);
                pauseSelected.Add(false);
            }

            // In XNA, base.Initialize initializes the added components and calls LoadContent.
            base.Initialize();
        }

        /// <summary>
        /// Creates a new SpriteBatch on every call. On the first pass it loads fonts and audio and
        /// shows the studio screen; otherwise it loads the title background. The cue lookups below
        /// need gameSounds, which exists only after firstTimeLoader has run.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            if (firstTimeThrough)
            {
                firstTimeLoader();
                background = Content.Load<Texture2D>("Graphics/backgrounds/studioScreen");
            }
            else
            {
                background = Content.Load<Texture2D>("Graphics/backgrounds/title");
            }
            loadButtons();
            // GetCue returns a new cue instance, which replaces any cue gameOver or beforeGame
            // disposed.
            preGameCue = gameSounds.GetCue("Mysterium Stealther");
            scoreScreenMusicCue = gameSounds.GetCue("Death_of_Kings");
            crowdCue1 = gameSounds.GetCue("crowdOutside1");
            crowdCue2 = gameSounds.GetCue("crowdOutside2");
            crowdCue3 = gameSounds.GetCue("crowdOutside3");
            riverCue = gameSounds.GetCue("river");
            nightTimeCue = gameSounds.GetCue("NightTimeSounds");
        }

        /// <summary>
        /// Loads the fonts and dagger images through the content pipeline. The XACT engine comes
        /// first because the wave bank and sound bank are both built on it.
        /// </summary>
        public void firstTimeLoader()
        {
            fontGame = Content.Load<SpriteFont>("Fonts/Ariel");
            fontCredits = Content.Load<SpriteFont>("Fonts/Andy");
            fontTitle = Content.Load<SpriteFont>("Fonts/Title");

            // These XACT files are opened by path relative to the working directory, not through
            // Content.Load.
            audio = new AudioEngine("Content/Audio/gameSounds.xgs");
            waves = new WaveBank(audio, "Content/Audio/Wave Bank.xwb");
            gameSounds = new SoundBank(audio, "Content/Audio/Game.xsb");

            daggerR = Content.Load<Texture2D>("Graphics/throwingDagger/DaggerRight");
            daggerL = Content.Load<Texture2D>("Graphics/throwingDagger/DaggerLeft");
        }

        /// <summary>
        /// Adds a GamerServicesComponent and loads the bulk art, descriptions, how-to-play pages
        /// and customize page. The howToPlaySlider below reads frontButtons[0]'s colours, so that
        /// button must already exist when this runs.
        /// </summary>
        public void loadInStudio()
        {
            Components.Add(new GamerServicesComponent(this));

            //loadin all the backgrounds and such
            border = Content.Load<Texture2D>("Graphics/backgrounds/borderRegion");
            festivalAlley = Content.Load<Texture2D>("Graphics/backgrounds/Decorations");

            //load in all of the outfits
            Outfits = new Texture2D[skinCount, 48];
            loadNinja();
            loadKnight();
            loadKing();
            loadPeasant();
            loadNoble();
            loadBandit();


            // Crouch frames have their own array of 12, separate from Outfits.
            knightCrouch = new Texture2D[12];
            loadKnightCrouch();

            creditScreen = Content.Load<Texture2D>("Graphics/backgrounds/credits");
            credits = Content.Load<Texture2D>("Graphics/descriptions/Credits");
            loadwereWolf();
            //order of rings from inner most (potentional full moon) to last outter region

            phaseOfNight.Add(Content.Load<Texture2D>("Graphics/Werewolf/nightStage1"));
            phaseOfNight.Add(Content.Load<Texture2D>("Graphics/Werewolf/nightStage2"));
            phaseOfNight.Add(Content.Load<Texture2D>("Graphics/Werewolf/nightStage3"));
            phaseOfNight.Add(Content.Load<Texture2D>("Graphics/Werewolf/LitNight"));
            phaseOfNight.Add(Content.Load<Texture2D>("Graphics/Werewolf/pitchBlack"));

            planterTrees = Content.Load<Texture2D>("Graphics/backgrounds/darkPlanterTrees");

            fog1 = Content.Load<Texture2D>("Graphics/Fog1");
            blood = Content.Load<Texture2D>("Graphics/blood");
            //shopkeeper

            shopkeeperOutfits = new List<Texture2D>();
            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop1"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop2"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop3"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop4"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop1T"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop2T"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop3T"));

            shopkeeperOutfits.Add(Content.Load<Texture2D>("Graphics/shopkeepers/shop4T"));

            // Both description lists follow the same mode order, so one index picks the same
            // mode's page in either list. That order also matches slider options 2 to 5 below.
            gameDescriptions.Add(Content.Load<Texture2D>("Graphics/descriptions/MurderousMarket"));
            gameDescriptions.Add(Content.Load<Texture2D>("Graphics/descriptions/FestivalOfSlaughter"));
            gameDescriptions.Add(Content.Load<Texture2D>("Graphics/descriptions/BlackPlagueDay"));
            gameDescriptions.Add(Content.Load<Texture2D>("Graphics/descriptions/NightsOfDarkness"));

            gameDescriptionsOnePlayer.Add(Content.Load<Texture2D>("Graphics/descriptions/MurderousMarket1p"));
            gameDescriptionsOnePlayer.Add(Content.Load<Texture2D>("Graphics/descriptions/FestivalOfSlaughter1p"));
            gameDescriptionsOnePlayer.Add(Content.Load<Texture2D>("Graphics/descriptions/BlackPlagueDay1p"));
            gameDescriptionsOnePlayer.Add(Content.Load<Texture2D>("Graphics/descriptions/NightsOfDarkness1p"));

            loadHowToPlayScreens();
            loadCustomizePage();

            // The slider starts with an empty option list filled just below and reuses the title
            // button colours. Its vertical position is 120 pixels above the screen bottom, so with
            // a 720-pixel-high viewport it is 600.
            howToPlaySlider[0] = new Slider(new List<String>(), gameSounds, fontGame,
            Content.Load<Texture2D>("Graphics/leftBracket"),
            Content.Load<Texture2D>("Graphics/rightBracket"),
            frontButtons[0].unselectedColor, frontButtons[0].selectedColor, frontButtons[0].backgroundColor, screenSize.Bottom - 120);
            howToPlaySlider[0].options.Add("Controls");
            howToPlaySlider[0].options.Add("Basics");
            howToPlaySlider[0].options.Add("Murderous Market");
            howToPlaySlider[0].options.Add("Festival of Slaughter");
            howToPlaySlider[0].options.Add("Black Plague Day");
            howToPlaySlider[0].options.Add("Nights of Darkness");
            howToPlaySlider[0].options.Add("Single player");
            howToPlaySlider[0].options.Add("Customizable Options");
            howToPlaySlider[0].name = "How to Play";
            howToPlaySlider[0].selected = true;
            // Choice 0 is "Controls", the first option added.
            howToPlaySlider[0].sliderChoice = 0;
            // Replaces the studio background that the first LoadContent call set.
            background = Content.Load<Texture2D>("Graphics/backgrounds/title");
        }

        /// <summary>
        /// Fills row 0 of Outfits in four blocks: indices 0-7, 9-22, 24-31 and 33-46. The first
        /// file letter after the skin name differs per block (U, R, D, L), and the files within
        /// each block are loaded in a fixed order of suffixes.
        /// </summary>
        private void loadNinja()
        {
            //upright no knife next to head
            Outfits[0, 0] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaULN");
            Outfits[0, 1] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaURN");
            Outfits[0, 2] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaUSN");
            //upright knife next head
            Outfits[0, 3] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaULI");
            Outfits[0, 4] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaURI");
            Outfits[0, 5] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaUSI");
            Outfits[0, 6] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaULP");
            Outfits[0, 7] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaURP");
            // Index 8 is skipped, so the second block starts at 9.
            Outfits[0, 9] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR1N");
            Outfits[0, 10] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR2N");
            Outfits[0, 11] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR3N");
            Outfits[0, 12] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR4N");
            Outfits[0, 13] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaRSN");
            Outfits[0, 14] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR1I");
            Outfits[0, 15] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR2I");
            Outfits[0, 16] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR3I");
            Outfits[0, 17] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR4I");
            Outfits[0, 18] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaRSI");
            Outfits[0, 19] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR1P");
            Outfits[0, 20] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR2P");
            Outfits[0, 21] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR3P");
            Outfits[0, 22] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaR4P");
            // Index 23 stays empty between the second and third blocks.
            Outfits[0, 24] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDLN");
            Outfits[0, 25] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDRN");
            Outfits[0, 26] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDSN");
            Outfits[0, 27] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDLI");
            Outfits[0, 28] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDRI");
            Outfits[0, 29] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDSI");
            Outfits[0, 30] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDLP");
            Outfits[0, 31] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaDRP");

            // Index 32 is left empty, and this last block ends at 46, leaving 47 empty.
            Outfits[0, 33] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL1N");
            Outfits[0, 34] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL2N");
            Outfits[0, 35] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL3N");
            Outfits[0, 36] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL4N");
            Outfits[0, 37] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaLSN");
            Outfits[0, 38] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL1I");
            Outfits[0, 39] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL2I");
            Outfits[0, 40] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL3I");
            Outfits[0, 41] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL4I");
            Outfits[0, 42] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaLSI");
            Outfits[0, 43] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL1P");
            Outfits[0, 44] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL2P");
            Outfits[0, 45] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL3P");
            Outfits[0, 46] = Content.Load<Texture2D>("Graphics/Characters/Ninja/NinjaL4P");
        }
    }
}
