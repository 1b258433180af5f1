/*
 * Runs the game's per-frame logic and rendering as a state machine over its screens: studio logo,
 * title, credits, customize, main game, score and final score. Update first samples gamepad
 * buttons into per-frame arrays, runs the branch for the current state, then copies those arrays
 * into the previous-frame arrays so that handlers can react to a press only on the frame it
 * begins. Draw clears the screen and renders the branch for the same state inside one sprite
 * batch. In the main game, world layers are drawn in a fixed order, and drawYOrderStuff sorts
 * sprites by depth by scanning screen rows. InitGraphicsMode and setupScreen set the resolution
 * and shrink screenSize to a margin inside the display.
 */
#region Using Statements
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
        #region music, SoundEffects, and Map Textures

        //Game Mode 

        #endregion

        #region button stuff

        //Game managment

        //title screen buttons

        #endregion

        protected override void Update(GameTime gameTime)
        {
            #region input locations


            //reset all controlls

            bool[] backKeyPress = new bool[4];
            // aPress, xPress and pause are filled only for the first playerCount controllers, so
            // the slots above that stay false.
            bool[] aPress = new bool[4];
            bool[] xPress = new bool[4];
            bool[] pause = new bool[4];

            // B is read on all four controller slots, so any of them can back out of a menu,
            // whether or not it has joined as a player.
            for (int i = 0; i < 4; i++)
            {
                // These arrays hold the raw pressed state for this frame only. The handlers pair
                // each one with the matching ...Selected array from the previous frame, so a held
                // button acts once rather than on every frame.
                backKeyPress[i] = GamePad.GetState(controllersUsed[i]).Buttons.B == ButtonState.Pressed;
            }
            for (int i = 0; i < playerCount; i++)
            {
                aPress[i] = GamePad.GetState(controllersUsed[i]).Buttons.A == ButtonState.Pressed;
                xPress[i] = GamePad.GetState(controllersUsed[i]).Buttons.X == ButtonState.Pressed;
                pause[i] = GamePad.GetState(controllersUsed[i]).Buttons.Start == ButtonState.Pressed;

            }

            #endregion

            // Each state branch reads the fresh input arrays. Only after the switch is that input
            // copied into the previous-frame arrays, so every branch compares against the same
            // snapshot from the last frame.
            switch (state)
            {
                ////////////////////////////////////////////////////////////////////////////////////////////
                ////////////////////////////////Studio Screen Mode//////////////////////////////////////////
                case GameState.studioScreen:
                    //load title
                    if (logoTimer > 0)
                    {
                        // The logo timer counts Update calls, so the logo screen lasts that many
                        // frames before the title loads.
                        logoTimer--;
                    }
                    else
                    {
                        // Content for the title is loaded before the rectangle is resized, and
                        // changeLocations runs after the resize, so it sees the new bounds.
                        loadInStudio();

                        // Grows screenSize by adjustOverscan on every side. For example, with
                        // adjustOverscan 10, (32,18,1216,684) becomes (22,8,1236,704): X and Y
                        // drop by 10, and Width and Height grow by 20.
                        screenSize.X -= adjustOverscan;
                        screenSize.Y -= adjustOverscan;
                        screenSize.Width += adjustOverscan * 2;
                        screenSize.Height += adjustOverscan * 2;
                        changeLocations();
                        // The state switches only after loading and resizing are done, so the
                        // title branch never runs with the old rectangle.
                        state = GameState.title;
                    }
                    break;
                ////////////////////////////////////////////////////////////////////////////////////////////
                /////////////////////////////////// Start Menu Mode/////////////////////////////////////////

                case GameState.title:
                    //stop all rumble
                    GamePad.SetVibration(0, 0, 0);
                    // Rumble is cleared on all four pad indices on every title frame, so any
                    // vibration still running from a finished game or score screen stops here.
                    GamePad.SetVibration(1, 0, 0);
                    GamePad.SetVibration(2, 0, 0);
                    GamePad.SetVibration(3, 0, 0);

                    // Title buttons get the raw A, B and X arrays. Edge detection against the
                    // ...Selected arrays happens inside updateStartMenuButtons.
                    updateStartMenuButtons(aPress, backKeyPress, xPress);
                    // The pre-game cue is started again whenever it is not playing, so it loops,
                    // but only while firstTimeThrough is set.
                    if (!preGameCue.IsPlaying && firstTimeThrough)
                    {
                        preGameCue.Play();
                    }

                    // Sets the rich-presence label for every signed-in profile, not just those
                    // attached to player slots. The same pattern repeats in each screen below.
                    foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                    {
                        gamer.Presence.PresenceMode = GamerPresenceMode.StuckOnAHardBit;
                    }

                    break;

                ////////////////////////////////////////////////////////////////////////////////////////////
                /////////////////////////////////////Credit Screen//////////////////////////////

                case GameState.credits:

                    for (int i = 0; i < 4; i++)
                    {
                        // A new B press on any of the four pads returns from the credits to the
                        // first set of title buttons.
                        if (backKeyPress[i] && !backKeySelected[i])
                        {
                            gameSounds.PlayCue("buttonEnter");
                            visableButtons = TitleButtonState.firstButtons;
                            state = GameState.title;
                        }
                        // A also leaves the credits, but aPress is only filled for joined player
                        // slots, so only those pads can use it.
                        if (aPress[i] && !aSelected[i])
                        {
                            gameSounds.PlayCue("buttonEnter");
                            visableButtons = TitleButtonState.firstButtons;
                            state = GameState.title;
                        }

                    }

                    foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                    {
                        gamer.Presence.PresenceMode = GamerPresenceMode.WatchingCredits;
                    }

                    break;

                ////////////////////////////////////////////////////////////////////////////////////////////
                ///////////////////////////////// Customize Screen ////////////////////////////////
                ///
                case GameState.customize:

                    for (int i = 0; i < 4; i++)
                    {
                        // Backing out of the customize page goes to the title with the customize
                        // button set visible, not the first buttons.
                        if (backKeyPress[i] && !backKeySelected[i])
                        {
                            gameSounds.PlayCue("buttonEnter");
                            visableButtons = TitleButtonState.customizeSet;
                            state = GameState.title;
                        }
                    }

                    // startCustomizePage still runs on the frame in which B switched the state to
                    // title, so it sees that same frame's A presses.
                    startCustomizePage(aPress);
                    break;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //////////////////////////////////////// Game state ///////////////////////////////////////
                case GameState.mainGame:
                    //play main game sound

                    if (!paused)
                    {
                        // Background sound and the river animation advance only while the game is
                        // unpaused.
                        updateMainSounds();
                        //riot animations on rivermap
                        if (mapChoice == 1)
                        {
                            riverMap.updateRiver();
                        }
                    }

                    //requesting tap button in Controller for double tap and report in Player 
                    for (int i = 0; i < playerCount; i++)
                    {
                        // playerRules runs for every player slot whether or not the game is
                        // paused, with that frame's pause, X and A presses. This keeps the Start
                        // button and other controls live while paused.
                        playerRules(i, controllersUsed[i], pause[i], xPress[i], aPress[i]);
                    }

                    if (!paused)
                    {

                        //Movement of players
                        for (int i = 0; i < unitCount; i++)
                        {
                            // The infection update in typeOfGame 2 applies only to living units,
                            // both CPU and player-controlled.
                            if (!movePlayer[i].dead)
                            {
                                //disguise timer
                                if (typeOfGame == 2)
                                {
                                    updateInfection(i);
                                }
                            }

                            //--------------------------- CPU -------------------------------
                            if (!movePlayer[i].isPlayer)
                            {
                                // check next to for building
                                movePlayer[i].Move(screenSize, borderRegion, gameSounds, movePlayer, playerCount, night);

                                //if player is dead ignore it and move to next
                                if (!movePlayer[i].dead)
                                {
                                    //can not walk in river
                                    if (mapChoice == 1)
                                    {
                                        // dead is checked again after Move, so a unit that is dead
                                        // by the time it has moved skips the map blockers. Each
                                        // mapChoice from 1 to 4 has its own blocker, and any other
                                        // value has none.
                                        riverMap.dontWalkWater(movePlayer[i]);
                                    }
                                    //can not walk through buildings
                                    if (mapChoice == 2)
                                    {
                                        alleyWay.stopAtBuilding(movePlayer[i]);
                                    }
                                    //can not walk through walls
                                    if (mapChoice == 3)
                                    {
                                        wallMap.stopAtWall(movePlayer[i]);
                                    }
                                    //cant walk through planters
                                    if (mapChoice == 4)
                                    {
                                        planter.stopAtPlanter(movePlayer[i]);
                                    }
                                }
                            }
                            //---------------------- controllable--------------------------------
                            else
                            {
                                // Controlled units are not moved here. Their movement is left to
                                // playerRules above.
                                if (!movePlayer[i].dead)
                                {
                                    if (movePlayer[i].outfitNumber == 2)
                                    {
                                        // noticeDead fires only on the single frame when
                                        // abilityLength equals exactly 119, not for the whole time
                                        // the outfit-2 ability is active.
                                        if (movePlayer[i].abilityLength == 119)
                                        {
                                            noticeDead(i);
                                        }
                                    }
                                }
                            }

                            // change body look based on combos entered
                            if (!movePlayer[i].dead)
                            {
                                // Outfit changes are checked for every living unit, CPU and player
                                // alike, after movement, so the new outfit reflects the unit's
                                // position on this frame.
                                costumeShops.changeOutfit(movePlayer[i], Outfits);
                            }
                        }
                    }
                    // playersLiving is counted again on every frame, even while paused, from only
                    // the first playerCount units. For example, 3 players with one dead gives 2.
                    // The end checks and the drawing both read this count.
                    playersLiving = playerCount;
                    for (int i = 0; i < playerCount; i++)
                    {
                        if (movePlayer[i].dead)
                        {
                            playersLiving--;
                        }
                    }
                    // which Game is this
                    switch (mode)
                    {
                        #region murder at the market
                        case GameMode.murderAtMarket:
                            // The end check for this mode runs before the shopkeeper updates and
                            // also while paused, so a finished game is detected even when no
                            // shopkeeper logic runs.
                            murderousMarketEnd();
                            if (!paused)
                            {
                                // There are always four shopkeepers. They are updated one by one
                                // and then handled as the fixed pairs 0–1 and 2–3.
                                for (int i = 0; i < 4; i++)
                                {
                                    //shopkeeper work
                                    updateShopkeeper(i);
                                }
                                //if two shopkeepers are talking they might keep talking long after the game is over
                                if (shopkeepers[0].isTalking && shopkeepers[1].isTalking)
                                {
                                    // A conversation advances only while both members of a pair
                                    // are talking. As soon as either one is not, both are allowed
                                    // to start talking again.
                                    updateTwoShopkeepersTalking(shopkeepers[0], shopkeepers[1]);
                                }
                                else
                                {
                                    shopkeepers[0].canTalk = true;
                                    shopkeepers[1].canTalk = true;
                                }

                                if (shopkeepers[2].isTalking && shopkeepers[3].isTalking)
                                {
                                    updateTwoShopkeepersTalking(shopkeepers[2], shopkeepers[3]);
                                }
                                else
                                {
                                    shopkeepers[2].canTalk = true;
                                    shopkeepers[3].canTalk = true;
                                }
                            }

                            break;
                        #endregion

                        #region festival of slaughter
                        case GameMode.FestivalOfSlaughter:

                            if (!paused)
                            {
                                // In this mode the dagger update comes before the end check, while
                                // Black Plague Day checks for the end first. The end check
                                // therefore sees this frame's dagger hits here.
                                updateThrowingDagger();
                            }
                            festivalOfSlaughterEnd();
                            break;
                        #endregion

                        #region black plague day
                        case GameMode.BlackPlagueDay:
                            // The end check runs before the dagger update, so hits made on this
                            // frame are only seen by the next frame's check.
                            blackPlagueDayEnd();
                            if (!paused)
                            {
                                updateThrowingDagger();
                            }
                            break;
                        #endregion


                        #region nights of darkness
                        case GameMode.NightsOfDarkness:
                            if (!paused)
                            {
                                // The werewolf logic advances only while unpaused. The end check
                                // below runs on every frame.
                                updateWerewolf();
                            }
                            nightsOfDarknessEnd();
                            break;
                            #endregion
                    }


                    //Change game presence mode to what mode is being played.
                    if (playerCount == 1 && typeOfGame != 2 && !paused)
                    {
                        // Presence is chosen in priority order. A single player outside typeOfGame
                        // 2 gets SinglePlayer, other games outside typeOfGame 2 get StoryMode,
                        // typeOfGame 2 gets OnlineCoOp, and any paused game gets TimeAttack.
                        foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                        {
                            gamer.Presence.PresenceMode = GamerPresenceMode.SinglePlayer;
                        }
                    }
                    else if (typeOfGame != 2 && !paused)
                    {
                        foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                        {
                            gamer.Presence.PresenceMode = GamerPresenceMode.StoryMode;
                        }
                    }
                    else if (typeOfGame == 2 && !paused)
                    {
                        foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                        {
                            gamer.Presence.PresenceMode = GamerPresenceMode.OnlineCoOp;
                        }
                    }
                    else if (paused)
                    {
                        foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                        {
                            gamer.Presence.PresenceMode = GamerPresenceMode.TimeAttack;
                        }
                    }

                    // The pause menu is driven only once gameEndScreenDelay is below zero. Until
                    // then, a pause set by the end of a game does not take menu input.
                    if (paused && gameEndScreenDelay < 0)
                    {
                        //if pause finish go back to the game
                        aPress[0] = GamePad.GetState(0).Buttons.A == ButtonState.Pressed;
                       
                        // A is read again from pad index 0 itself, not from controllersUsed[0].
                        // That value replaces aPress[0], which is then stored as aSelected[0] at
                        // the end of Update.
                        updatePauseButtons(aPress[0]);
                    }

                    break;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //////////////////////////////// Score Screen ////////////////////////////////
                ///
                case GameState.score:


                    //stop victory vibration
                    vibrationDeath[0]--;
                    // Each vibrationDeath counter drops by one per score frame and stops that
                    // slot's rumble once it reaches zero. The counters keep decreasing below zero,
                    // and the rumble is switched off again on each later frame.
                    if (vibrationDeath[0] <= 0)
                    {
                        GamePad.SetVibration(controllersUsed[0], 0, 0);
                    }
                    vibrationDeath[1]--;
                    if (vibrationDeath[1] <= 0)
                    {
                        GamePad.SetVibration(controllersUsed[1], 0, 0);
                    }
                    vibrationDeath[2]--;
                    if (vibrationDeath[2] <= 0)
                    {
                        GamePad.SetVibration(controllersUsed[2], 0, 0);
                    }
                    vibrationDeath[3]--;
                    if (vibrationDeath[3] <= 0)
                    {
                        GamePad.SetVibration(controllersUsed[3], 0, 0);
                    }
                    // The score music starts again whenever it stops, so it loops while this
                    // screen is shown.
                    if (!scoreScreenMusicCue.IsPlaying)
                    {
                        scoreScreenMusicCue.Play();

                    }

                    // Score buttons take the raw A array, and edge detection happens inside
                    // updateScoreButtons.
                    updateScoreButtons(aPress);
                    foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                    {
                        gamer.Presence.PresenceMode = GamerPresenceMode.TryingForRecord;
                    }
                    break;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //////////////////////////////// Final Score Screen ////////////////////////////////
                ///
                case GameState.finalScore:
                    // The final score screen ignores A until scoreScreenDelay has counted down to
                    // zero, one step per frame.
                    if (scoreScreenDelay > 0)
                    {
                        scoreScreenDelay--;
                    }

                    // return to start menu
                    if (scoreScreenDelay <= 0)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            // Each pad with a new A press calls beforeGame. Two pads pressing on
                            // the same frame therefore call it twice.
                            if (aPress[i] && !aSelected[i])
                            {
                                gameSounds.PlayCue("buttonEnter");
                                beforeGame();
                            }
                        }
                    }

                    break;
            }

            // The current presses become the previous-frame state for the next Update. This has to
            // come after the switch, or no handler would ever see a press begin.
            for (int i = 0; i < 4; i++)
            {
                backKeySelected[i] = backKeyPress[i];
                aSelected[i] = aPress[i];
                xSelected[i] = xPress[i];
                pauseSelected[i] = pause[i];
            }
            // The audio object is updated once per frame, after all the cue calls made in the
            // switch.
            audio.Update();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // With the default deferred sort mode, sprites drawn after Begin are not sent until
            // End. Clearing right after Begin therefore still happens before anything appears.
            spriteBatch.Begin();
            GraphicsDevice.Clear(Color.Black);

            switch (state)
            {
                ////////////////////////////////// Studio Game screen mode////////////////
                case GameState.studioScreen:
                    // The logo is stretched to fill screenSize, which at this point has not yet
                    // been grown by adjustOverscan.
                    spriteBatch.Draw(background, screenSize, Color.White);

                    break;
                ////////////////////////////// Start Menu Mode///////////////////////////
                case GameState.title:
                    // draw background with overscan
                    if (visableButtons != TitleButtonState.howToPlay)
                    {
                        // The how-to-play page reuses the creditScreen texture as its backdrop.
                        // All other title pages use the normal background.
                        spriteBatch.Draw(background, new Rectangle(screenSize.X, screenSize.Y, screenSize.Width, screenSize.Height), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(creditScreen, new Rectangle(screenSize.X, screenSize.Y, screenSize.Width, screenSize.Height), Color.White);

                    }

                   //draw start screen buttons
                    drawStartButtons();

                    break;
                ////////////////////////////// Credit Screen ///////////////////
                case GameState.credits:
                    drawCredits();
                    break;

                ////////////////////////////// Customize Screen ///////////////////
                case GameState.customize:

                    drawCustomPage();
                    break;

                ////////////////////////////////// Game screen mode////////////////
                case GameState.mainGame:

                    // River and splash are drawn before the background, so the background and
                    // everything after it layer over them.
                    if (mapChoice == 1)
                    {
                        riverMap.drawRiver(spriteBatch);
                        riverMap.drawSplash(spriteBatch,paused);
                    }
                    // draw background with overscan
                    spriteBatch.Draw(background, new Rectangle(screenSize.X, screenSize.Y + borderRegion, screenSize.Right, screenSize.Height - (borderRegion * 2)), Color.White);

                    // if festival of slaughter, booths get between walkway and ground
                    if (typeOfGame == 1 && mapChoice == 2)
                    {
                        // The booth overlay is drawn only when typeOfGame is 1 and mapChoice is 2,
                        // using the same rectangle as the background so that the two line up.
                        spriteBatch.Draw(festivalAlley, new Rectangle(screenSize.X, screenSize.Y + borderRegion, screenSize.Right, screenSize.Height - (borderRegion * 2)), Color.White);
                    }

                    //blood
                    if (bloodOn)
                    {
                        // Blood is drawn at the rectangle of each dead unit. The mapChoice 1–3
                        // maps move it first, but only for CPU units or while more than one player
                        // is alive. Map 4 has no blood mover.
                        for (int i = 0; i < unitCount; i++)
                        {
                            if (movePlayer[i].dead)
                            {
                                if (!movePlayer[i].isPlayer || playersLiving > 1)//move blood with player
                                {
                                    if (mapChoice == 1)
                                        riverMap.moveBlood(movePlayer[i]);
                                    else if (mapChoice == 2)
                                        alleyWay.moveBlood(movePlayer[i]);
                                    else if (mapChoice == 3)
                                        wallMap.moveBlood(movePlayer[i]);
                                }
                                spriteBatch.Draw(blood, movePlayer[i].rectangle, Color.White);
                            }
                        }
                    }

                    // The daggers below the index playerCount are those the players hold. Only the
                    // entries from playerCount upward are drawn as lying on the ground. A player's
                    // dagger is drawn only while it is thrown.
                    if (typeOfGame == 1 || typeOfGame == 2)
                    {
                        //draw dagger when it lands on the ground
                        for (int i = playerCount; i < dagger.Length; i++)
                        {
                            if (dagger[i].onGround)
                            {
                                spriteBatch.Draw(dagger[i].rotation[dagger[i].knifeSpin], dagger[i].position, Color.White);
                            }
                        }
                        //if dagger is thrown and not in hands
                        for (int i = 0; i < playerCount; i++)
                        {
                            if (dagger[i].thrown)
                            {
                                dagger[i].drawThrowDagger(spriteBatch, dagger, playerCount, paused, mapChoice, riverMap, alleyWay, planter);
                            }
                        }
                    }

                    // draw Y ordered stuff
                    drawYOrderStuff();

                    for (int i = 0; i < playerCount; i++)
                    {
                        // The fog of outfit 0 grows on every other frame of the ability while
                        // unpaused. For example, it grows at abilityLength 10 and not at 9, and it
                        // is drawn on every frame regardless.
                        if (movePlayer[i].outfitNumber == 0 && movePlayer[i].abilityLength > 0 && !movePlayer[i].dead)
                        {
                            if (!paused && movePlayer[i].abilityLength %2 == 0)
                            {
                                movePlayer[i].growFog();
                            }
                            spriteBatch.Draw(fog1, movePlayer[i].fogRectangle, Color.White);
                        }
                        // While the ability of outfit 4 is active, every other living player that
                        // NearbyUnit finds within 80 of this player gets a "Player" label just
                        // above and to the left of them.
                        if (movePlayer[i].outfitNumber == 4 && movePlayer[i].abilityLength > 0 && !movePlayer[i].dead)
                        {
                            for (int j = 0; j < playerCount; j++)
                            {
                                //draw play next to person charmed
                                if (i != j && !movePlayer[j].dead)
                                {
                                    if (NearbyUnit(movePlayer[i].rectangle, movePlayer[j].rectangle, 80) >= 0)
                                        drawText("Player", Color.White, movePlayer[j].rectangle.X - 10, movePlayer[j].rectangle.Y - 25, 1, fontGame, Color.White);
                                }
                            }
                        } 
                    }
                    //borders 
                    spriteBatch.Draw(border, new Rectangle(screenSize.X - 100, screenSize.Y - borderRegion, (screenSize.Width) + 200, borderRegion * 2), Color.Black);
                    // The top and bottom bars are each 2×borderRegion tall and centered on the top
                    // and bottom edges of screenSize. They run 100 pixels past each side to cover
                    // the margin.
                    spriteBatch.Draw(border, new Rectangle(screenSize.X - 100, screenSize.Bottom - borderRegion, (screenSize.Width) + 200, borderRegion * 2), Color.Black);

                    // The side strips are 80 pixels wide on the left and 90 wide on the right,
                    // starting 5 pixels past screenSize.Right. Both are 10 pixels taller than the
                    // play area.
                    spriteBatch.Draw(border, new Rectangle(screenSize.X - 80, screenSize.Y, 80, screenSize.Height + 10), Color.White);
                    spriteBatch.Draw(border, new Rectangle(screenSize.Right + 5, screenSize.Y, 90, screenSize.Height + 10), Color.White);

                    // Shopkeeper speech in typeOfGame 0 is drawn only while more than one player
                    // is alive, or in a single-player game. drawYOrderStuff uses the same test.
                    if (typeOfGame == 0)
                    {
                        if (playersLiving > 1 || playerCount == 1)
                        {
                            shopkeeperTalks();
                        }

                    }


                    //shadows are on off during nighttime since night already gives shadow
                    if (!night)
                    {
                        //shadows
                        for (int i = 0; i < fogs.count; i++)
                        {
                            // Shadows are drawn after the sprites and only in daytime, so they lie
                            // over the characters.
                            spriteBatch.Draw(fogs.appearance[i], fogs.location[i], Color.White);
                        }
                    }
                    // In typeOfGame 3 the darkness layer comes first and the light pass drawn
                    // through lampPost[0] comes after it, so the lights show through the dark.
                    if (typeOfGame == 3)
                    {
                        // NIGHT TIME FOG
                        drawDarkness();

                        //lights on
                        lampPost[0].drawLight(spriteBatch, lampPost);
                    }

                    // draw Planters after shadows to give off illusion of shadows
                    if(mapChoice == 4 && typeOfGame != 3)
                    {
                        // The planter trees are drawn after the shadows on map 4, except in
                        // typeOfGame 3, where the darkness has already covered the scene.
                        spriteBatch.Draw(planterTrees, new Rectangle(screenSize.X, screenSize.Y + borderRegion, screenSize.Right, screenSize.Height - (borderRegion * 2)), Color.White);
                    }


                    //parsing the fonts
                    drawGameText();
                    //puasing on a game
                    if (paused && gameEndScreenDelay < 0)
                    {

                        // pauseControls chooses between the pause menu and the controls guide.
                        // Both are drawn over a full-screen tint taken from phaseOfNight.
                        if (pauseControls == false)
                        {
                            //subtle gray background
                            spriteBatch.Draw(phaseOfNight[1], new Rectangle(screenSize.X, screenSize.Y, screenSize.Width + 50, screenSize.Height), Color.White);

                            spriteBatch.Draw(pauseMenu, new Vector2((int)pauseButtons[0].location.X - 15, pauseButtons[0].location.Y - 70), Color.White);
                            // whichPlayerPaused is zero-based and is shown as one-based, so slot 0
                            // reads "Player 1".
                            drawText("Player " + (whichPlayerPaused + 1), pauseButtons[0].unselectedColor, pauseButtons[0].location.X + 25, pauseButtons[0].location.Y - 65, 2, pauseButtons[0].font, pauseButtons[0].backgroundColor);
                            drawText("Paused", pauseButtons[0].unselectedColor, pauseButtons[0].location.X + 38, pauseButtons[0].location.Y - 40, 2, pauseButtons[0].font, pauseButtons[0].backgroundColor);
                            pauseButtons[0].drawButtons(spriteBatch, pauseButtons);
                        }
                        else
                        {
                            spriteBatch.Draw(phaseOfNight[2], new Rectangle(screenSize.X, screenSize.Y, screenSize.Width + 50, screenSize.Height), Color.White);

                            // The guide image is shifted right by adjustOverscan in addition to
                            // its fixed 250-pixel offset.
                            spriteBatch.Draw(GuideHTP[0], new Rectangle(screenSize.X + 250 + adjustOverscan, screenSize.Y, 750, 650), Color.White);
                            drawText("Back", pauseButtons[0].selectedColor, screenSize.X + 50, screenSize.Bottom - 100, 2, pauseButtons[0].font, pauseButtons[0].backgroundColor);
                        }

                    }
                    if (!paused)
                    {
                        // The guide flag is reset whenever the game is unpaused, so the next pause
                        // always opens on the menu.
                        pauseControls = false;
                    }
                    break;

                ////////////////////////////// Score Screen ///////////////////
                case GameState.score:

                    drawScoreScreen();

                    break;


                ////////////////////////////// Final Score Screen ///////////////////
                case GameState.finalScore:

                    drawFinalScoreScreen();


                    break;
            }


            // End sends every sprite queued since Begin. base.Draw follows so that any drawable
            // components render after the batch.
            spriteBatch.End();
            base.Draw(gameTime);
        }

        void drawYOrderStuff()
        {
            // Depth sorting scans each row from 80 to 749 and draws objects whose bottom edge
            // equals that row, so lower objects are drawn later and appear in front. Anything
            // whose Bottom falls outside that range is not drawn at all.
            for (int y = 80; y < 750; y++)
            {
                //draw shopkeepers based on heigt
                if (typeOfGame == 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (shopkeepers[i].rectangle.Bottom == y)
                        {
                            // The talking pose shows while chatTime is positive. Tracing from 60,
                            // the values 60 to 1 show the talking pose for 60 frames, and 0 to -60
                            // show the normal outfit for 61 frames. On the frame chatTime drops to
                            // -61 it is reset to 60.
                            if (shopkeepers[i].isTalking && (playersLiving > 1 || playerCount == 1) && shopkeepers[i].chatTime > 0)
                            {
                                spriteBatch.Draw(shopkeeperOutfits[shopkeepers[i].talkNumber], shopkeepers[i].rectangle, Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(shopkeepers[i].setOutfit(shopkeeperOutfits), shopkeepers[i].rectangle, Color.White);
                            }
                            if (shopkeepers[i].isTalking && (playersLiving > 1 || playerCount == 1) && !paused)
                            {
                                // chatTime is counted down during Draw rather than Update, so this
                                // speech cycle runs per drawn frame and stops while paused.
                                shopkeepers[i].chatTime--;
                            }
                            if (shopkeepers[i].chatTime < -60)
                            {
                                shopkeepers[i].chatTime = 60;
                            }
                        }
                    }
                }

                if (typeOfGame == 3)
                {
                    for (int i = 0; i < lampPost.Length; i++)
                    {
                        if (lampPost[i].location.Bottom == y)
                        {
                            // In typeOfGame 3, the unlit lamp posts are depth-sorted with the
                            // characters here. Their light is drawn separately, after the
                            // darkness.
                            spriteBatch.Draw(lampPost[i].unlitLamp, lampPost[i].location, Color.White);
                        }
                    }
                }
                //costume shops
                if (!night)
                {
                    for (int i = 0; i < costumeShops.count; i++)
                    {
                        if (costumeShops.location[i].Bottom == y)
                        {
                            // Costume shops are depth-sorted only in daytime. At night they are
                            // not drawn in this pass.
                            spriteBatch.Draw(costumeShops.appearance[i], costumeShops.location[i], Color.White);
                        }
                    }
                }

                //draw playes based on heigt
                for (int i = 0; i < unitCount; i++)
                {
                    if (!movePlayer[i].dead && movePlayer[i].rectangle.Bottom == y)
                    {

                        // The crouch sprite replaces the normal draw only for outfit 1 while its
                        // ability time is positive.
                        if (movePlayer[i].outfitNumber != 1 || movePlayer[i].abilityLength <= 0)
                        {
                            movePlayer[i].draw(spriteBatch, paused, typeOfGame, gameEndScreenDelay);
                        }
                        else
                        {
                            movePlayer[i].drawKnightCrouch(knightCrouch, spriteBatch, typeOfGame);
                        }
                        // IsStabbing runs for every controlled unit. It also runs for unit 1 in a
                        // single-player typeOfGame 3, so that this CPU unit gets the same stab
                        // handling as a player.
                        if (movePlayer[i].isPlayer || (typeOfGame == 3 && playerCount == 1 && i == 1))
                        {
                            IsStabbing(i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// initliazes the screen resolution
        /// </summary>
        /// <param name="iWidth">width</param>
        /// <param name="iHeight">height</param>
        /// <param name="bFullScreen">full screen</param>
        /// <returns></returns>
        private bool InitGraphicsMode(int iWidth, int iHeight, bool bFullScreen)
        {
            // Check that the display adapter can handle the video mode we are trying to set.
            // To do this, we will iterate thorugh the display modes supported by the adapter
            // and check them against the mode we want to set.
            foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                // Check the width and height of each mode against the passed values
                if ((dm.Width == iWidth) && (dm.Height == iHeight))
                {
                    // The mode is supported, so set the buffer formats, apply changes and return
                    graphics.PreferredBackBufferWidth = iWidth;
                    graphics.PreferredBackBufferHeight = iHeight;
                    graphics.IsFullScreen = bFullScreen;
                    // The first supported mode with a matching width and height is applied at
                    // once, and no other property of the mode is checked.
                    graphics.ApplyChanges();
                    return true;
                }
            }
            // When no mode matches, nothing on graphics is changed and the caller gets false.
            return false;
        }

        public float getPercentage(float percentage, float inputValue)
        {
            // Returns percentage percent of inputValue. For example, getPercentage(5, 1280) gives
            // 64.
            return (inputValue * percentage) / 100;
        }
        /// <summary>
        /// changes the screen to overscan based on console
        /// </summary>
        void setupScreen()
        {
            // Half of 5% of the right and bottom edges becomes the inset on each side, so 5% is
            // removed in total. For example, (0,0,1280,720) gives x = 32 and y = 18, and the
            // rectangle becomes (32,18,1216,684).
            float x = getPercentage(5, screenSize.Right) / 2;
            float y = getPercentage(5, screenSize.Bottom) / 2;
            screenSize.X = (int)x;
            screenSize.Y = (int)y;
            // Width and Height lose twice the truncated inset, so the rectangle stays centered.
            // Because Right and Bottom include X and Y, calling this again on an already inset
            // rectangle gives a slightly larger inset.
            screenSize.Width = screenSize.Width - (int)(2 * x);
            screenSize.Height = screenSize.Height - (int)(2 * y);

        }
    }
}
