/*
 * Sets up one round from the customize sliders. createCustomizedLogic first runs createMap,
 * createRounds, createTimer and createNpcAmmount, which set mapChoice, the score state, the clock
 * and unitCount. Only then does it build the per-unit arrays, so their sizes and the map used to
 * clear obstacles are already known. It then creates people, daggers, guards, infected, the
 * werewolf with its lamp posts, and finally items, each depending on typeOfGame. Many placement
 * steps repeat a random relocation in a while loop until a collision check or a map's move-off
 * test stops reporting an overlap. musicLoader picks a cue from a slider and the game type, and
 * playerRules handles pausing and death vibration for one pad per call.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Murderous_Market
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// All the stuff that changes from round to round
        /// </summary>
        public void createCustomizedLogic()
        {
            // mapChoice is set here and read by every later move-off and placement step, so this
            // call has to come first.
            createMap();

            createRounds();

            createTimer();

            // unitCount is fixed here, and movePlayer, randomizeOutfits and the guard and infected
            // index ranges below all depend on it, so this must run before any of them is built.
            createNpcAmmount();

            //Three things that happen with every game. 1. Some things could pause, 2. It track vibration, 3. Player holder
            #region stuff applying to all games.
            playerPaused = new List<bool>(4);
            // These lists always have four slots, one per pad, whatever playerCount is.
            // playerRules indexes them by unitNumber, so player units must be 0 to 3.
            for (int i = 0; i < 4; i++)
                playerPaused.Add(false);

            vibrationDeath = new List<int>(4);
            // 30 is how many playerRules calls a dead player's pad keeps vibrating; each call made
            // while the player is dead counts it down by one.
            for (int i = 0; i < 4; i++)
                vibrationDeath.Add(30);

            movePlayer = new Person[unitCount];

            #endregion

            #region knife throwing stuff
            //Creating the daggers for the game, these will lie around along with the players
            if (typeOfGame == 1 || typeOfGame == 2)
            {

                Texture2D daggerU = Content.Load<Texture2D>("Graphics/throwingDagger/DaggerUp"),
                    daggerD = Content.Load<Texture2D>("Graphics/throwingDagger/DaggerDown");
                // There are ten dagger objects per player, so three players get 30. Each one holds
                // daggersLeft: 2 in game type 1 and 4 in type 2. The right and left textures come
                // from the daggerR and daggerL fields, not from loads here.
                dagger = new throwingDagger[playerCount * 10];
                for (int i = 0; i < dagger.Length; i++)
                {
                    dagger[i] = new throwingDagger(screenSize, borderRegion, daggerU, daggerR, daggerD, daggerL);
                    if (typeOfGame == 1)
                        dagger[i].daggersLeft = 2;
                    else if (typeOfGame == 2)
                        dagger[i].daggersLeft = 4;
                }
            }
            #endregion

            #region person variables
            //Contains their clothing information
            randomizeOutfits = new List<int>(unitCount);
            for (int i = 0; i < unitCount; i++)
            {
                // One random outfit index per unit, from 0 to skinCount - 1, is kept in
                // randomizeOutfits so that index i matches movePlayer[i].
                randomizeOutfits.Add(rand.Next(skinCount));
            } 
            //Person rules
            for (int i = 0; i < unitCount; i++)
            {
                // The first playerCount units are driven by pads and every later index is an NPC.
                // Guards, infected and the werewolf are all picked by index relative to this
                // split.
                if (i < playerCount)
                    movePlayer[i] = new Person(screenSize, rand, true);
                else
                    movePlayer[i] = new Person(screenSize, rand, false);
                movePlayer[i].setOutfit(randomizeOutfits[i], Outfits, true);
                //Moving the people/items/daggers off the texture that contains the river
                if (mapChoice == 1)
                {
                    // Only the map object for the current mapChoice was built by createMap, so
                    // each branch calls just that one; map 0 has no obstacle to clear.
                    riverMap.moveOffRiver(movePlayer[i]);
                }
                else if (mapChoice == 2)
                {
                    alleyWay.moveOffBuilding(movePlayer[i]);
                }
                else if (mapChoice == 3)
                {
                    wallMap.moveOffWall(movePlayer[i]);
                }
                else if (mapChoice == 4)
                {
                    planter.moveOffPlanter(movePlayer[i]);
                }
            }
            #endregion

            #region spawning
            //For deciding game type
            if (typeOfGame == 2)
                createInfected();
            else
                spawnAway();
            #endregion

            #region create guard
            if (typeOfGame == 1)
            {
                // Guards are the NPCs that come right after the players. With 2 players and
                // unitCount 30, 28 / 7.5 is 3.73, which casts to 3, plus 1 gives 4 guards at
                // indices 2 to 5. With 1 player and unitCount 20, integer division gives 19 / 4 =
                // 4, plus 1 gives 5 guards.
                if(playerCount > 1)
                    guardCount = ((int)((unitCount - playerCount)/7.5))+1; //More players can easily overpower guard
                else
                    guardCount = ((unitCount - playerCount) / 4) + 1;
                for (int i = playerCount; i < playerCount + guardCount; i++)
                {
                    movePlayer[i].guard = true;
                }
            }
            #endregion

            #region Werewolf Elements
            //The werewolf
            if (typeOfGame == 3)
            {
                // This runs after all people exist, because it flags one of them, and before
                // createItems, which keeps costume shops off the lamp posts placed here.
                createWerewolf();
            }
            #endregion

            // This comes last because shop placement checks against lamp posts and shopkeepers
            // that must already be positioned.
            createItems();
        }

        /// <summary>
        /// Creates maps, if set to random will choose one
        /// </summary>
        public void createMap()
        {
            // Slider options 0 to 4 map directly to a map. Option 5 means random, and rand.Next(5)
            // gives 0 to 4, so every map, the plain one included, can come up.
            mapChoice = customizeSliders[2].chosenOption;

            if (customizeSliders[2].chosenOption == 5)
                mapChoice = rand.Next(5);

            if (mapChoice == 0)
                background = Content.Load<Texture2D>("Graphics/backgrounds/plain");
            else if (mapChoice == 1)
            {
                background = Content.Load<Texture2D>("Graphics/backgrounds/riverMap");
                // The river map also gets a splash texture and the sound bank, while the other
                // maps take only the screen size and overscan.
                riverMap = new RivMap(Content.Load<Texture2D>("Graphics/backgrounds/River"), Content.Load<Texture2D>("Graphics/splash"), screenSize, adjustOverscan, gameSounds);
            }
            else if (mapChoice == 2)
            {
                background = Content.Load<Texture2D>("Graphics/backgrounds/alleyWay");
                alleyWay = new AlleyWayMap(screenSize, adjustOverscan);
            }
            else if (mapChoice == 3)
            {
                background = Content.Load<Texture2D>("Graphics/backgrounds/walls");
                wallMap = new WallsMap(screenSize, adjustOverscan);
            }
            else if (mapChoice == 4)
            {
                background = Content.Load<Texture2D>("Graphics/backgrounds/darkPlanter");
                planter = new DarkPlanter(screenSize, adjustOverscan);
            }
        }

        /// <summary>
        /// Creating shopkeepers for costume game
        /// </summary>
        public void createShopkeepers()
        {
            // RandomLess is asked to fill four slots. The four ShopKeeper calls read indices 0 to
            // 3, so it has to return at least four numbers.
            shopkeeperCommentNumber = new List<int>();
            shopkeepers = new ShopKeeper[4];
            shopkeeperCommentNumber = RandomLess((shopkeepers.Length), shopkeeperCommentNumber, 4);
            // The two bool arguments take each of the four true/false pairs exactly once, one pair
            // per shopkeeper.
            shopkeepers[0] = new ShopKeeper(0, shopkeeperCommentNumber[0], true, true, screenSize, adjustOverscan);
            shopkeepers[1] = new ShopKeeper(1, shopkeeperCommentNumber[1], false, true, screenSize, adjustOverscan);
            shopkeepers[2] = new ShopKeeper(2, shopkeeperCommentNumber[2], true, false, screenSize, adjustOverscan);
            shopkeepers[3] = new ShopKeeper(3, shopkeeperCommentNumber[3], false, false, screenSize, adjustOverscan);
        }

        /// <summary>
        /// Creting the werewolf
        /// </summary>
        public void createWerewolf()
        {
            //Choosing who will be the werewolf
            if (playerCount > 1)
                werewolfNumb = rand.Next(playerCount);
            else
                werewolfNumb = 1;
            // With several players the werewolf is one of them at random. In single player
            // werewolfNumb is 1, the first NPC, because index 0 is the only player.
            movePlayer[werewolfNumb].isWerewolf = true;
            //Reusable timers
            totalDarkness = 90;
            lengthOfNight = 1800;

            //Place down the light posts for the werewolf to his advantage
            if (lampPost.Length == 1)
            {
                // lampPost's Length picks the layout, and mapChoice shifts lamps clear of each
                // map's obstacles. With one lamp, every map but the river puts it 230 below the
                // top at half of screenSize.Right. The river map puts it 60 below the top and 10
                // further right.
                if (mapChoice == 0 || mapChoice == 2 || mapChoice == 3 || mapChoice == 4)
                    lampPost[0] = new Lamp( ((screenSize.Right) / 2), screenSize.Y + 230);
                else
                    lampPost[0] = new Lamp(((screenSize.Right) / 2) + 10, screenSize.Y + 60);
            }
            else if (lampPost.Length == 2)
            {
                if (mapChoice == 0 || mapChoice == 1 || mapChoice == 3 || mapChoice == 4)
                {
                    lampPost[0] = new Lamp(((screenSize.Right) / 2) + 10, screenSize.Y + 60);
                    lampPost[1] = new Lamp(((screenSize.Right) / 2) + 10, screenSize.Bottom - 227);
                }
                else
                {
                    // Map 2 is the only map with two lamps placed along the bottom, 160 from the
                    // left and 190 from the right, rather than one above the other.
                    lampPost[0] = new Lamp((screenSize.Left) + 160, (screenSize.Bottom - 227));
                    lampPost[1] = new Lamp(screenSize.Right - 190, screenSize.Bottom - 227);
                }
            }
            else if (lampPost.Length == 3)
            {
                lampPost[0] = new Lamp((screenSize.Left) + 160, (screenSize.Bottom - 227));
                lampPost[1] = new Lamp(((screenSize.Right) / 2) + 30, screenSize.Y + 60);
                lampPost[2] = new Lamp(screenSize.Right - 190, screenSize.Bottom - 227);
            }
            else if (mapChoice == 3)
            {
                // Any Length other than 1 to 3 reaches these four-lamp layouts, which write
                // indices 0 to 3, so lampPost must then hold at least four. The walls map uses
                // margins of 200 and 230; the other maps use 170 and 200.
                lampPost[0] = new Lamp((screenSize.Left) + 200, (screenSize.Y) + 60);
                lampPost[1] = new Lamp(screenSize.Right - 230, screenSize.Y + 60);
                lampPost[2] = new Lamp((screenSize.Left) + 200, (screenSize.Bottom - 227));
                lampPost[3] = new Lamp(screenSize.Right - 230, screenSize.Bottom - 227);
            }
            else
            {
                lampPost[0] = new Lamp((screenSize.Left) + 170, (screenSize.Y) + 60);
                lampPost[1] = new Lamp(screenSize.Right - 200, screenSize.Y + 60);
                lampPost[2] = new Lamp((screenSize.Left) + 170, (screenSize.Bottom - 227));
                lampPost[3] = new Lamp(screenSize.Right - 200, screenSize.Bottom - 227);
            }
                // Every lamp gets the same two textures, loaded after all positions are set.
                for (int i = 0; i < lampPost.Length; i++)
                {
                    lampPost[i].unlitLamp = Content.Load<Texture2D>("Graphics/Werewolf/lampPost");
                    lampPost[i].light = Content.Load<Texture2D>("Graphics/Werewolf/Light");
                }
            // For example, 1800 - 90 - 80 gives 1630.
            dayLeft = lengthOfNight - totalDarkness - 80; //How much time does the werewolf get in the day. I think 80 frames is enough
            // Only the werewolf's unit gets werewolfSkins; every other unit keeps the outfit set
            // earlier.
            movePlayer[werewolfNumb].WerewolfSkins = werewolfSkins; 
        }

        /// <summary>
        /// Create infected should they be playing zombie tag
        /// </summary>
        public void createInfected()
        {
            // This infects indices playerCount to 2 * playerCount inclusive, which is playerCount
            // + 1 NPCs; with 2 players that is units 2, 3 and 4. Each createNpcAmmount option has
            // a lower bound of at least 2 * playerCount + 1, which keeps these indices inside
            // movePlayer.
            for (int i = playerCount; i < playerCount + playerCount + 1; i++)
            {
                movePlayer[i].infected = true;
                movePlayer[i].infectedTime = 0;
                movePlayer[i].isInfected();
                for (int j = 0; j < playerCount; j++) //moving zombie away from humans
                {
                    while (UnitColision(movePlayer[i].drawnRectangle, movePlayer[j].drawnRectangle))
                    {
                        // The human is the one moved, not the zombie. setLocation repeats until
                        // the two drawn rectangles stop colliding, and each zombie is checked
                        // against every human in turn.
                        setLocation(j);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Space out the players a bit more so they won't start in each other immediatly.
        /// </summary>
        public void spawnAway()
        {
            // Player 0 stays where its constructor put it. Each later player is rerolled with
            // setLocation until its drawn rectangle clears each earlier player, checked one
            // earlier player at a time.
            if (playerCount > 1)
            {
                //Move the second player away from first player
                while (UnitColision(movePlayer[0].drawnRectangle, movePlayer[1].drawnRectangle))
                {
                    setLocation(1);
                }
                //if 3 players
                if (playerCount > 2)
                {
                    //move the first and second players away from the third player
                    for (int i = 0; i < 2; i++)
                    {
                        while (UnitColision(movePlayer[i].drawnRectangle, movePlayer[2].drawnRectangle))
                        {
                            setLocation(2);
                        }
                    }
                    
                    //if 4 players
                    if (playerCount > 3)
                    {
                        //move the first, second, and third players away from the fourth player
                        for (int i = 0; i < 3; i++)
                        {
                            while (UnitColision(movePlayer[i].drawnRectangle, movePlayer[3].drawnRectangle))
                            {
                                setLocation(3);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the colision location
        /// </summary>
        public void setLocation(int j)
        {
            // X is random within screenSize, widened on both sides by the gap between the drawn
            // rectangle's left edge and the hit rectangle's left edge, so the sprite can overhang
            // by up to that gap. With screen X 0, Right 1280, width 64 and gap 10, this is
            // rand.Next(-10, 1226), and the upper bound is exclusive.
            movePlayer[j].drawnRectangle.X = rand.Next(screenSize.X - (movePlayer[j].rectangle.X - movePlayer[j].drawnRectangle.X),
                    screenSize.Right - movePlayer[j].drawnRectangle.Width + (movePlayer[j].rectangle.X - movePlayer[j].drawnRectangle.X));
            // Y works the same way inside borderRegion at the top and bottom. The top gap comes
            // from the rectangles' Y values and the bottom gap from their Bottom edges.
            movePlayer[j].drawnRectangle.Y = rand.Next((screenSize.Y + borderRegion) - (movePlayer[j].rectangle.Y - movePlayer[j].drawnRectangle.Y),
                    screenSize.Bottom - borderRegion - movePlayer[j].drawnRectangle.Height + (movePlayer[j].drawnRectangle.Bottom - movePlayer[j].rectangle.Bottom));
            // This runs after both coordinates change, so the hit box matches the new position
            // before the map's move-off step runs.
            movePlayer[j].setHitBox();
            //Make sure it doesn't spawn on an object
            if (mapChoice == 1)
                riverMap.moveOffRiver(movePlayer[j]);
            if (mapChoice == 2)
                alleyWay.moveOffBuilding(movePlayer[j]);
            if (mapChoice == 3)
                wallMap.moveOffWall(movePlayer[j]);
            if (mapChoice == 4)
                planter.moveOffPlanter(movePlayer[j]);
        }

        /// <summary>
        /// Creates round related fields
        /// </summary>
        public void createRounds()
        {
            int i;
            // Option 0 of slider 0 means no round series: only scoreButtons[0] is selected and the
            // totals are left alone.
            if (customizeSliders[0].chosenOption > 0)
            {
                // The last option, on round 1 only, builds oneOfEach seeded with the current
                // typeOfGame, then passes it through RandomLess.
                if (customizeSliders[0].chosenOption == (customizeSliders[0].options.Count - 1) && roundNumber == 1)
                {
                    oneOfEach = new List<int>(4);
                    oneOfEach.Add(typeOfGame);
                    oneOfEach = RandomLess(3, oneOfEach, 4);
                }
                scoreButtons[0].choice = 1;
                scoreButtons[0].selected = false;
                scoreButtons[1].selected = true;
                // When totalScoreReset is set, each player gets a fresh ScoreHolder. The flag is
                // cleared below whatever the option, so totals are rebuilt only after something
                // sets it true again.
                if (totalScoreReset)
                {
                    totalScore = new ScoreHolder[playerCount];
                    for (i = 0; i < playerCount; i++)
                    {
                        totalScore[i] = new ScoreHolder();
                    }
                }
            }
            else
                scoreButtons[0].selected = true;
            totalScoreReset = false;
        }

        /// <summary>
        /// Creates a timer
        /// </summary>
        public void createTimer()
        {
            int i = customizeSliders[1].chosenOption;
            // The last option means random: rand.Next(Count - 1) picks 0 to Count - 2, which can
            // be 0, the untimed setting.
            if (i == customizeSliders[1].options.Count - 1)
                i = rand.Next((customizeSliders[1].options.Count - 1));
            if (i == 0)
            {
                // Option 0 is untimed, so timeLeft is -1 and there are ten nights.
                timeLeft = -1;
                nightsLeft = 10;
            }
            else if (i > 0)
            {
                // Werewolf games count nights, so option i gives i nights. Other games set
                // timeLeft to 60 per option step, so option 3 gives 180. Each branch leaves the
                // other counter as it was.
                if (typeOfGame == 3)
                    nightsLeft = i;
                else
                    timeLeft = 60 * i;
            }
        }

        /// <summary>
        /// Amount of non-player units to spawn in round
        /// </summary>
        public void createNpcAmmount()
        {
            // unitCount includes the players, since movePlayer's first playerCount entries are
            // players. rand.Next's upper bound is exclusive, so option 0 gives 25 to 50. An option
            // outside 0 to 6 leaves unitCount unchanged.
            if (customizeSliders[4].chosenOption == 0)
                unitCount = rand.Next(25, 51);
            // The lower bound 2 * playerCount + 1 leaves room for the players plus the playerCount
            // + 1 units createInfected marks. With 4 players this is rand.Next(9, 16), which gives
            // 9 to 15.
            if (customizeSliders[4].chosenOption == 1)
                unitCount = rand.Next(playerCount + playerCount + 1, 16);
            if (customizeSliders[4].chosenOption == 2)
                unitCount = rand.Next(15, 25);
            if (customizeSliders[4].chosenOption == 3)
                unitCount = rand.Next(25, 40);
            if (customizeSliders[4].chosenOption == 4)
                unitCount = rand.Next(45, 60);
            if (customizeSliders[4].chosenOption == 5)
                unitCount = rand.Next(80, 96);
            // This is the widest range, from the same lower bound up to 95.
            if (customizeSliders[4].chosenOption == 6)
                unitCount = rand.Next(playerCount + playerCount + 1, 96);
        }

        /// <summary>
        /// Loads the music
        /// </summary>
        public void musicLoader()
        {
            //Reset music queue
            int j = customizeSliders[3].chosenOption;
            int randomSong;
            // Option 0 picks a song by game type. For types 0 and 3, rand.Next(5) gives Arcadia 1
            // time in 5 and spring_winds 4 in 5. Type 2 gives Dama_May, The_Pyre and
            // Impending_Boom 1 in 5 each, and The_Descent 2 in 5 (values 0 and 4). Type 1 picks
            // its three songs evenly, and other types leave mainMusicCue unchanged.
            if (j == 0)
            {
                if (typeOfGame == 0 || typeOfGame == 2 || typeOfGame == 3)
                {
                    randomSong = rand.Next(5);
                    if (typeOfGame != 2)
                    {
                        if (randomSong == 0)
                            mainMusicCue = gameSounds.GetCue("Arcadia");
                        else
                            mainMusicCue = gameSounds.GetCue("spring_winds");
                    }
                    else
                    {
                        if (randomSong == 1)
                            mainMusicCue = gameSounds.GetCue("Dama_May");
                        else if (randomSong == 2)
                            mainMusicCue = gameSounds.GetCue("The_Pyre");
                        else if (randomSong == 3)
                            mainMusicCue = gameSounds.GetCue("Impending_Boom");
                        else
                            mainMusicCue = gameSounds.GetCue("The_Descent");
                    }
                }
                else if (typeOfGame == 1)
                {
                    randomSong = rand.Next(3);
                    if (randomSong == 0)
                        mainMusicCue = gameSounds.GetCue("Folk_Round");
                    else if (randomSong == 1)
                        mainMusicCue = gameSounds.GetCue("oriental_drift");
                    else
                        mainMusicCue = gameSounds.GetCue("spring_winds");
                }
            }
            // Option 11 becomes a random fixed choice from 1 to 10, then falls through to the
            // checks below, where options 1 to 10 each name one cue. The cue is only fetched here,
            // not played.
            if (j == 11)
                j = rand.Next(1, 11);
            if (j == 1)
                mainMusicCue = gameSounds.GetCue("Arcadia");
            if (j == 2)
                mainMusicCue = gameSounds.GetCue("Dama_May");
            if (j == 3)
                mainMusicCue = gameSounds.GetCue("Impending_Boom");
            if (j == 4)
                mainMusicCue = gameSounds.GetCue("The_Pyre");
            if (j == 5)
                mainMusicCue = gameSounds.GetCue("The_Descent");
            if (j == 6)
                mainMusicCue = gameSounds.GetCue("Folk_Round");
            if (j == 7)
                mainMusicCue = gameSounds.GetCue("oriental_drift");
            if (j == 8)
                mainMusicCue = gameSounds.GetCue("spring_winds");
            if (j == 9)
                mainMusicCue = gameSounds.GetCue("Mysterium Stealther");
            if (j == 10)
                mainMusicCue = gameSounds.GetCue("Death_of_Kings");
        }

        /// <summary>
        /// Creates items
        /// </summary>
        public void createItems()
        {
            int fogCount = customizeSliders[6].chosenOption;
            // The last slider option means 0 to 4 fogs at random; any other option index is used
            // as the count.
            if (customizeSliders[6].chosenOption == (customizeSliders[6].options.Count - 1))
                fogCount = rand.Next(5);
            fogs = new Item(true, fogCount, rand, screenSize,mapChoice, adjustOverscan, skinCount);
            for (int i = 0; i < fogCount; i++)
            {
                // Each fog gets one of two looks with equal chance: the Fog texture loaded here or
                // the fog1 field.
                int k = rand.Next(2);
                if (k == 0)
                    fogs.appearance.Add(Content.Load<Texture2D>("Graphics/Fog"));
                else
                    fogs.appearance.Add(fog1);
            }
            int shopCount = customizeSliders[7].chosenOption;
            if (customizeSliders[7].chosenOption == (customizeSliders[7].options.Count - 1))
                shopCount = rand.Next(5);
            costumeShops = new Item(false, shopCount, rand, screenSize, mapChoice, adjustOverscan, skinCount);
            for (int i = 0; i < shopCount; i++){
                costumeShops.appearance.Add(Content.Load<Texture2D>("Graphics/costumeCart"));
                // Each shop is re-placed with placeShops while it overlaps something. On maps 0
                // and 1 it avoids shopkeepers in game type 0 and lamp posts in type 3, and other
                // game types keep the first spot. Game type 0 reads shopkeepers, so
                // createShopkeepers must have run first.
                if (mapChoice == 0 || mapChoice == 1)//plain maps
                {
                    if (typeOfGame == 0)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            while (UnitColision(costumeShops.location[i], shopkeepers[j].rectangle))
                            {
                                costumeShops.placeShops(screenSize, rand, false, i, mapChoice, adjustOverscan);
                            }
                        }
                    }
                    else if (typeOfGame == 3)
                    {
                        for (int j = 0; j < lampPost.Length; j++)
                        {
                            while (UnitColision(costumeShops.location[i], lampPost[j].location))
                            {
                                costumeShops.placeShops(screenSize, rand, false, i, mapChoice, adjustOverscan);
                            }
                        }
                    }
                }
                else //balcony maps avoid the balcony and doorways
                {
                    if (typeOfGame == 0)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            // && binds tighter than ||, so each map test calls only the object
                            // that createMap built for the current mapChoice. A true result from
                            // moveCostumeShops keeps the loop placing the shop again.
                            while (UnitColision(costumeShops.location[i], shopkeepers[j].rectangle)
                                || mapChoice == 2 && alleyWay.moveCostumeShops(costumeShops.hitBox[i])
                                || mapChoice == 3 && wallMap.moveCostumeShops(costumeShops.hitBox[i])
                                || mapChoice == 4 && planter.moveCostumeShops(costumeShops.hitBox[i]))
                            {
                                costumeShops.placeShops(screenSize, rand, false, i, mapChoice,adjustOverscan);
                            }
                        }
                    }
                    else if (typeOfGame == 3)
                    {
                        for (int j = 0; j < lampPost.Length; j++)
                        {
                            while (UnitColision(costumeShops.location[i], lampPost[j].location)
                                || mapChoice == 2 && alleyWay.moveCostumeShops(costumeShops.hitBox[i])
                                || mapChoice == 3 && wallMap.moveCostumeShops(costumeShops.hitBox[i])
                                || mapChoice == 4 && planter.moveCostumeShops(costumeShops.hitBox[i]))
                            {
                                costumeShops.placeShops(screenSize, rand, false, i, mapChoice, adjustOverscan);
                            }
                        }
                    }
                    else
                    {
                        // On these maps, other game types only avoid the map's own obstacles.
                        while (mapChoice == 2 && alleyWay.moveCostumeShops(costumeShops.hitBox[i])
                            || mapChoice == 3 && wallMap.moveCostumeShops(costumeShops.hitBox[i])
                            || mapChoice == 4 && planter.moveCostumeShops(costumeShops.hitBox[i]))
                        {
                            costumeShops.placeShops(screenSize, rand, false, i, mapChoice, adjustOverscan);
                        }
                    }
                }
            }
            // This runs once, after every shop has its final place.
            costumeShops.stacked();
        }

        /// <summary>
        /// The rules used to determine what controller does
        /// </summary>
        public void playerRules(int unitNumber, PlayerIndex player, bool pausePressed, bool xPressed, bool aPressed)
        {
            int i;

            // This is called with one pad's unit index. unitNumber indexes the four-entry pause
            // and vibration lists, so it must be 0 to 3.
            GamePadState state = GamePad.GetState(player);
            if (state.IsConnected)
            {
                // While the game is running, every connected pad clears all pause flags, so the
                // record of who paused lasts only during a pause.
                if (!paused)
                //Game can't get paused if another controller paused the game
                {
                    for (i = 0; i < 4; i++) //nobody is paused presumably
                    {
                        playerPaused[i] = false;
                    }
                    whichPlayerPaused = -1;
                }

                //When a player dies it vibrates a little
                if (vibrationDeath[unitNumber] > 0 && movePlayer[unitNumber].dead)
                {
                    // A dead player's pad buzzes for as many calls as vibrationDeath holds, 30
                    // from round setup, and then stops. Live players get zero vibration on every
                    // call.
                    GamePad.SetVibration(player, .5f, .8f);
                    vibrationDeath[unitNumber]--;
                }
                else
                    GamePad.SetVibration(player, 0, 0);
                PlayerControls(unitNumber, player, pausePressed, xPressed, aPressed);
            }
            else
            {
                // The state is read a second time, and only if the pad is still disconnected does
                // this player pause the whole game and become whichPlayerPaused.
                state = GamePad.GetState(player);
                if (!state.IsConnected)
                {
                    playerPaused[unitNumber] = paused = true;
                    whichPlayerPaused = unitNumber;
                    updatePauseGame();
                }
            }
        }
    }
}
