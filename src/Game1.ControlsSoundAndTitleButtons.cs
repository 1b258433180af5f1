/*
 * Reads each player's gamepad to move their character, attack, throw daggers, use powers and
 * pause, keeps the looping music and crowd cues in step with day and night, and runs the
 * title-screen menus. PlayerControls handles one player per call: it moves the unit, keeps it
 * inside the screen border and the current map's obstacles, applies attacks by game type, then the
 * pause toggle, and last hands off to playerPowerActivation. updateStartMenuButtons sends input to
 * the one menu handler chosen by visableButtons, and those handlers change visableButtons to move
 * between screens. changeLocations recomputes every menu and overlay position from screenSize, so
 * it has to run after screenSize changes, as the overscan screen does.
 */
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region movement, powers, sound, start buttons

        //Because the method is called multiple times this only grabs the relevent information in one place.
        //unitNumber is which player the method is using.
        public void PlayerControls(int unitNumber, PlayerIndex player, bool pausePressed,
                                                                bool xPressed, bool aPressed)
        {
            // Movement and attack input is skipped while paused, dead or held, but the Guide and
            // pause handling further down still run. A dead player's call can still react to the
            // Guide, and a held player can still pause.
            if (!paused && !movePlayer[unitNumber].dead && !movePlayer[unitNumber].held)
            {
                //not all players will use the "x" button and not the A button

                //grab the left thumbstick x value.
                float leftX = GamePad.GetState(player).ThumbSticks.Left.X;
                //grab the left thumbstick y value.
                float leftY = GamePad.GetState(player).ThumbSticks.Left.Y;
                //Gets the DPad button values.
                GamePadDPad dPadButtons = GamePad.GetState(player).DPad;

                //direction = 0, 1, 2, 3, 4, 5, 6, 7, 8;
                //          up, upright, rt, downrt, dwn, downlft, lft, upleft, stopped.
                if ((leftX <= 0.3f && leftX >= -0.3f && leftY >= 0.4f) ||
                    (dPadButtons.Up == ButtonState.Pressed && dPadButtons.Left == ButtonState.Released &&
                    dPadButtons.Right == ButtonState.Released))
                {
                    //way first in the order of if statements because some buttons must be stopped and 
                    //then will start again (e.g player is running up on the street and walks into the river, and remains in the 
                    //river until the player presses a new direction.
                    movePlayer[unitNumber].drawnRectangle.Y -= (int)movePlayer[unitNumber].speed;
                    // Branches are tested in order, and the first one whose stick test or DPad
                    // test holds wins. Straight directions need the other stick axis within ±0.3
                    // and the main axis at least 0.4, while diagonals need both axes past 0.3. A
                    // reading such as X 0.35, Y 0.2 matches no branch, so the player stops (8).
                    movePlayer[unitNumber].direction = 0;
                }
                else if ((leftX > 0.3f && leftY > 0.3f) || (dPadButtons.Up == ButtonState.Pressed &&
                         dPadButtons.Right == ButtonState.Pressed))
                {
                    // Diagonal moves shift both axes by the full speed, so a diagonal step covers
                    // about 1.41 times the distance of a straight one. Speed is cast to int, so a
                    // speed of 2.7 moves 2 pixels on each axis.
                    movePlayer[unitNumber].drawnRectangle.Y -= (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].drawnRectangle.X += (int)movePlayer[unitNumber].speed;
                    // DPad Up with Right held lands here. Up with Left held fails the first
                    // branch, because that branch needs Left released, and falls through to branch
                    // 7.
                    movePlayer[unitNumber].direction = 1;
                }
                else if (leftX >= 0.4f && leftY <= 0.3f && leftY >= -0.3f 
                    || (dPadButtons.Up == ButtonState.Released &&
                    dPadButtons.Down == ButtonState.Released && dPadButtons.Right == ButtonState.Pressed))
                {
                    // DPad Right alone reaches this branch. Right with Down held was already taken
                    // by branch 1's partner below, branch 3, only if Up is released, so Down+Right
                    // skips this branch and is caught by branch 3 next.
                    movePlayer[unitNumber].drawnRectangle.X += (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].direction = 2;
                }
                else if ((leftX > 0.3f && leftY < -0.3f) || (dPadButtons.Down == ButtonState.Pressed &&
                         dPadButtons.Right == ButtonState.Pressed))
                {
                    movePlayer[unitNumber].drawnRectangle.Y += (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].drawnRectangle.X += (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].direction = 3;
                }
                else if ((leftX <= 0.3f && leftX >= -0.3f && leftY <= -0.4f)
                    || (dPadButtons.Down == ButtonState.Pressed &&
                    dPadButtons.Left == ButtonState.Released && dPadButtons.Right == ButtonState.Released))
                {
                    // Down with Right held was already taken by branch 3. Down with Left held
                    // fails here and is taken by branch 5 next.
                    movePlayer[unitNumber].drawnRectangle.Y += (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].direction = 4;
                }
                else if ((leftX < -0.3f && leftY < -0.3f) || (dPadButtons.Down == ButtonState.Pressed &&
                         dPadButtons.Left == ButtonState.Pressed))
                {
                    movePlayer[unitNumber].drawnRectangle.Y += (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].drawnRectangle.X -= (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].direction = 5;
                }
                else if ((leftX <= -0.4f && leftY <= 0.3f && leftY >= -0.3f) 
                    || (dPadButtons.Up == ButtonState.Released &&
                    dPadButtons.Left == ButtonState.Pressed && dPadButtons.Down == ButtonState.Released))
                {
                    movePlayer[unitNumber].drawnRectangle.X -= (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].direction = 6;
                }
                else if ((leftX < -0.3f && leftY > 0.3f) || (dPadButtons.Left == ButtonState.Pressed &&
                         dPadButtons.Up == ButtonState.Pressed))
                {
                    movePlayer[unitNumber].drawnRectangle.Y -= (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].drawnRectangle.X -= (int)movePlayer[unitNumber].speed;
                    movePlayer[unitNumber].direction = 7;
                }
                else
                {
                    // No input matched, so the position is left unchanged this frame.
                    movePlayer[unitNumber].direction = 8;
                }

                if (movePlayer[unitNumber].direction != 8)
                {
                    // oldDirection keeps the last moving direction through frames where the player
                    // stands at 8. The hit box is only rebuilt after an actual move.
                    movePlayer[unitNumber].oldDirection = movePlayer[unitNumber].direction;

                    movePlayer[unitNumber].setHitBox();
                }

                //make players walk closer to the middle of the screen 
                movePlayer[unitNumber].edgeDetect(screenSize, borderRegion);


                //invisible walls in the river map.
                if (mapChoice == 1)
                {
                    // Only one obstacle check runs, chosen by mapChoice 1 to 4. Any other value
                    // applies only the screen edge check above.
                    riverMap.dontWalkWater(movePlayer[unitNumber]);
                }
                
                if (mapChoice == 2)
                {
                    alleyWay.stopAtBuilding(movePlayer[unitNumber]);
                }

                if (mapChoice == 3)
                {
                    wallMap.stopAtWall(movePlayer[unitNumber]);
                }

                if (mapChoice == 4)
                {
                    planter.stopAtPlanter(movePlayer[unitNumber]);
                }
                //"a" button attacks, the if statement lets werewolf stab still.
                if (typeOfGame != 3)
                {
                    if (movePlayer[unitNumber].infected == false)
                    {
                        // Outside game type 3, an uninfected player starts a stab by setting
                        // stabTime to 20. The stabTime <= 0 test stops a new stab from starting
                        // until that value has dropped back to zero or below.
                        if (aPressed && aSelected[unitNumber] == false && movePlayer[unitNumber].stabTime <= 0)
                        {
                            movePlayer[unitNumber].stabTime = 20;
                        }
                    }
                }
                else
                {
                    // In game type 3, stabbing is allowed only while dayLeft lies strictly between
                    // totalDarkness and lengthOfNight - totalDarkness, and only for humans by day
                    // or werewolves by night. With lengthOfNight 1000 and totalDarkness 100, for
                    // example, dayLeft must be 101 to 899.
                    if ((night == false && dayLeft < lengthOfNight - totalDarkness && dayLeft > totalDarkness
                        && movePlayer[unitNumber].isWerewolf == false)
                        || (night == true && dayLeft < lengthOfNight - totalDarkness && dayLeft > totalDarkness
                        && movePlayer[unitNumber].isWerewolf == true))
                    {
                        if (aPressed && aSelected[unitNumber] == false && movePlayer[unitNumber].stabTime <= 0)
                        {
                            movePlayer[unitNumber].stabTime = 20;
                        }
                    }
                    else if(night == false && dayLeft < lengthOfNight - totalDarkness && dayLeft > totalDarkness
                        && movePlayer[unitNumber].isWerewolf == true)
                    {
                        // A werewolf in the same daytime window cannot stab. Its A press instead
                        // breaks every unbroken lamp post its rectangle overlaps, with no stabTime
                        // wait.
                        if (aPressed && aSelected[unitNumber] == false)
                        {
                            for (int a = 0; a < lampPost.Length; a++)
                            {
                                if (UnitColision(movePlayer[unitNumber].rectangle, lampPost[a].location) == true)
                                {
                                    // The broken check plays the glass cue only once per post,
                                    // even if A registers again over a post that is already
                                    // broken.
                                    if (lampPost[a].broken != true)
                                    {
                                        lampPost[a].broken = true;
                                        gameSounds.PlayCue("glassBreaking");
                                    }
                                }
                            }
                        }
                    }

                    // Humans at night and werewolves by day have stabTime forced to 0 on every
                    // call, whatever dayLeft is, so a stab started just before the switch is cut
                    // off.
                    if ((night == true && movePlayer[unitNumber].isWerewolf == false)
                         || (night == false && movePlayer[unitNumber].isWerewolf == true))
                    {
                        movePlayer[unitNumber].stabTime = 0;
                    }
                }

                if (typeOfGame == 1 || typeOfGame == 2)
                {
                    if (movePlayer[unitNumber].infected == false)
                    {

                        // Daggers are used only in game types 1 and 2. Each player has one dagger,
                        // so a new throw waits until dagger[unitNumber].thrown is false again.
                        if (xPressed && xSelected[unitNumber] == false && dagger[unitNumber].thrown == false)
                        {                           
                            dagger[unitNumber].ThrowThatDagger(movePlayer[unitNumber]);
                        }
                        // Outfit 5 throws a faster dagger with Y once powerTime has run down, with
                        // the dagger's speed set to 6 before the throw. The same Y press then
                        // reaches playerPowerActivation at the end of this method. When powers are
                        // enabled, that method sets powerTime to 1500, which also holds back the
                        // next fast throw.
                        if (GamePad.GetState(player).Buttons.Y == ButtonState.Pressed && 
                            dagger[unitNumber].thrown == false && movePlayer[unitNumber].outfitNumber == 5 
                            && movePlayer[unitNumber].powerTime <= 0)
                        {
                            dagger[unitNumber].speed = 6;
                            dagger[unitNumber].ThrowThatDagger(movePlayer[unitNumber]);
                        }
                    }
                }
            }

            #region pause game
            //this still pauses the game so that the game is updating to the correct player
            //if one of the players press the Guide button.
            if (Guide.IsVisible)
            {
                // While the Guide is open, every call pauses the game under this call's unit.
                // whichPlayerPaused therefore ends up as the last unit processed in that frame,
                // and updatePauseGame is called each time.
                guideOn = true;
                paused = playerPaused[unitNumber] = true;
                whichPlayerPaused = unitNumber;
                updatePauseGame();
            }
            //the guideOn is for making the game go back to the size was currently on when escaping from the guid
            //window. This fixes the problem where the game would continue even if the players were still on the 
            //guide window.
            if (Guide.IsVisible == false && guideOn == true)
            {
                // The first call after the Guide closes clears the pause. Setting guideOn to false
                // keeps later calls in the same frame from repeating this.
                guideOn = false;
                paused = playerPaused[unitNumber] = false;
                whichPlayerPaused = -1;
                updatePauseGame();
            }

            // Only living players can toggle the pause.
            if (movePlayer[unitNumber].dead == false)
            {
                //Pauses the game when a certain key is pressed
                if (pausePressed == true && pauseSelected[unitNumber] == false)
                {
                    // numberOfReady counts how many of the four playerPaused slots are clear. A
                    // new pause needs all four clear, and only the player who paused can unpause.
                    // For example, once player 2 pauses, the count is 3 for everyone, so other
                    // players' pause presses fall through both branches.
                    int numberOfReady = 0;

                    for (int a = 0; a < 4; a++)
                    {
                        if (playerPaused[a] == false)
                        {
                            numberOfReady++;
                        }
                    }

                    if (paused == false && numberOfReady == 4)
                    {
                        paused = playerPaused[unitNumber] = true;
                        whichPlayerPaused = unitNumber;
                        updatePauseGame();
                    }
                    else if (paused == true && playerPaused[unitNumber] == true)
                    {
                        paused = playerPaused[unitNumber] = false;
                        // A whichPlayerPaused of -1 marks that no player owns the pause.
                        whichPlayerPaused = -1;
                        updatePauseGame();
                    }
                }

            }
            #endregion

            //used for the abillities for the poilcemen, criminal, doctor
            //making the ability not work during the pause.
            if (paused == false && movePlayer[unitNumber].dead == false)
            {
                // Powers count down and can fire only while the game is unpaused and the player is
                // alive, so powerTime and abilityLength freeze during a pause or after death.
                playerPowerActivation(unitNumber, player);
            }
        }

        //using the Y button, player has the option to activate some abilities.
        public void playerPowerActivation(int unitNumber, PlayerIndex player)
        {
            // Powers work only when customizeSliders[5] is on option 0. With any other option, no
            // countdown runs and no power can be used.
            if (customizeSliders[5].chosenOption == 0)
            {
                if (movePlayer[unitNumber].powerTime > 0)//decreases the power time, so that the player has to wait 2 nights to use it.
                {
                    // powerTime counts down by one per call to zero, so a power used now is
                    // available again after 1500 more calls.
                    movePlayer[unitNumber].powerTime--;
                }

                // Activation needs powerTime to be exactly 0 and the player not held. Holding Y
                // after a power fires does nothing, because powerTime is then 1500.
                if (GamePad.GetState(player).Buttons.Y == ButtonState.Pressed && 
                    movePlayer[unitNumber].powerTime == 0 && movePlayer[unitNumber].held == false)
                {
                    movePlayer[unitNumber].activatePower(night); //each player has a different power and uses that power.
                    movePlayer[unitNumber].powerTime = 1500; //assigning the poer here makes it so the player has to wait 2 nights.
                }

                if (movePlayer[unitNumber].abilityLength > 0)
                {
                    movePlayer[unitNumber].abilityLength--;
                }

                // endPower runs on every call where abilityLength is 0, not only on the call where
                // it reaches 0. With abilityLength at 1, the decrement above takes it to 0 and
                // endPower runs in the same call.
                if (movePlayer[unitNumber].abilityLength == 0)
                {
                    movePlayer[unitNumber].endPower();
                }
            }
        }

        public void updateMainSounds()
        {
            // Each looping cue is started again on any call where it is not playing, so a cue that
            // finishes restarts on the next call.
            if (mainMusicCue.IsPlaying == false)
            {
                mainMusicCue.Play();
            }

            if (crowdCue1.IsPlaying == false)
            {
                crowdCue1.Play();
            }

            if (crowdCue2.IsPlaying == false)
            {
                crowdCue2.Play();
            }

            if (crowdCue3.IsPlaying == false)
            {
                crowdCue3.Play();
            }

            // The river sound is played and resumed only on map 1; on other maps this method does
            // not touch it.
            if (mapChoice == 1 && riverCue.IsPlaying == false)
            {
                riverCue.Play();
            }

            if (mapChoice == 1 && riverCue.IsPaused == true)
            {
                riverCue.Resume();
            }

            if (mainMusicCue.IsPaused == true)
            {
                // Music and crowd resume from a pause except in game type 3 at night, or when
                // dayLeft is at or above lengthOfNight - totalDarkness, or at or below
                // totalDarkness. The night pause below runs after this, so at night in the other
                // game types the cues are resumed and then paused again in the same call.
                if (!(typeOfGame == 3 && (night == true || dayLeft >= lengthOfNight - totalDarkness ||
                    dayLeft <= totalDarkness)))
                {
                    mainMusicCue.Resume();
                    crowdCue1.Resume();
                    crowdCue2.Resume();
                    crowdCue3.Resume();
                }
            }

            if (night == true)//pause the other sounds at night.
            {
                mainMusicCue.Pause();
                crowdCue1.Pause();
                crowdCue2.Pause();
                crowdCue3.Pause();
            }

            if (typeOfGame == 3)
            {
                // The night cue starts on the daytime call where dayLeft equals totalDarkness +
                // 30. An XNA cue cannot be played again once stopped, so a new instance is fetched
                // from the sound bank by the same name before playing.
                if (night == false && dayLeft == totalDarkness + 30)
                {
                    if (nightTimeCue.IsStopped == true)
                    {
                        nightTimeCue = gameSounds.GetCue(nightTimeCue.Name);
                        nightTimeCue.Play();
                    }
                    else if (nightTimeCue.IsPlaying == false)
                    {
                        nightTimeCue.Play();
                    }
                }


                if (night == true && nightTimeCue.IsPaused == true)
                {
                    nightTimeCue.Resume();
                }
                // When dayLeft equals lengthOfNight during the day, the night cue is stopped
                // AsAuthored, so any fade set in the sound project plays out instead of a hard
                // cut.
                if (night == false && dayLeft == lengthOfNight)
                {
                    if (nightTimeCue.IsPlaying == true)
                    {
                        nightTimeCue.Stop(AudioStopOptions.AsAuthored);
                    }
                }

            }
        }

        //buttons for the front screen.
        public void updateStartMenuButtons(bool[] buttonPressed, bool[] backButtonPressed, bool[] xbuttonPressed)
        {

            // Only the handler for the current visableButtons screen runs on each call. On every
            // screen except the front one, backKey runs first. If backKey changes visableButtons,
            // the rest of the old screen's case still runs in this call, because the switch has
            // already chosen it.
            switch (visableButtons)
            {
                case TitleButtonState.firstButtons: startFrontButtons(buttonPressed); break;
                case TitleButtonState.gameOptions: 
                    backKey(0, backButtonPressed);
                    startGameOptionsButtons(buttonPressed); break;
                case TitleButtonState.changeGameOptions: 
                    backKey(4, backButtonPressed);
                    startChangeOptionButtons(buttonPressed); break;
                case TitleButtonState.howToPlay:
                    backKey(4, backButtonPressed);
                    HowToPlayOptionsButtons(buttonPressed); break; ;
                case TitleButtonState.playerCount: 
                    backKey(0, backButtonPressed);
                    startPlayerCountButtons(buttonPressed, xbuttonPressed); break;
                case TitleButtonState.gameSetupSpeed:
                    backKey(1, backButtonPressed);
                    startSetupSpeedButtons(buttonPressed);break;
                case TitleButtonState.gameType: 
                    backKey(2, backButtonPressed);
                    startModeButtons(buttonPressed); break;
                case TitleButtonState.customizeSet: 
                    backKey(3, backButtonPressed);
                    startCustomizeButtons(buttonPressed); break;
                
            }
        }

        //title screen buttons.
        public void startFrontButtons(bool[] buttonPressed)
        {
            // selectSpeedDelay blocks all front-screen input while it counts down by one per call.
            if (selectSpeedDelay > 0)
            {
                selectSpeedDelay--;
            }
            else 
            {
                for (int a = 0; a < playerCount; a++)
                {
                    // Each active controller steers the shared selection through
                    // frontButtons[0].switchButtons, with a passed as that player's slot.
                    frontButtons[0].switchButtons(frontButtons, controllersUsed[a], a);
                }

                // After a trial-mode quit has opened the Guide, the game exits on the first call
                // where the Guide is closed.
                if (trialGameQuit == true && Guide.IsVisible == false)
                {
                    Exit();
                }

                // A presses are read from all four slots here, not just the first playerCount
                // slots.
                for (int a = 0; a < 4; a++)
                {
                    if (buttonPressed[a] == true && aSelected[a] == false)
                    {
                        gameSounds.PlayCue("buttonEnter");

                        if (frontButtons[0].selected == true)
                        {
                            visableButtons = TitleButtonState.playerCount;
                        }

                        if (frontButtons[1].selected == true)
                        {
                            visableButtons = TitleButtonState.gameOptions;
                        }

                        if (frontButtons[2].selected == true)
                        {
                            state = GameState.credits;
                        }

                        if (frontButtons[3].selected == true)
                        {
                            // In trial mode, quitting sets trialGameQuit and opens the marketplace
                            // for the first gamer signed in to Live whose PlayerIndex matches a
                            // slot that pressed A this call. The break ends the search after one
                            // match. If no gamer matches, trialGameQuit is still set, so the exit
                            // check above ends the game on a later call.
                            if (Guide.IsTrialMode == true)
                            {
                                trialGameQuit = true;

                                foreach (SignedInGamer gamers in Gamer.SignedInGamers)
                                {
                                    if (gamers.IsSignedInToLive == true)
                                    {
                                        if (gamers.PlayerIndex == controllersUsed[0] && buttonPressed[0] == true)
                                        {
                                            Guide.ShowMarketplace(controllersUsed[0]);
                                            break;
                                        }

                                        if (gamers.PlayerIndex == controllersUsed[1] && buttonPressed[1] == true)
                                        {
                                            Guide.ShowMarketplace(controllersUsed[1]);
                                            break;
                                        }

                                        if (gamers.PlayerIndex == controllersUsed[2] && buttonPressed[2] == true)
                                        {
                                            Guide.ShowMarketplace(controllersUsed[2]);
                                            break;
                                        }

                                        if (gamers.PlayerIndex == controllersUsed[3] && buttonPressed[3] == true)
                                        {
                                            Guide.ShowMarketplace(controllersUsed[3]);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Exit();
                            }
                        }
                    }
                }
            }
        }

        //options screen buttons.
        public void startGameOptionsButtons(bool[] buttonPressed)
        {
            // Unlike on the front screen, presses here are taken only from the first playerCount
            // slots.
            for (int a = 0; a < playerCount; a++)
            {
                optionsButtons[0].switchButtons(optionsButtons, controllersUsed[a], a);
            }

            for (int a = 0; a < playerCount; a++)
            {
                if (buttonPressed[a] == true && aSelected[a] == false)
                {
                    gameSounds.PlayCue("buttonEnter");

                    if (optionsButtons[0].selected == true)
                    {
                        visableButtons = TitleButtonState.howToPlay;
                    }

                    if (optionsButtons[1].selected == true)
                    {
                        visableButtons = TitleButtonState.changeGameOptions;
                    }

                    if (optionsButtons[2].selected == true)
                    {
                        visableButtons = TitleButtonState.firstButtons;
                    }
                }
            }
        }

        public void startChangeOptionButtons(bool[] buttonPressed)
        {
            for (int a = 0; a < playerCount; a++)
            {
                changeOptionButtons[0].switchButtons(changeOptionButtons, controllersUsed[a], a);
            }

            // While the first button is highlighted, a shoulder button on any of the four pads
            // resizes screenSize, whether or not that pad is in the game. Each call with Right
            // Shoulder held grows the area by one pixel per side, up to adjustOverscan 20, and
            // Left Shoulder shrinks it, down to -30. Starting from 1280 by 720 at 0,0, five calls
            // with Right held give adjustOverscan 5 and a rectangle at -5,-5 sized 1290 by 730.
            if (changeOptionButtons[0].selected == true)
            {
                //has to be able to effect all players.
                if (GamePad.GetState(PlayerIndex.One).Buttons.RightShoulder == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.RightShoulder == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.RightShoulder == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.RightShoulder == ButtonState.Pressed)
                {
                    if (adjustOverscan < 20)
                    {
                        adjustOverscan++;

                        screenSize.X--;

                        screenSize.Y--;

                        screenSize.Width += 2;

                        screenSize.Height += 2;
                    }

                }
                if (GamePad.GetState(PlayerIndex.One).Buttons.LeftShoulder == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Two).Buttons.LeftShoulder == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Three).Buttons.LeftShoulder == ButtonState.Pressed
                    || GamePad.GetState(PlayerIndex.Four).Buttons.LeftShoulder == ButtonState.Pressed)
                {
                    if (adjustOverscan > -30)
                    {
                        adjustOverscan--;

                        screenSize.X++;

                        screenSize.Y++;

                        screenSize.Width -= 2;

                        screenSize.Height -= 2;
                    }
                }
            }


            for (int a = 0; a < playerCount; a++)
            {
                if (buttonPressed[a] == true && aSelected[a] == false)
                {                   
                    gameSounds.PlayCue("buttonEnter");

                    if (changeOptionButtons[0].selected == true)
                    {

                        // Pressing A on that button resets screenSize to the full viewport and
                        // adjustOverscan to 0 before setupScreen runs.
                        screenSize = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, 
                                                                    graphics.GraphicsDevice.Viewport.Height);

                        adjustOverscan = 0;

                        setupScreen();
                    }

                    if (changeOptionButtons[1].selected == true)
                    {
                        // bloodOn flips once for each accepted A press on the second button.
                        bloodOn = !bloodOn;
                    }

                    if (changeOptionButtons[2].selected == true)
                    {
                        // Leaving by the third button repositions every element for the current
                        // screenSize before returning to the options screen.
                        changeLocations();
                        visableButtons = TitleButtonState.gameOptions;
                    }
                }
            }

            //used "B" button when A button effects the start button. So that the "A" buttons that are controlling slider
            //dont need to press the back button.
            if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed
                   || GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed
                   || GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed
                   || GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed)
            {
                // This repositions everything on each call while B is held, without leaving the
                // screen.
                changeLocations();
            }
        }


        public void HowToPlayOptionsButtons(bool[] buttonPressed)
        {
            for (int a = 0; a < playerCount; a++)
            {
                howToPlaySlider[0].switchSliders(howToPlaySlider, controllersUsed[a], a);
            }

            // A sliderChoice of -1 means focus is on the return button rather than on a slider. In
            // that case the button is marked selected, and an A press from any of the four slots
            // returns to the options screen. Otherwise each active controller adjusts the focused
            // slider and the button is deselected.
            if (howToPlaySlider[0].sliderChoice == -1)
            {
                howToPlayButton.selected = true;
                for (int a = 0; a < 4; a++)
                {
                    if (buttonPressed[a] == true && aSelected[a] == false)
                    {
                        if (howToPlayButton.selected == true)
                        {
                            gameSounds.PlayCue("buttonEnter");
                            visableButtons = TitleButtonState.gameOptions;
                        }
                    }
                }

            }
            else 
            {
                 for (int a = 0; a < playerCount; a++)
                 {
                     howToPlaySlider[0].chooseSettings(howToPlaySlider, controllersUsed[a], a);
                 }

                 howToPlayButton.selected = false;

            }
        }


        public void changeLocations()
        {

            for (int a = 0; a < 4; a++)
            {
                // Each of the four shopkeepers repositions itself from the same screen rectangle
                // and overscan amount.
                shopkeepers[a].adjustLocations(screenSize, adjustOverscan);
            }
            
            for (int a = 0; a < pauseButtons.Length; a++)
            {
                // Every position is derived from screenSize, so an overscan change moves all
                // elements together. With screenSize at 0,0 sized 1280 by 720, the pause buttons
                // sit at X 560 and Y 280, 318, 356 and so on.
                pauseButtons[a].location.X = screenSize.Right / 2 - 80;

                pauseButtons[a].location.Y = screenSize.Bottom / 2 - 80 + 38 * a;
            }

            for (int a = 0; a < scoreButtons.Length; a++)
            {
                // Score buttons are anchored to the bottom right. For 1280 by 720 they start at X
                // 1065, Y 610, with the next at Y 660.
                scoreButtons[a].location.X = screenSize.Right - 215;

                scoreButtons[a].location.Y = screenSize.Bottom - 110 + 50 * a;
            }

            for (int a = 0; a < frontButtons.Length; a++)
            {
                frontButtons[a].location.X = screenSize.Left + 30;

                frontButtons[a].location.Y = screenSize.Bottom - 250 + 50 * a;
            }


            //because all the other buttons are relative to a and they are split it makes it easier to have 
            //the differce here
            int additions = 205;
            // Each menu column is placed 205 pixels right of an earlier one and reads that
            // column's X, so the order of these loops matters. For a width of 1280, the front
            // column is at X 30, options and player count at 235, change options and game buttons
            // at 440, mode buttons at 635 after the extra -10, and customize buttons at 850 after
            // the +10.
            for (int a = 0; a < optionsButtons.Length; a++)
            {
                optionsButtons[a].location.X = frontButtons[0].location.X + additions;
                   
                optionsButtons[a].location.Y = screenSize.Bottom - 200 + 50 * a;
            }

            howToPlayButton.location.X = screenSize.Left + 30;
            howToPlayButton.location.Y = screenSize.Bottom - 50;

            for (int a = 0; a < changeOptionButtons.Length; a++)
            {
                changeOptionButtons[a].location.X = optionsButtons[0].location.X + additions;
            
                changeOptionButtons[a].location.Y = screenSize.Bottom - 200 + 50 * a;
            }

            for (int a = 0; a < playerCountButtons.Length; a++)
            {
                playerCountButtons[a].location.X = frontButtons[0].location.X + additions;
            }

            // Only the first two player count buttons get a Y, placed 200 pixels apart.
            playerCountButtons[0].location.Y = screenSize.Bottom - 250;

            playerCountButtons[1].location.Y = screenSize.Bottom - 50;

            for (int a = 0; a < gameButtons.Length; a++)
            {
                gameButtons[a].location.X = playerCountButtons[0].location.X + additions;
                
                gameButtons[a].location.Y = screenSize.Bottom - 250 + 50 * a;
            }

            for (int a = 0; a < modeButtons.Length; a++)
            {
                modeButtons[a].location.X = gameButtons[0].location.X + additions - 10;
               
                modeButtons[a].location.Y = screenSize.Bottom - 250 + 50 * a;
            }

            for (int a = 0; a < customizeButton.Length; a++)
            {
                customizeButton[a].location.X = modeButtons[0].location.X + additions + 10;
                
                customizeButton[a].location.Y = screenSize.Bottom - 200 + 50 * a;
            }

            for (int a = 0; a < customizeSliders.Length; a++)
            {
                // Slider rows are spaced by Height / 9.8, computed as a double. For a height of
                // 720 that is about 73.47, which puts row 0 at Y 70 and row 1 near 143.47 when
                // screenSize.Y is 0.
                customizeSliders[a].Y = (float)(screenSize.Height / 9.8) * a +
                                                70 + screenSize.Y;
            }

            for (int a = 0; a < 2; a++)
            {
                // Only the first two custom choice buttons are placed, at Right / 2.5 and 110
                // pixels to its right. For Right 1280 that gives X 512 and 622.
                customChoiceButton[a].location.X = (float)(screenSize.Right / 2.5 + 110 * a);

                customChoiceButton[a].location.Y = screenSize.Bottom - 50;
            }
           

        }
        #endregion
    }
}
