/*
 * Game1's round-end checks and on-screen text are drawn together here. Each of the four mode-end
 * methods decides whether its round is over and then shares one countdown. A negative
 * gameEndScreenDelay starts the countdown, which also sets paused. Each later call lowers it by
 * one. At zero gameOver runs. Some modes add a 10-point bonus only on the first call, when the
 * countdown is armed. The draw helpers read menu and game state and render text through drawText's
 * layered shadow. drawGameText also advances the round timer and the intro title, so it has to be
 * called once per frame while a round is shown.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Murderous_Market {
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game {
        /// <summary>
        /// Decides when a Murderous Market round ends. With several players, it ends once at most
        /// one player is alive or timeLeft reaches zero. With one player, it ends when timeLeft is
        /// not positive or movePlayer[1] is dead; the single player is read from index 1, not 0. No
        /// points are awarded at the end.
        /// </summary>
        public void murderousMarketEnd() {
            bool reset = false;
            if (playerCount > 1) {
                if (playersLiving > 1 && timeLeft != 0) {
                }
                else {
                    reset = true;
                }
            }
            else if (timeLeft > 0 && movePlayer[1].dead != true) {
            }
            else {
                reset = true;
            }
            // The first call that sees the round over arms the delay. The calls that follow count
            // it down, and gameOver only runs once it reaches exactly zero, so the end screen
            // stays up for gameEndDelay calls.
            if (reset) {
                if (gameEndScreenDelay < 0) {
                    gameEndScreenDelay = gameEndDelay;
                    paused = true;
                }
                else if (gameEndScreenDelay > 0) {
                    gameEndScreenDelay--;
                }
                else {
                    gameOver();
                }
            }
        }

        /// <summary>
        /// Decides when a Festival of Slaughter round ends. It counts dead units across every unit,
        /// not only players, so the round can also end when a single unit of any kind is left
        /// alive.
        /// </summary>
        public void festivalOfSlaughterEnd() {
            int survivor = -1;
            int numbWinningZero = 0;
            int numbDead = 0;
            bool reset = false;

            for (int i = 0; i < unitCount; i++) { if (movePlayer[i].dead) { numbDead++; } }

            if (playerCount > 1) {
                // With several players, the round ends when no player is alive, when all but one
                // unit are dead, or when the timer hits zero.
                if (playersLiving > 0 && numbDead != (unitCount - 1) && timeLeft != 0) {
                }
                else {
                    reset = true;
                }
                // With one player left, the timer is cut to 30 unless it is already in the range 0
                // to 30. The round then ends early only if that survivor's score is strictly
                // higher than every other player's. Example: with three players, survivor score 5
                // and others at 3 and 5, numbWinningZero is 1, not 2, so play goes on until time
                // runs out.
                if (playersLiving == 1) {
                    if (timeLeft <= 30 && timeLeft >= 0)
                    { }
                    else { timeLeft = 30; }
                    // survivor ends as the highest-indexed living player. It stays -1 if none is
                    // found.
                    for (int i = 0; i < playerCount; i++)
                        if (movePlayer[i].dead != true)
                            survivor = i;
                    for (int i = 0; i < playerCount; i++)
                        if (i != survivor)
                            if (movePlayer[survivor].score > movePlayer[i].score)
                                numbWinningZero++;
                    if (numbWinningZero == playerCount - 1)
                        reset = true;
                }
            }
            else if (timeLeft > 0) {
                if (numbDead != (unitCount - 1)) {
                }
                else {
                    reset = true;
                }
            }
            else {
                reset = true;
            }
            if (reset) {
                if (gameEndScreenDelay < 0) {
                    gameEndScreenDelay = gameEndDelay;
                    paused = true;
                }
                else if (gameEndScreenDelay > 0) {
                    gameEndScreenDelay--;
                }
                else {
                    gameOver();
                }
            }
        }

        /// <summary>
        /// Decides when a Black Plague Day round ends and records the result in blackPlagueWins. 2
        /// means the plague took every player, 0 means every unit is healthy, and 1 means time ran
        /// out with neither. A dead unit counts toward both the plagued and the healthy totals.
        /// </summary>
        public void blackPlagueDayEnd() {
            int numberPlagued = 0;
            // Each player who is infected or dead adds one to numberPlagued. The count can only
            // equal playerCount on the last pass of the loop, so the check inside it works as a
            // test after the loop.
            for (int i = 0; i < playerCount; i++) {
                if (movePlayer[i].infected == true || movePlayer[i].dead == true) {
                    numberPlagued++;
                }
                if (numberPlagued == playerCount) {
                    blackPlagueWins = 2;
                    if (gameEndScreenDelay < 0) {
                        // The plague-win bonus goes to players whose plagued flag is set. It is
                        // only given on the call that arms the delay, so it is added once per
                        // round.
                        for (int j = 0; j < playerCount; ++j) {
                            if (movePlayer[j].plagued == true) {
                                movePlayer[j].score += 10;
                            }
                        }
                        gameEndScreenDelay = gameEndDelay;
                        paused = true;
                    }
                    else if (gameEndScreenDelay > 0) {
                        gameEndScreenDelay--;
                    }
                    else {
                        gameOver();
                    }
                }
            }

            int numberHealthy = 0;
            // numberHealthy counts every unit, players and others, that is not infected or is
            // dead. As above, it can only reach unitCount on the final pass.
            for (int i = 0; i < unitCount; i++) {
                if (movePlayer[i].infected != true || movePlayer[i].dead == true) {
                    numberHealthy++;
                }
                // A healthy win needs every unit healthy and not every player plagued. The bonus
                // goes only to players who are neither infected nor dead.
                if (numberHealthy == unitCount && numberPlagued != playerCount) {
                    blackPlagueWins = 0;
                    if (gameEndScreenDelay < 0) {
                        for (int j = 0; j < playerCount; ++j) {
                            if (movePlayer[j].infected != true && movePlayer[j].dead != true) {
                                movePlayer[j].score += 10;
                            }
                        }
                        gameEndScreenDelay = gameEndDelay;
                        paused = true;
                    }
                    else if (gameEndScreenDelay > 0) {
                        gameEndScreenDelay--;
                    }
                    else {
                        gameOver();
                    }
                }
            }

            // A timeout gives no bonus and only applies when neither side has won. Example: 3 of 4
            // players plagued at timeLeft 0 gives blackPlagueWins 1.
            if (timeLeft == 0 && numberPlagued != playerCount && numberHealthy != unitCount) {
                blackPlagueWins = 1;
                if (gameEndScreenDelay < 0) {
                    gameEndScreenDelay = gameEndDelay;
                    paused = true;
                }
                else if (gameEndScreenDelay > 0) {
                    gameEndScreenDelay--;
                }
                else {
                    gameOver();
                }
            }
        }

        /// <summary>
        /// Decides when a Nights of Darkness round ends. The villagers win when the nights run out
        /// (nightsLeft below zero) or when the werewolf unit at werewolfNumb dies. In that case
        /// each living player who is not the werewolf gets 10 points once, as the delay is armed.
        /// </summary>
        public void nightsOfDarknessEnd() {
            bool reset = false;

            if (nightsLeft < 0 || movePlayer[werewolfNumb].dead) {
                if (gameEndScreenDelay < 0) {
                    for (int i = 0; i < playerCount; ++i) {
                        if (movePlayer[i].isWerewolf != true && movePlayer[i].dead != true) {
                            movePlayer[i].score += 10;
                        }
                    }
                    gameEndScreenDelay = gameEndDelay;
                    paused = true;
                }
                else if (gameEndScreenDelay > 0) {
                    gameEndScreenDelay--;
                }
                else {
                    // The lamp posts are switched off just before gameOver, on both end paths of
                    // this mode.
                    lampPost[0].turnOff(lampPost);
                    gameOver();
                }
            }
            else if (playersLiving == 1 && !movePlayer[werewolfNumb].dead && playerCount > 1) {
                reset = true;
            }
            else if (movePlayer[0].dead && playerCount == 1) {
                reset = true;
            }
            if (reset) {
                if (gameEndScreenDelay < 0) {
                    gameEndScreenDelay = gameEndDelay;
                    paused = true;
                }
                else if (gameEndScreenDelay > 0) {
                    gameEndScreenDelay--;
                }
                else {
                    lampPost[0].turnOff(lampPost);
                    gameOver();
                }
            }
        }

        /// <summary>
        /// Draws the title menu screen chosen by visableButtons. Each button group is drawn by
        /// calling drawButtons on its first element and passing the whole array in.
        /// </summary>
        private void drawStartButtons() {
            switch (visableButtons) {
                case TitleButtonState.firstButtons:
                    frontButtons[0].drawButtons(spriteBatch, frontButtons);
                    break;
                case TitleButtonState.gameOptions:
                    optionsButtons[0].drawButtons(spriteBatch, optionsButtons);
                    break;
                case TitleButtonState.howToPlay:
                    howToPlayButton.drawButton(spriteBatch, howToPlayButton);
                    howToPlaySlider[0].drawLine(spriteBatch, screenSize, adjustOverscan);
                    drawHowToPlay();
                    break;
                case TitleButtonState.changeGameOptions:
                    // The screen-size help text only appears while the first option button is
                    // highlighted.
                    if (changeOptionButtons[0].selected) {
                        drawScreenAdjustment();
                    }
                    // The blood setting label is placed 100 pixels right of and 50 below the first
                    // option button. Its text comes from bloodOn.
                    if (bloodOn) {
                        this.drawText("On", changeOptionButtons[0].unselectedColor, changeOptionButtons[0].location.X + 100, changeOptionButtons[0].location.Y + 50, 2,
                            this.fontGame, changeOptionButtons[0].backgroundColor);
                    }
                    else {
                        this.drawText("Off", changeOptionButtons[0].unselectedColor, changeOptionButtons[0].location.X + 100, changeOptionButtons[0].location.Y + 50, 2,
                            this.fontGame, changeOptionButtons[0].backgroundColor);
                    }
                    changeOptionButtons[0].drawButtons(spriteBatch, changeOptionButtons);
                    break;
                case TitleButtonState.playerCount:
                    playerCountButtons[0].drawButtons(spriteBatch, playerCountButtons);
                    drawPlayerCountText();
                    break;
                case TitleButtonState.gameSetupSpeed:
                    gameButtons[0].drawButtons(spriteBatch, gameButtons);
                    // In trial mode, selecting the second setup button shows a two-line purchase
                    // note 180 pixels to its right. The second line is aligned with the third
                    // button's Y.
                    if (gameButtons[1].selected && Guide.IsTrialMode) {
                        this.drawText("Buy this game with a live enabled profile to", gameButtons[0].selectedColor, gameButtons[1].location.X + 180, gameButtons[1].location.Y, 2,
                            this.fontGame, gameButtons[0].backgroundColor);
                        this.drawText("unlock quickplay and the customizable settings", gameButtons[0].selectedColor, gameButtons[1].location.X + 180, gameButtons[2].location.Y, 2,
                            this.fontGame, gameButtons[0].backgroundColor);
                    }
                    break;
                case TitleButtonState.gameType:
                    modeButtons[0].drawButtons(spriteBatch, modeButtons);
                    drawModeButtons();
                    break;
                case TitleButtonState.customizeSet:
                    // The customize screen title uses modeTitle, which drawGameText sets while a
                    // round's intro title is shown.
                    drawText(modeTitle, Color.Crimson, customizeButton[0].location.X, this.screenSize.Bottom - 250, 2, fontTitle,
                        Color.DarkRed);
                    customizeButton[0].drawButtons(spriteBatch, customizeButton);
                    break;
            }
        }

        /// <summary>
        /// Draws the join screen. Four player slots form a two-by-two grid below the first
        /// player-count button: columns 130 pixels apart, rows starting 100 pixels below and 50
        /// pixels apart. Slot i is index i of escPosX and escPosY.
        /// </summary>
        private void drawPlayerCountText() {
            drawText("Press X to join/leave", playerCountButtons[0].selectedColor,
                playerCountButtons[0].location.X, playerCountButtons[0].location.Y + 50, 2,
                playerCountButtons[0].font, playerCountButtons[0].backgroundColor);
            int[] escPosX = new int[4] {
                (int)playerCountButtons[0].location.X, (int)playerCountButtons[0].location.X + 130,
                (int)playerCountButtons[0].location.X, (int)playerCountButtons[0].location.X + 130};

            int[] escPosY = new int[4] {
                (int)playerCountButtons[0].location.Y+100, (int)playerCountButtons[0].location.Y+100,
                (int)playerCountButtons[0].location.Y+150, (int)playerCountButtons[0].location.Y+150};

            string[] names = new string[4];

            // Each slot looks up the gamertag for its controller. A joined slot shows that name in
            // selectedColor, or "Player n" if no one is signed in there. A slot that has not
            // joined always shows "Player n" in unselectedColor.
            for (int i = 0; i < 4; i++) {
                names[i] = gamertag(controllersUsed[i]);
                if (names[i] != null) {
                    // Len - (len - 9) is always 9, so names longer than nine characters are cut to
                    // their first nine. Example: a 12-character name keeps 12 - 3 = 9 characters.
                    if (names[i].Length > 9) {
                        names[i] = names[i].Substring(0, (names[i].Length - (names[i].Length - 9)));
                    }
                }

                if (playersInGame[i]) {
                    if (names[i] != null) {
                        drawText(names[i], playerCountButtons[0].selectedColor,
                        escPosX[i], escPosY[i], 2, playerCountButtons[0].font, playerCountButtons[0].backgroundColor);
                    }
                    else {
                        drawText("Player " + (i + 1), playerCountButtons[0].selectedColor,
                        escPosX[i], escPosY[i], 2, playerCountButtons[0].font, playerCountButtons[0].backgroundColor);
                    }
                }
                else {
                    drawText("Player " + (i + 1), playerCountButtons[0].unselectedColor,
                    escPosX[i], escPosY[i], 2, playerCountButtons[0].font, playerCountButtons[0].backgroundColor);
                }
            }
            // In trial mode, a two-line note is drawn to the right of the second player-count
            // button.
            if (Guide.IsTrialMode) {
                drawText("We encourage you to try this game with friends.", playerCountButtons[0].selectedColor,
                    playerCountButtons[1].location.X + 290, playerCountButtons[0].location.Y, 2,
                    fontGame, playerCountButtons[0].backgroundColor);
                drawText("It's primarily designed to be a multiplayer game.", playerCountButtons[0].selectedColor,
                    playerCountButtons[1].location.X + 290, playerCountButtons[0].location.Y + 50, 2,
                    fontGame, playerCountButtons[0].backgroundColor);
            }
        }

        /// <summary>
        /// Draws the how-to-play page picked by the slider's chosenOption, from 0 to 7. Any other
        /// value draws no page.
        /// </summary>
        private void drawHowToPlay() {
            // picSize moves right with adjustOverscan, so pages 1 to 7 follow the screen-fit
            // setting. Page 0 uses its own fixed 600 by 520 rectangle instead.
            Rectangle picSize = new Rectangle(screenSize.X + 150 + adjustOverscan, screenSize.Y + 20, 950, 475);

            if (howToPlaySlider[0].chosenOption == 0) {
                spriteBatch.Draw(GuideHTP[0], new Rectangle(screenSize.X + 300, screenSize.Y, 600, 520),
                Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 1) {
                spriteBatch.Draw(GuideHTP[1], picSize, Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 2) {
                spriteBatch.Draw(GuideHTP[2], picSize, Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 3) {
                spriteBatch.Draw(GuideHTP[3], picSize, Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 4) {
                spriteBatch.Draw(GuideHTP[4], picSize, Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 5) {
                spriteBatch.Draw(GuideHTP[5], picSize, Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 6) {
                spriteBatch.Draw(GuideHTP[6], picSize, Color.White);
            }

            if (howToPlaySlider[0].chosenOption == 7) {
                spriteBatch.Draw(GuideHTP[7], picSize, Color.White);
            }
        }

        /// <summary>
        /// Draws the description image for whichever of the four mode buttons is selected, with
        /// separate images for one player. The image sits 260 pixels right of the first button. It
        /// moves up 5 pixels per index, so index 3 is drawn 10 pixels above the button's Y.
        /// </summary>
        private void drawModeButtons() {
            for (int i = 0; i < 4; ++i) {
                if (playerCount == 1) {
                    if (modeButtons[i].selected) {
                        // Width grows by 1.5 times adjustOverscan and height by half of it. With
                        // an overscan of 20, a 400 by 200 image is drawn 430 by 210.
                        spriteBatch.Draw(gameDescriptionsOnePlayer[i], new Rectangle((int)modeButtons[0].location.X + 260, (int)modeButtons[0].location.Y + 5 - 5 * i,
                            (int)(gameDescriptionsOnePlayer[i].Width + (adjustOverscan * 1.5)), (gameDescriptionsOnePlayer[i].Height + adjustOverscan / 2)), Color.White);
                    }

                }
                else if (modeButtons[i].selected) {
                    spriteBatch.Draw(gameDescriptions[i], new Rectangle((int)modeButtons[0].location.X + 260, (int)modeButtons[0].location.Y + 5 - 5 * i,
                        (int)(gameDescriptions[i].Width + (adjustOverscan * 1.5)), (gameDescriptions[i].Height + adjustOverscan / 2)), Color.White);
                }
            }
        }

        /// <summary>
        /// Draws the credits screen: a full-screen backdrop, the credits image grown by
        /// adjustOverscan in both directions, and a "Back" label with a three-layer gray shadow.
        /// </summary>
        private void drawCredits() {
            Color backColor = Color.Gray;

            spriteBatch.Draw(this.creditScreen, new Rectangle(screenSize.X, screenSize.Y, screenSize.Width,
                        screenSize.Height), Color.White);
            spriteBatch.Draw(credits, new Rectangle(screenSize.X + 200, screenSize.Y,
                credits.Width + adjustOverscan, credits.Height + adjustOverscan), Color.White);
            drawText("Back", Color.Red, screenSize.X + 30, screenSize.Bottom - 130, 3, fontTitle,
                        backColor);
        }

        /// <summary>
        /// Draws the customization screen: the backdrop, a "Customize" heading, every slider in
        /// customizeSliders, and then the choice buttons.
        /// </summary>
        private void drawCustomPage() {
            spriteBatch.Draw(this.creditScreen, new Rectangle(screenSize.X, screenSize.Y, screenSize.Width,
                        screenSize.Height), Color.White);
            int offSet = 0;

            // Mode 1 moves the heading 20 pixels left. Other modes keep it at width / 2.5; on a
            // 1280-wide screen that is x = 512, or 492 for mode 1.
            if (typeOfGame == 0) {
                offSet = 0;
            }
            if (typeOfGame == 1) {
                offSet = 20;
            }
            drawText("Customize " + modeTitle, customizeSliders[0].unselectedColor, (int)(screenSize.Width / 2.5 - offSet), screenSize.Y + 10, 2, fontGame,
                Color.Gray);

            for (int i = 0; i < customizeSliders.Length; i++) {
                customizeSliders[i].drawLine(spriteBatch, screenSize, adjustOverscan);
            }

            customChoiceButton[0].drawButtons(spriteBatch,customChoiceButton);
        }

        /// <summary>
        /// Draws the two-line screen-fit instructions, one fifth of the way across and just above
        /// and at the vertical middle.
        /// </summary>
        private void drawScreenAdjustment() {
            drawText("Press the right or left bumper to expand or contract the screen to fit your TV", optionsButtons[0].unselectedColor,
                screenSize.Right / 5, (screenSize.Bottom / 2 - 40), 2, fontGame,
                optionsButtons[0].backgroundColor);
            drawText("                Press A to restore the original size", optionsButtons[0].unselectedColor,
                screenSize.Right / 5, screenSize.Bottom / 2, 2, fontGame,
                optionsButtons[0].backgroundColor);
        }

        /// <summary>
        /// Draws the in-round overlay. It shows the intro title and name tags, each player's score
        /// with a status color, dagger counts or the werewolf marker, the timer or nights count,
        /// and the end banner. It also counts the intro title and the round timer down while the
        /// game is not paused.
        /// </summary>
        private void drawGameText() {
            int playTimeGameTextX = screenSize.Right - 230;
            int bottomY = screenSize.Bottom - 30;
            List<Vector2> escPos = new List<Vector2>();
            // Score positions by player index: 0 top-left, 1 top-right, 2 bottom-left, 3
            // bottom-right. The right column starts 230 pixels from the right edge, and the bottom
            // row sits 30 pixels above the bottom.
            escPos.Add(new Vector2(10 + screenSize.Left, screenSize.Y + 1));
            escPos.Add(new Vector2(playTimeGameTextX, screenSize.Y + 1));
            escPos.Add(new Vector2(10 + screenSize.Left, bottomY));
            escPos.Add(new Vector2(playTimeGameTextX, bottomY));
            string[] names = new string[4];
            for (int i = 0; i < 4; i++) {
                names[i] = gamertag(controllersUsed[i]);
            }

            Color backColor = new Color(190, 190, 190);

            // While titleTimeLeft is positive, the mode name is shown above the first pause
            // button, with a per-mode X shift. modeTitle is set here for the customize screens to
            // use later. The countdown pauses along with the game.
            if (titleTimeLeft > 0) {
                if (!paused) {
                    titleTimeLeft--;
                }
                float titleX;

                if (typeOfGame == 0) {
                    titleX = pauseButtons[0].location.X - 25;
                    modeTitle = "Murderous Market";
                }
                else if (typeOfGame == 1) {
                    titleX = pauseButtons[0].location.X - 60;
                    modeTitle = "Festival of Slaughter";
                }
                else if (typeOfGame == 2) {
                    titleX = pauseButtons[0].location.X - 25;
                    modeTitle = "Black Plague Day";
                }
                else {
                    titleX = pauseButtons[0].location.X - 39;
                    modeTitle = "Nights of Darkness";
                }

                this.drawText(modeTitle, Color.White, titleX, pauseButtons[0].location.Y - 103, 2,
                  fontCredits, backColor);

                // Name tags over players appear during the intro only: in Black Plague Day with
                // several players, or in any single-player game. The X shift of 3 pixels per
                // character roughly centers the name; a 9-character name starts 27 pixels left of
                // the player.
                if (typeOfGame == 2 && playerCount > 1) {

                    for (int i = 0; i < playerCount; i++) {
                        if (names[i] != null) {
                            if (names[i].Length > 9) {
                                names[i] = names[i].Substring(0, (names[i].Length - (names[i].Length - 9)));
                            }
                            drawText(names[i], Color.White,
                            movePlayer[i].rectangle.X - (3 * names[i].Length), movePlayer[i].rectangle.Y - 25, 1,
                            fontGame, backColor);
                        }
                        else {
                            drawText("Player " + (i + 1), Color.White,
                            movePlayer[i].rectangle.X - 20, movePlayer[i].rectangle.Y - 25, 1,
                            fontGame, backColor);
                        }
                    }
                }
                else if (playerCount == 1) {

                    if (names[0] != null) {
                        if (names[0].Length > 9) {
                            names[0] = names[0].Substring(0, (names[0].Length - (names[0].Length - 9)));
                        }
                        drawText(names[0], Color.White,
                        movePlayer[0].rectangle.X - (3 * names[0].Length), movePlayer[0].rectangle.Y - 25, 1,
                        fontGame, backColor);
                    }
                    else {
                        drawText("Player", Color.White,
                        movePlayer[0].rectangle.X - 10, movePlayer[0].rectangle.Y - 25, 1,
                        fontGame, backColor);
                    }
                }
            }

            for (int i = 0; i < playerCount; i++) {
                // A single-player Murderous Market game shows a civilians-killed count. All other
                // cases show a score whose color gives status: white while powerTime is positive,
                // dark green when alive with no power time, red when dead.
                if (playerCount == 1 && typeOfGame == 0) {
                    drawText("Civilians killed: " + movePlayer[i].score, Color.White, escPos[i].X, escPos[i].Y, 1, fontGame,
                        backColor);
                }
                else {
                    Color backColorText;
                    if (!movePlayer[i].dead && movePlayer[i].powerTime > 0) {
                        backColorText = Color.White;
                    }
                    else if (!movePlayer[i].dead && movePlayer[i].powerTime == 0) {
                        backColorText = Color.DarkGreen;
                    }
                    else {
                        backColorText = Color.Red;
                    }

                    if (names[i] != null) {
                        if (names[i].Length > 9) {
                            names[i] = names[i].Substring(0, (names[i].Length - (names[i].Length - 9)));
                        }
                        drawText(names[i] + " score: " + movePlayer[i].score, backColorText, escPos[i].X, escPos[i].Y, 1, fontGame,
                            backColor);
                    }
                    else {
                        drawText("Player " + (i + 1) + " score: " + movePlayer[i].score, backColorText, escPos[i].X, escPos[i].Y, 1, fontGame,
                            backColor);
                    }
                }
                // Outside Murderous Market, left-column players (even index) get a dagger icon and
                // count to the right of their score. Right-column players (odd index) get them to
                // the left, with the icon's other rotation. In Nights of Darkness, the werewolf
                // gets a "W" in that place instead.
                if (typeOfGame != 0) {
                    if (i % 2 == 0) {
                        if (typeOfGame == 1 || typeOfGame == 2) {
                            spriteBatch.Draw(dagger[0].rotation[3],
                                new Rectangle((int)escPos[i].X + 210, (int)escPos[i].Y + 1, 65, 27), Color.White);

                            // Only the left column turns the dagger count red when the player is
                            // dead. The right column always draws it in white.
                            if (!movePlayer[i].dead) {
                                this.drawText(dagger[i].daggersLeft + "", Color.White, escPos[i].X + 290, escPos[i].Y, 2,
                                    fontGame, backColor);
                            }
                            else {
                                this.drawText(dagger[i].daggersLeft + "", Color.Red, escPos[i].X + 290, escPos[i].Y, 2,
                                    fontGame, backColor);
                            }
                        }
                        else if (movePlayer[i].isWerewolf) {
                            drawText("W", Color.White, escPos[i].X + 220, escPos[i].Y, 1, fontGame,
                                backColor);
                        }
                    }
                    else {
                        if (typeOfGame == 1 || typeOfGame == 2) {
                            this.drawText(dagger[i].daggersLeft + "", Color.White, escPos[i].X - 115, escPos[i].Y, 2,
                                fontGame, backColor);
                            spriteBatch.Draw(dagger[0].rotation[1],
                                new Rectangle((int)escPos[i].X - 88, (int)escPos[i].Y + 1, 65, 27), Color.White);

                        }
                        else if (movePlayer[i].isWerewolf) {
                            drawText("W", Color.White, (int)escPos[i].X - 50, escPos[i].Y, 1, fontGame,
                                backColor);
                        }
                    }
                }
            }
            // Guard speech is drawn here, after the scores and before the timer.
            guardTalks();
            float playTimeY = escPos[3].Y;
            // With four players, escPos[3] holds player 4's score, so the timer is moved up 30
            // pixels to avoid overlapping it.
            if (playerCount == 4) {
                playTimeY = escPos[3].Y - 30;
            }
            if (typeOfGame != 3) {
                // The timer counts down here in the draw pass. tics falls by one per unpaused
                // call, and each time it reaches zero timeLeft drops by one and tics goes back to
                // 60. At 60 calls a second, that is one tick per second.
                if (timeLeft >= 0) {
                    if (!paused) {
                        if (--tics == 0) {
                            timeLeft--;
                            tics = 60;
                        }
                    }
                    // Example: timeLeft 65 gives min 1 and sec 5, padded to "05", so "1:05" is
                    // shown.
                    int min = (timeLeft / 60);
                    int sec = timeLeft % 60;
                    string secondsString = sec.ToString();
                    if (timeLeft % 60 < 10) {
                        secondsString = "0" + sec.ToString();
                    }
                    // At 15 seconds or less the timer turns red. From 15 down to 11, a "Time's
                    // Running Out!" banner also takes the title's place.
                    if (timeLeft <= 15) {
                        if (timeLeft >= 11) {
                            this.drawText("Time's Running Out!", Color.White, pauseButtons[0].location.X - 43, pauseButtons[0].location.Y - 103,2,
                      fontCredits, backColor);
                        }
                        this.drawText("Time Left: " + min + ":" + secondsString, Color.Red,
                            escPos[3].X, playTimeY, 1,
                            fontGame, backColor);
                    }
                    else {
                        this.drawText("Time Left: " + min + ":" + secondsString, Color.White,
                            escPos[3].X, playTimeY, 1,
                            fontGame, backColor);
                    }
                }
            }
            else {
                // Nights of Darkness shows nights instead of time, and only once fewer than six
                // remain.
                if (nightsLeft < 6) {
                    this.drawText("Nights Left: " + nightsLeft, Color.White, escPos[3].X, playTimeY, 1,
                        fontGame, backColor);
                }
            }
            // While the end countdown runs, a banner names the bonus that was just awarded, using
            // blackPlagueWins or the werewolf's death. Otherwise it reads "Game Over". The timeout
            // and single-player cases give no bonus, so they get the plain banner.
            if (gameEndScreenDelay > 0) {
                if (typeOfGame == 2 && blackPlagueWins == 0 && playerCount > 1) {
                    this.drawText("Healthy players get 10 points", Color.White, pauseButtons[0].location.X - 110, pauseButtons[0].location.Y, 2,
                        fontCredits, backColor);
                }
                else if (typeOfGame == 2 && blackPlagueWins == 2 && playerCount > 1) {
                    this.drawText("Plagued players get 10 points", Color.White, pauseButtons[0].location.X - 110, pauseButtons[0].location.Y, 2,
                        fontCredits, backColor);
                }
                else if (typeOfGame == 3 && movePlayer[werewolfNumb].dead) {
                    this.drawText("Survivors get 10 points", Color.White, pauseButtons[0].location.X - 90, pauseButtons[0].location.Y, 2,
                        fontCredits, backColor);
                }
                else {
                    this.drawText("Game Over", Color.White, pauseButtons[0].location.X + 10, pauseButtons[0].location.Y, 2,
                        fontCredits, backColor);
                }
            }
        }

        /// <summary>
        /// Returns the gamertag of the profile signed in on the given controller, or null when none
        /// is. Callers then fall back to "Player n".
        /// </summary>
        private string gamertag(PlayerIndex player) {
            foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers) {
                if (signedInGamer.PlayerIndex == player) return signedInGamer.Gamertag;
            }
            return null;
        }

        /// <summary>
        /// In Festival of Slaughter, draws speech over living guards. Units from playerCount up to
        /// unitCount are the non-player units. An aggressive guard holding no one (holdingWho -1)
        /// calls a halt. A guard holding someone (holdingWho 0 or more) shows the capture line.
        /// </summary>
        private void guardTalks() {
            if (typeOfGame == 1) {
                for (int i = playerCount; i < unitCount; ++i) {
                    if (movePlayer[i].guard && movePlayer[i].dead != true) {
                        if (movePlayer[i].isAgressive && movePlayer[i].holdingWho == -1) {
                            drawText("Halt Murderer!", Color.White,
                            movePlayer[i].rectangle.X - 45, movePlayer[i].rectangle.Y - 25, 1,
                            fontGame, Color.White);
                        }

                        if (movePlayer[i].holdingWho >= 0) {
                            drawText("I have you now", Color.White,
                            movePlayer[i].rectangle.X - 55, movePlayer[i].rectangle.Y - 25, 1,
                            fontGame, Color.White);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs and draws the four shopkeepers' talk. A shopkeeper speaks only while isTalking is
        /// set and either more than one player is alive or the game is single player.
        /// </summary>
        private void shopkeeperTalks() {
            for (int i = 0; i < 4; ++i) {
                if (shopkeepers[i].isTalking && (!(playersLiving <= 1) || playerCount == 1)) {
                    if (playerCount > 1) {
                        // With several players, a random player index and the shopkeeper's current
                        // talkingTo value are passed through deadPlayer to pick the player spoken
                        // to. In single player, movePlayer[1] is always used. paused is passed
                        // along to TalkingMerchant.
                        shopkeepers[i].TalkingMerchant(movePlayer[deadPlayer(rand.Next(playerCount), shopkeepers[i].talkingTo)], paused);
                    }
                    else {
                        shopkeepers[i].TalkingMerchant(movePlayer[1], paused);
                    }

                    // isTalking is checked again because TalkingMerchant may have changed it. The
                    // message is only drawn when canTalk is also set.
                    if (shopkeepers[i].isTalking && shopkeepers[i].canTalk) {
                        drawText(shopkeepers[i].message, Color.Red, shopkeepers[i].messageLocation.X,
                            shopkeepers[i].messageLocation.Y, 1, fontGame, new Color(190, 190, 190));
                    }
                }
            }
        }

        /// <summary>
        /// Draws text with a shadow. backColor is drawn wordSize times, each copy one pixel lower
        /// and further right, and textColor goes on top at the last offset. Example: wordSize 2 at
        /// (10, 10) puts shadows at (10, 10) and (11, 11) and the text at (12, 12). A wordSize of 0
        /// draws plain text at (x, y).
        /// </summary>
        private void drawText(string text, Color textColor, float x, float y, int wordSize, SpriteFont font,
            Color backColor) {
            Vector2 escPos = new Vector2(x, y);
            for (int i = 0; i < wordSize; ++i) {
                spriteBatch.DrawString(font, text, escPos, backColor);
                escPos.X += 1;
                escPos.Y += 1;
            }

            spriteBatch.DrawString(font, text, escPos, textColor);
        }
    }
}
