/*
 * Runs the per-frame input handling for the title-menu chain (join players, quickplay or custom
 * setup, mode choice, slider locks and the settings page), the pause menu, and the score screen
 * that starts the next round or the final score. It also runs per-frame gameplay rules for thrown
 * daggers, talking shopkeepers, plague infection and the werewolf day and night cycle. The menu
 * methods share visableButtons, playerCount, controllersUsed and the customizeSliders array, so a
 * screen set by one method decides which method runs on the next frame. Paired counters
 * (selectSpeedDelay and backSpeedDelay) are re-armed by the opposite screen, so the first frames
 * on a new screen ignore input. A press counts only while the matching aSelected, xSelected or
 * backKeySelected entry is false.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Murderous_Market
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        public void startPlayerCountButtons(bool[] buttonPressed, bool[] xbuttonPressed)
        {
            // Re-armed on every frame this screen is shown, so the speed screen always ignores
            // input for its first 10 calls.
            selectSpeedDelay = 10;

            if (backSpeedDelay > 0)// This is so buttons are not hit twice because the same screen is used
            {
                backSpeedDelay--;
            }
            else
            {

                // This navigation loop runs before playerCount is reset to 4 below, so it uses the
                // count left from the previous frame.
                for (int i = 0; i < playerCount; i++)//checks to see if player wants to pick the player count
                {
                    playerCountButtons[0].switchButtons(playerCountButtons, controllersUsed[i], i);
                }

                // Until a selection is confirmed, all four pads are mapped in order so that any
                // controller can join.
                playerCount = 4;
                controllersUsed[0] = PlayerIndex.One;
                controllersUsed[1] = PlayerIndex.Two;
                controllersUsed[2] = PlayerIndex.Three;
                controllersUsed[3] = PlayerIndex.Four;

                // Recomputed each frame: it becomes true only if at least one of the four slots is
                // joined after this frame's toggles.
                playerCountButtons[0].enoughPlayers = false;
                for (int i = 0; i < 4; i++)//Start Button
                {
                    if (xbuttonPressed[i] && xSelected[i] == false)
                    {
                        // X toggles whether that pad is joined, so pressing it again removes the
                        // player.
                        playersInGame[i] = !playersInGame[i];
                    }
                    if (playersInGame[i])
                    {
                        playerCountButtons[0].enoughPlayers = true;
                    }
                }

                for (int i = 0; i < playerCount; i++)//A button presses      
                {
                    // Only joined pads can confirm, so an unjoined controller cannot start or
                    // cancel the setup.
                    if ((buttonPressed[i] && aSelected[i] == false) && playersInGame[i])                      
                    {
                        gameSounds.PlayCue("buttonEnter");
                        if (playerCountButtons[0].selected)
                        {
                            if (playerCountButtons[0].enoughPlayers)
                            {
                                // Packs the joined pads into the first slots of controllersUsed in
                                // pad order. For example, if only pads Two and Four joined,
                                // controllersUsed[0] = Two, controllersUsed[1] = Four and
                                // playerCount = 2. Slots past playerCount keep the values set
                                // above.
                                playerCount = 0;
                                if (playersInGame[0])
                                {
                                    controllersUsed[playerCount] = PlayerIndex.One;
                                    playerCount++;
                                }
                                if (playersInGame[1])
                                {
                                    controllersUsed[playerCount] = PlayerIndex.Two;
                                    playerCount++;
                                }
                                if (playersInGame[2])
                                {
                                    controllersUsed[playerCount] = PlayerIndex.Three;
                                    playerCount++;
                                }
                                if (playersInGame[3])
                                {
                                    controllersUsed[playerCount] = PlayerIndex.Four;
                                    playerCount++;
                                }
                                visableButtons = TitleButtonState.gameSetupSpeed;
                            }
                        }                       
                        if (playerCountButtons[1].selected)
                        {
                            visableButtons = TitleButtonState.firstButtons;
                        }
                    }
                }
            }
        }

        public void startSetupSpeedButtons(bool[] buttonPressed)
        {
            // Re-armed every frame here, so returning to the player-count screen waits 10 calls
            // before that screen reacts, because both screens read the same buttons.
            backSpeedDelay = 10;

            // In trial mode the second button is relabelled. The same selected button then opens
            // the marketplace instead of starting a quickplay game.
            if (Guide.IsTrialMode)
            {
                gameButtons[1].word = "Buy Game";
            }
            else
            {
                gameButtons[1].word = "Quickplay";
            }

            if (selectSpeedDelay > 0)//This is so the user can read what the button does before startgame is pressed
            {
                selectSpeedDelay--;
            }
            else
            {
                for (int i = 0; i < playerCount; i++)//checks to see if player wants to choose a button
                {
                    gameButtons[0].switchButtons(gameButtons, controllersUsed[i], i);
                }

                for (int i = 0; i < playerCount; i++)//press A
                {                                       
                    if (buttonPressed[i] && aSelected[i] == false)
                    {
                        gameSounds.PlayCue("buttonEnter");
                        if (gameButtons[0].selected)
                        { 
                            quickPlay = false;
                            visableButtons = TitleButtonState.gameType;                      
                        }
                        if (gameButtons[1].selected && Guide.IsTrialMode)
                        {
                            // Goes through the signed-in gamers and opens the marketplace for the
                            // first one that is on Live and whose pad is a used controller
                            // pressing A this frame. If none match, nothing opens.
                            GamerCollection<SignedInGamer> signedInGamers = Gamer.SignedInGamers;

                            foreach (var gamer in signedInGamers)//Finds a gamer and directs to the game's marketplace page
                            {
                                PlayerIndex index;
                                index = gamer.PlayerIndex;
                                if (gamer.IsSignedInToLive)
                                {
                                    if (index == controllersUsed[0] && buttonPressed[0])
                                    {
                                        Guide.ShowMarketplace(controllersUsed[0]);
                                        break;
                                    }
                                    if (index == controllersUsed[1] && buttonPressed[1])
                                    {
                                        Guide.ShowMarketplace(controllersUsed[1]);
                                        break;
                                    }
                                    if (index == controllersUsed[2] && buttonPressed[2])
                                    {
                                        Guide.ShowMarketplace(controllersUsed[2]);
                                        break;
                                    }
                                    if (index == controllersUsed[3] && buttonPressed[3])
                                    {
                                        Guide.ShowMarketplace(controllersUsed[3]);
                                        break;
                                    }
                                }

                            }
                        }
                        if (gameButtons[1].selected && !Guide.IsTrialMode)//selects a random game to play
                        {
                            // quickPlay must be set before randomMode, which does nothing unless
                            // it is true.
                            quickPlay = true;
                            randomMode();
                            // Quickplay locks every slider through disableBar. Where the second
                            // argument is options.Count - 1, that is the last index of that
                            // slider's option list.
                            customizeSliders[0].disableBar(true, 0);
                            // With several players, slider 1 gets 0 and slider 5 is left
                            // unchanged. With one player, slider 1 depends on the mode (type 0
                            // gives 3, type 1 gives 1, any other gives 0) and slider 5 gets 1.
                            // These match the single-player values used in startCustomizeButtons.
                            if (playerCount > 1)
                            {
                                customizeSliders[1].disableBar(true, 0);
                                customizeSliders[2].disableBar(true, customizeSliders[2].options.Count - 1);
                                customizeSliders[3].disableBar(true, customizeSliders[3].options.Count - 1);
                                customizeSliders[4].disableBar(true, customizeSliders[4].options.Count - 1);
                                customizeSliders[6].disableBar(true, customizeSliders[6].options.Count - 1);
                                customizeSliders[7].disableBar(true, customizeSliders[7].options.Count - 1);
                            }
                            else
                            {
                                if (typeOfGame == 0)
                                {
                                    customizeSliders[1].disableBar(true, 3);
                                }
                                else if (typeOfGame == 1)
                                {
                                    customizeSliders[1].disableBar(true, 1);
                                }
                                else
                                {
                                    customizeSliders[1].disableBar(true, 0);
                                }
                                customizeSliders[2].disableBar(true, customizeSliders[2].options.Count - 1);
                                customizeSliders[3].disableBar(true, customizeSliders[3].options.Count - 1);
                                customizeSliders[4].disableBar(true, customizeSliders[4].options.Count - 1);
                                customizeSliders[5].disableBar(true, 1);
                                customizeSliders[6].disableBar(true, customizeSliders[6].options.Count - 1);
                                customizeSliders[7].disableBar(true, customizeSliders[7].options.Count - 1);
                            }
                            startGame();
                        }

                        if (gameButtons[2].selected)
                        {
                            visableButtons = TitleButtonState.playerCount;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Used by quickplay and by the score screen's next-round path. Outside quickplay it leaves
        /// the chosen mode unchanged.
        /// </summary>
        public void randomMode()
        {
            if (quickPlay)
            {
                // rand.Next(4) yields 0 to 3, the indices of the four mode buttons, so modeTitle
                // and mode always match a real button.
                typeOfGame = rand.Next(4);
                modeTitle = modeButtons[typeOfGame].word;
                typeOfGameToGameMode();
            }
        }

        public void startModeButtons(bool[] buttonPressed)
        {
            for (int i = 0; i < playerCount; i++)//checks to see if player wants to choose a button
            {
                modeButtons[0].switchButtons(modeButtons, controllersUsed[i], i);
            }

            for (int i = 0; i < playerCount; i++)//press A
            {          
                if (buttonPressed[i] && aSelected[i] == false)
                {
                    gameSounds.PlayCue("buttonEnter");

                    // Mode buttons 0 to 3 map directly to typeOfGame, and button 4 goes back, so
                    // the index of the selected button becomes the game type.
                    for (int z = 0; z < 4; z++)
                    {
                        if (modeButtons[z].selected)
                        {
                            modeTitle = modeButtons[z].word;
                            typeOfGame = z;
                            typeOfGameToGameMode();
                            // Type 3 measures round length in nights, and the other types in
                            // minutes. Only options 1 to 4 of slider 1 are relabelled, so option 0
                            // keeps its text.
                            if (typeOfGame == 3)
                            {
                                customizeSliders[1].options[1] = "1 Night";
                                customizeSliders[1].options[2] = "2 Nights";
                                customizeSliders[1].options[3] = "3 Nights";
                                customizeSliders[1].options[4] = "4 Nights";
                            }
                            else
                            {
                                customizeSliders[1].options[1] = "1 Minute";
                                customizeSliders[1].options[2] = "2 Minutes";
                                customizeSliders[1].options[3] = "3 Minutes";
                                customizeSliders[1].options[4] = "4 Minutes";
                            }
                            visableButtons = TitleButtonState.customizeSet;
                        }
                    }

                    if (modeButtons[4].selected)
                    {
                        visableButtons = TitleButtonState.gameSetupSpeed;
                    }
                }
            }
        }

        public void startCustomizeButtons(bool[] buttonPressed)
        {
            // Slider locks are reapplied on every frame of this screen, so they always follow the
            // current playerCount and typeOfGame. For the full game, slider 0, slider 5 and, for
            // types 0 and 1, slider 1 are locked only in single player.
            if (Guide.IsTrialMode == false)
            {
                customizeSliders[0].disableBar(playerCount == 1, 0);
            
                if (typeOfGame == 0)
                {
                    customizeSliders[1].disableBar(playerCount == 1, 3);
                }
                else if (typeOfGame == 1)
                {
                    customizeSliders[1].disableBar(playerCount == 1, 1);
                }
                else
                {
                    customizeSliders[1].disableBar(false, 0);
                }

                customizeSliders[2].disableBar(false, 0);
                customizeSliders[3].disableBar(false, 0);
                customizeSliders[4].disableBar(false, 0);
                customizeSliders[5].disableBar(playerCount == 1, 1);
                customizeSliders[6].disableBar(false, 0);
                customizeSliders[7].disableBar(false, 0);
            }
            else
            {
                customizeSliders[0].disableBar(true, 0);
            
                if (typeOfGame == 0)
                {
                    customizeSliders[1].disableBar(true, 3);
                }
                else if (typeOfGame == 1)
                {
                    customizeSliders[1].disableBar(true, 1);
                }
                else
                {
                    customizeSliders[1].disableBar(true, 0);
                }

                customizeSliders[2].disableBar(true, 1);
                customizeSliders[3].disableBar(true, 0);
                customizeSliders[4].disableBar(true, 0);
                customizeSliders[5].disableBar(true, 0);
                customizeSliders[6].disableBar(true, 0);
                customizeSliders[7].disableBar(true, 0);
            }

            for (int i = 0; i < playerCount; i++)//move around buttons
            {
                customizeButton[0].switchButtons(customizeButton, controllersUsed[i], i);
            }

            for (int i = 0; i < playerCount; i++)//press A
            {
                if (buttonPressed[i] && aSelected[i] == false)
                {
                    gameSounds.PlayCue("buttonEnter");
                    if (customizeButton[0].selected)
                    {
                        startGame();                      
                    }
                    if (customizeButton[1].selected)
                    {
                        // Switches the top-level state to the full settings page handled by
                        // startCustomizePage. That page sets state back to title at the
                        // customizeSet screen.
                        state = GameState.customize;
                    }                         
                    if (customizeButton[2].selected)
                    {
                        visableButtons = TitleButtonState.gameType;
                    }
                }
            }
        }

        public void startCustomizePage(bool[] buttonPressed)
        {
            for (int i = 0; i < playerCount; i++)
            {
                customizeSliders[0].switchSliders(customizeSliders, controllersUsed[i], i);
            }

            // sliderChoice is -1 when focus has moved past the sliders onto the choice buttons.
            // Any other value means a slider is being edited.
            if (customizeSliders[0].sliderChoice == -1)//see if player is being choosen
            {
                // Forces the highlight back onto the remembered choice button, because it is
                // cleared while a slider has focus.
                customChoiceButton[customChoiceButton[0].choice].selected = true;
                for (int i = 0; i < playerCount; i++)//move around buttons
                {
                    customChoiceButton[0].switchButtons(customChoiceButton, controllersUsed[i], i);
                }

                // This loop covers all four pad slots rather than playerCount, reading
                // buttonPressed and aSelected by slot.
                for (int i = 0; i < 4; i++)//press A
                {
                    if (buttonPressed[i] && aSelected[i] == false)
                    {
                        gameSounds.PlayCue("buttonEnter");
                        if (customChoiceButton[0].selected)
                        {
                            visableButtons = TitleButtonState.customizeSet;
                            state = GameState.title;
                        }
                        if (customChoiceButton[1].selected)
                        {
                            // Restores slider values only, and the page stays open.
                            customizeSliders[0].restoreDefaults(customizeSliders);
                        }
                    }
                }
            }
            else//to be chosen
            {
                for (int i = 0; i < playerCount; i++)
                {
                    customizeSliders[0].chooseSettings(customizeSliders, controllersUsed[i], i);
                }
                // Clears the choice-button highlight so only the focused slider appears selected.
                customChoiceButton[customChoiceButton[0].choice].selected = false;
            }
        }

        /// <summary>
        /// lastState selects the screen to return to: 0 is the first buttons, 1 player count, 2
        /// setup speed, 3 game type and 4 game options. Any other value leaves visableButtons
        /// unchanged. The sound still plays.
        /// </summary>
        public void backKey(int lastState, bool[] backButtonPressed)
        {
            for (int i = 0; i < playerCount; i++)
            {
                if (backButtonPressed[i] && backKeySelected[i] == false)
                {
                    gameSounds.PlayCue("buttonEnter");

                    if (lastState == 0)//return back to the firstTitle button
                    {
                        visableButtons = TitleButtonState.firstButtons;
                    }
                    else if (lastState == 1)
                    {
                        visableButtons = TitleButtonState.playerCount;
                    }
                    else if (lastState == 2)
                    {
                        visableButtons = TitleButtonState.gameSetupSpeed;
                    }
                    else if (lastState == 3)
                    {
                        visableButtons = TitleButtonState.gameType;
                    }
                    else if (lastState == 4)
                    {
                        visableButtons = TitleButtonState.gameOptions;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the numeric game type to the GameMode enum. A value outside 0 to 3 leaves mode as
        /// it was.
        /// </summary>
        public void typeOfGameToGameMode()
        {
            if (typeOfGame == 0)
            {
                mode = GameMode.murderAtMarket;
            }
            else if (typeOfGame == 1)
            {
                mode = GameMode.FestivalOfSlaughter;
            }
            else if (typeOfGame == 2)
            {
                mode = GameMode.BlackPlagueDay;
            }
            else if (typeOfGame == 3)
            {
                mode = GameMode.NightsOfDarkness;
            }
        }

        public void updatePauseGame()
        {
            // Runs every frame, so the cues are paused again on each paused frame. The river cue
            // exists only on map 1, and the night cue is paused only while it is playing.
            if (paused)//puases song
            {
                mainMusicCue.Pause();
                crowdCue1.Pause();
                crowdCue2.Pause();
                crowdCue3.Pause();
                if (mapChoice == 1)
                {
                    riverCue.Pause();
                }
                if (nightTimeCue.IsPlaying)
                {
                    nightTimeCue.Pause();
                }
            }
            else//resets buttons
            {
                // While the game is unpaused the pause menu is reset every frame, so each new
                // pause opens with Resume highlighted.
                pauseButtons[0].choice = 0;
                pauseButtons[0].selected = true;
                pauseButtons[1].selected = false;
                pauseButtons[2].selected = false;
                pauseButtons[3].selected = false;
            }
        }

        public void updatePauseButtons(bool keyPressed)
        {
            // Only the player who paused can move the highlight or confirm. The keyPressed
            // argument is replaced by a direct read of that player's A button.
            if (pauseControls == false)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (whichPlayerPaused == i)
                    {
                        keyPressed = GamePad.GetState(controllersUsed[i]).Buttons.A == ButtonState.Pressed;
                        pauseButtons[0].switchButtons(pauseButtons, controllersUsed[i], i);
                    }
                }

                if (keyPressed && aSelected[whichPlayerPaused] == false)
                {
                    gameSounds.PlayCue("buttonEnter");
                    if (pauseButtons[0].selected)//resumes game
                    {
                        playerPaused[whichPlayerPaused] = false;
                        paused = false;
                    }
                    else if (pauseButtons[1].selected)//controls
                    {
                        pauseControls = true;
                    }
                    else if (pauseButtons[2].selected)//title screen
                    {
                        // Arms the speed-screen delay so the press that left the pause menu is not
                        // reused on the title screens. In type 3 the lampposts are switched off
                        // before beforeGame resets the match.
                        selectSpeedDelay = 10;
                        if (typeOfGame == 3)
                        {
                            lampPost[0].turnOff(lampPost);
                        }
                        beforeGame();
                    }
                    else if (pauseButtons[3].selected)//main menu
                    {
                        // Outside trial mode this option exits the game. In trial mode it first
                        // shows the marketplace to the signed-in Live gamer on the pausing
                        // player's pad, and the exit is deferred through trialGameQuit.
                        if (Guide.IsTrialMode)
                        {
                            trialGameQuit = true;
                            GamerCollection<SignedInGamer> signedInGamers = Gamer.SignedInGamers;

                            foreach (var gamer in signedInGamers)//shows the marketplace to whoever pressed button
                            {
                                PlayerIndex index;
                                index = gamer.PlayerIndex;
                                if (gamer.IsSignedInToLive)
                                {
                                    if (index == controllersUsed[0] && whichPlayerPaused == 0)
                                    {
                                        Guide.ShowMarketplace(controllersUsed[0]);
                                        break;
                                    }
                                    if (index == controllersUsed[1] && whichPlayerPaused == 1)
                                    {
                                        Guide.ShowMarketplace(controllersUsed[1]);
                                        break;
                                    }
                                    if (index == controllersUsed[2] && whichPlayerPaused == 2)
                                    {
                                        Guide.ShowMarketplace(controllersUsed[2]);
                                        break;
                                    }
                                    if (index == controllersUsed[3] && whichPlayerPaused == 3)
                                    {
                                        Guide.ShowMarketplace(controllersUsed[3]);
                                        break;
                                    }
                                }

                            }
                        }
                        else
                        {
                            this.Exit();
                        }
                    }
                }
            }
            else//user can see controls, and decides when to leave back to the paused page
            {
                // On the controls view, A (gated by aSelected) or B (read directly, with no
                // gating) returns to the pause buttons.
                keyPressed = GamePad.GetState(controllersUsed[whichPlayerPaused]).Buttons.A == ButtonState.Pressed;
                bool keyPress = GamePad.GetState(controllersUsed[whichPlayerPaused]).Buttons.B == ButtonState.Pressed;
                if ((keyPressed && aSelected[whichPlayerPaused] == false) || keyPress)
                {
                    pauseControls = false;
                }
            }

            // Checked on every call, so once trialGameQuit is set the game exits on the first call
            // where the Guide is not visible.
            if (trialGameQuit && Guide.IsVisible == false)//when "MarketPlace" screen leaves, it exit's the game
            {
                this.Exit();
            }
        }

        public void updateScoreButtons(bool[] buttonPressed)
        {
            int max;

            // Navigation runs before the delay check, so the highlight can move while presses are
            // still ignored.
            for (int i = 0; i < playerCount; i++)
            {
                scoreButtons[0].switchButtons(scoreButtons, controllersUsed[i], i);
            }

            if (scoreScreenDelay > 0)
            {
                scoreScreenDelay = scoreScreenDelay - 1;
            }
            
            if (scoreScreenDelay <= 0)
            {
                for (int i = 0; i < playerCount; i++)
                {
                    if (buttonPressed[i] && aSelected[i] == false)
                    {
                        gameSounds.PlayCue("buttonEnter");
                        if (scoreButtons[0].selected)
                        {
                            // beforeGame resets the match, going by its name and its use after
                            // leaving the pause menu.
                            beforeGame();
                        }
                        if (scoreButtons[1].selected)
                        {
                            randomMode();                            
                            //done to prevent mulitple rounds of a game type 
                            //and to create a completely different game each time

                            max = customizeSliders[0].chosenOption + 1;
                            if (customizeSliders[0].options.Count - 1 == customizeSliders[0].chosenOption)
                            {
                                max = 4;
                            }

                            if (customizeSliders[0].chosenOption == 0 || roundNumber <= max)
                            {
                                // With the last option, the mode comes from oneOfEach by round.
                                // roundNumber 1 to 4 reads entries 0 to 3, which overrides any
                                // quickplay reroll from randomMode above.
                                if (customizeSliders[0].options.Count - 1 == customizeSliders[0].chosenOption)
                                {
                                    typeOfGame = oneOfEach[roundNumber - 1];
                                    typeOfGameToGameMode();
                                }
                                if (scoreScreenMusicCue.IsPlaying)
                                {
                                    // The score music cue is disposed rather than stopped, and
                                    // only if it is still playing.
                                    scoreScreenMusicCue.Dispose();
                                }

                                // Multi-round settings clear each player's added-score and
                                // added-win flags so the next round's results can be added again.
                                if (customizeSliders[0].chosenOption != 0)
                                {
                                    for (int z = 0; z < playerCount; z++)
                                    {
                                        totalScore[z].scoreAdded = false;
                                        totalScore[z].winAdded = false;
                                    }
                                }

                                // The order matters: Initialize and LoadContent rebuild the game
                                // before startGame begins the new round with the mode chosen
                                // above.
                                Initialize();
                                LoadContent();
                                startGame();
                            }
                            else
                            {
                                // Arms the delay for the final score screen so the confirming
                                // press is not reused there.
                                scoreScreenDelay = 60;
                                state = GameState.finalScore;
                            }
                        }                        
                    }
                }              
            }
        }

        public void updateThrowingDagger()
        {
            // The first playerCount entries of dagger belong to players by index, so dagger i is
            // thrown by player i and is never tested against its thrower.
            for (int i = 0; i < playerCount; i++)//thrown dagger
            {
                if (dagger[i].thrown)
                {
                    for (int z = 0; z < unitCount; z++)
                    {
                        if (z != i)
                        {
                            // A dead unit, or one with outfit 1 while its ability time is
                            // positive, is not hit. The loop does not stop after a hit, so every
                            // unit overlapping the dagger on this frame is checked.
                            if (UnitColision(dagger[i].position, movePlayer[z].rectangle) && movePlayer[z].dead == false
                            && !(movePlayer[z].outfitNumber == 1 && movePlayer[z].abilityLength > 0))
                            {
                                dagger[i].daggerStopped(dagger, playerCount, mapChoice, riverMap, planter);
                                Killed(z, i);
                            }
                        }
                    }
                }
            }

            // Entries past playerCount are daggers lying on the ground, and each one checks
            // whether a player picks it up.
            for (int i = playerCount; i < dagger.Length; i++)//daggers on floor waiting to be picked up
            {
                dagger[i].playerPickup(movePlayer, playerCount, dagger);
            }
        }

        public void updateShopkeeper(int shopNumber)//shop numbers must be even!!! checks to see if anyone is touching shopkeeper and if someone else is talking
        {
            for (int i = 0; i < playerCount; i++)
            {
                // totalTalkTime grows by one per frame for each living player touching the
                // shopkeeper. A new conversation, with an empty message, 780 frames and the
                // touching player as listener, starts only when timeLeft has run down to 1 or
                // less.
                if (UnitColision(movePlayer[i].rectangle, shopkeepers[shopNumber].rectangle) && movePlayer[i].dead == false)
                {
                    shopkeepers[shopNumber].totalTalkTime = shopkeepers[shopNumber].totalTalkTime + 1;
                    if (shopkeepers[shopNumber].timeLeft <= 1)
                    {
                        shopkeepers[shopNumber].message = "";
                        shopkeepers[shopNumber].timeLeft = 780;
                        shopkeepers[shopNumber].talkingTo = i;
                        shopkeepers[shopNumber].isTalking = true;
                    }
                }
                else if (shopkeepers[shopNumber].isTalking && shopkeepers[shopNumber].talkingTo == i)
                {      
                    shopkeepers[shopNumber].totalTalkTime = 0;
                    if (shopkeepers[shopNumber].timeLeft > 90)
                    {
                        shopkeepers[shopNumber].timeLeft = 90;
                    }
                    // The partner shopkeeper is shopNumber + 1 for even numbers and shopNumber - 1
                    // for odd ones (4 pairs with 5). If the partner has lost canTalk, this
                    // shopkeeper's speech ends at once.
                    if ((shopNumber % 2 == 0 ? !shopkeepers[shopNumber + 1].canTalk : false)
                        || (shopNumber % 2 == 1 ? !shopkeepers[shopNumber - 1].canTalk : false))
                    {
                        shopkeepers[shopNumber].timeLeft = 0;
                    }
                }
            }
        }
        
        /// <summary>
        /// The shopkeeper with the larger totalTalkTime loses canTalk, and the left one loses a
        /// tie. For example, left 5 and right 10 silences right, and 10 and 10 silences left. If
        /// neither has talk time, or only the smaller side does, nothing changes. canTalk is never
        /// set back to true here.
        /// </summary>
        private void updateTwoShopkeepersTalking(ShopKeeper left, ShopKeeper right)
        {
            if (left.totalTalkTime < right.totalTalkTime && right.totalTalkTime > 0)//reduces to one talking at a time
            {
                right.canTalk = false;
            }
            else if (right.totalTalkTime <= left.totalTalkTime && left.totalTalkTime > 0)
            {
                left.canTalk = false;
            }
        }

        public void updateInfection(int i)//infects players on collision
        {
            // isInfected is called first so plagued is current before the spread check.
            movePlayer[i].isInfected();
            if (movePlayer[i].plagued)
            {
                // The rectangle is moved 3 pixels right and down and shrunk by 3, which trims only
                // the top and left edges. For example, (100,50,32,32) becomes (103,53,29,29) with
                // the same right and bottom edges. Targets get the same trim, so a touch must
                // overlap past the corners.
                Rectangle plagueSpread = new Rectangle(movePlayer[i].rectangle.X + 3, movePlayer[i].rectangle.Y + 3,
                    movePlayer[i].rectangle.Width - 3, movePlayer[i].rectangle.Height - 3);
                for (int z = 0; z < unitCount; z++)
                {
                    if ((movePlayer[z].infected == false && z != i) && movePlayer[z].dead == false)
                    {
                        Rectangle rect = new Rectangle(movePlayer[z].rectangle.X + 3, movePlayer[z].rectangle.Y + 3,
                            movePlayer[z].rectangle.Width - 3, movePlayer[z].rectangle.Height - 3);
                        
                        // NearbyUnit is called with a range of 100 against the full rectangle of
                        // the target. A non-negative result for a human player sets the carrier's
                        // agressive value, and a later unit in the loop overwrites an earlier one.
                        int nearby = NearbyUnit(movePlayer[z].rectangle, plagueSpread, 100);
                        if (z < playerCount && nearby >= 0
                            && !(movePlayer[z].outfitNumber == 1 && movePlayer[z].abilityLength > 0))
                        {
                            // An active outfit 2 ability hides the player from this targeting but
                            // not from infection.
                            if (!(movePlayer[z].outfitNumber == 2 && movePlayer[z].abilityLength > 0))
                            {
                                movePlayer[i].agressive = nearby;
                            }
                        }

                        // An active outfit 1 ability blocks both targeting and infection.
                        if (UnitColision(plagueSpread , rect)
                            && !(movePlayer[z].outfitNumber == 1 && movePlayer[z].abilityLength > 0))
                        {
                            movePlayer[z].infected = true;
                            // Only a player carrier scores. Infecting any unit gives 1 point, and
                            // infecting another player gives 4 more, 5 in total.
                            if (movePlayer[i].isPlayer)
                            {
                                movePlayer[i].score++;
                                if (movePlayer[z].isPlayer)
                                {
                                    movePlayer[i].score = movePlayer[i].score + 4;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void updateWerewolf()
        {
            bool playersWereTouchingLamposts;

            // dayLeft counts down once per call. At zero, day and night swap and the werewolf's
            // look flips, and the counter reloads to lengthOfNight, so each day and each night
            // last lengthOfNight calls.
            dayLeft--;
            if (dayLeft == 0)
            {
                movePlayer[werewolfNumb].lookWerewolf = !movePlayer[werewolfNumb].lookWerewolf;
                night = !night;
                dayLeft = lengthOfNight;

                // In single player, time_remaining is zeroed at each switch. The speed changes
                // below do the same.
                if (playerCount == 1)
                {
                    movePlayer[werewolfNumb].time_remaining = 0;
                }
            }

            // During the day, nightsLeft drops by one when dayLeft passes totalDarkness, but only
            // once it is below 8.
            if (night == false && dayLeft == totalDarkness && nightsLeft < 8)//incase of a tie breaker
            {
                 nightsLeft--;   
            }
            
            costumeShops.closed = night;//closes costume shops at night

            if (night)
            {
                // The werewolf counts as lit only when its rectangle overlaps the light area of a
                // lamppost that is on.
                playersWereTouchingLamposts = false;
                for (int i = 0; i < lampPost.Length; i++)
                {
                    if (UnitColision(movePlayer[werewolfNumb].rectangle, lampPost[i].lightLocation) && lampPost[i].on)
                    {
                        playersWereTouchingLamposts = true;
                    }
                }

                if (playersWereTouchingLamposts)//slows the werewolf while he touches the light
                {
                    // In single player, speed and time_remaining change only when the speed
                    // actually switches between 1 and 2. With several players the speed is simply
                    // set on every frame.
                    if (playerCount == 1)
                    {                        
                        if (movePlayer[werewolfNumb].speed == 2)//causes werewolf to scream as he reverts back to man form
                        {
                            movePlayer[werewolfNumb].speed = 1;
                            movePlayer[werewolfNumb].time_remaining = 0;
                        }
                    }
                    else
                    {
                        movePlayer[werewolfNumb].speed = 1; //works on slow mode
                    }
                }
                else//speeds the werewolf back up, since he is not touching light
                {
                    if (playerCount == 1)
                    {                       
                        if (movePlayer[werewolfNumb].speed == 1)
                        {
                            movePlayer[werewolfNumb].speed = 2;
                            movePlayer[werewolfNumb].time_remaining = 0;
                        }
                    }
                    else
                    {
                        movePlayer[werewolfNumb].speed = 2;//work on fast mode
                    }
                    
                }

                // The middle of the night is the range where dayLeft is above totalDarkness and
                // below lengthOfNight - totalDarkness. For example, with 1000 and 200 it is 201 to
                // 799. In this range unbroken lamps are turned on.
                if (dayLeft < lengthOfNight - totalDarkness && dayLeft > totalDarkness)//spots victims that are not touching light
                {
                    if (playerCount == 1)
                    {                        
                        for (int i = 0; i < unitCount; i++)
                        {
                            // The single-player werewolf gets stabTime 15 when it overlaps any
                            // living unit other than index 1.
                            if (UnitColision(movePlayer[werewolfNumb].rectangle, movePlayer[i].rectangle) 
                                && i != 1 && movePlayer[i].dead == false)
                            {
                                movePlayer[werewolfNumb].stabTime = 15;
                            }
                        }
                    }                   
                    for (int i = 0; i < lampPost.Length; i++)
                    {
                        if (lampPost[i].broken == false)
                        {
                            lampPost[i].on = true;
                        }
                    }
                }
                // When the countdown reaches totalDarkness, the lampposts are switched off through
                // lampPost[0], but only if lamp 0 is on or broken.
                if (dayLeft == totalDarkness)//turns light of town hall lampposts off
                {
                    if (lampPost[0].on == true || lampPost[0].broken == true)
                    {
                        lampPost[0].turnOff(lampPost);
                        
                    }
                }

            }
            else//breaks the lampposts
            {
                // Lamps can be broken only in single player, during the same middle range of the
                // day, by overlapping the lamp itself rather than its light. Each lamp breaks
                // once, with one glass sound.
                if (dayLeft < lengthOfNight - totalDarkness && dayLeft > totalDarkness && playerCount == 1)
                {
                    for (int i = 0; i < lampPost.Length; i++)
                    {
                        if (UnitColision(movePlayer[werewolfNumb].rectangle, lampPost[i].location))
                        {
                            if (lampPost[i].broken == false)
                            {
                                lampPost[i].broken = true;
                                gameSounds.PlayCue("glassBreaking");
                            }
                        }
                    }                    
                }
                // Daytime always sets speed back to 1, so the night's fast mode does not carry
                // into the day.
                movePlayer[werewolfNumb].speed = 1;//allows him to go back to normal speed       
            }
        }
    }
}
