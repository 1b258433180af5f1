/*
 * Draws the end-of-match final score screen and decides who won, and defines the enums for screen
 * states, title menu states and game modes. drawFinalScoreScreen draws the backdrop and heading,
 * then calls finalPlayerScore once per player. Each call draws that player's summary row and
 * returns whether the player is a winner. From the number of winners it picks one closing line: a
 * full tie, a single winner, a pair, or the non-winners named. The gamertag, totalScore,
 * controllersUsed, customizeSliders and scoreButtons state it reads is shared with the rest of the
 * partial Game1 class.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;


namespace Murderous_Market
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region enums
        /// <summary>
        /// Screens the game can be on; finalScore is the one drawn by drawFinalScoreScreen.
        /// </summary>
        private enum GameState
        {
            studioScreen,
            title,
            credits,
            customize,
            mainGame,
            score,
            finalScore
        }

        /// <summary>
        /// Sub-states of the title menu.
        /// </summary>
        private enum TitleButtonState
        {
            firstButtons,
            gameOptions,
            changeGameOptions,
            howToPlay,
            playerCount,
            gameSetupSpeed,
            gameType,
            customizeSet
        }

        /// <summary>
        /// Match variants; on the final screen BlackPlagueDay can change the winner message.
        /// </summary>
        private enum GameMode
        {
            murderAtMarket,
            FestivalOfSlaughter,
            BlackPlagueDay,
            NightsOfDarkness
        }
        #endregion


        #region drawingCode

        /// <summary>
        /// Rows are spaced 90 px apart from y = top + 120, and the closing line sits at top +
        /// playerCount * 90 + 140. With 4 players the rows are at 120, 210, 300 and 390, and the
        /// closing line is at 500, 20 px below where a fifth row would start.
        /// </summary>
        void drawFinalScoreScreen()
        {
            spriteBatch.Draw(creditScreen, new Rectangle(screenSize.X, screenSize.Y, screenSize.Width, screenSize.Height), Color.White);
            string[] gTags = new string[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                // A null gamertag later makes the text fall back to "Player N".
                gTags[i] = gamertag(controllersUsed[i]);
                if (gTags != null)
                {
                    if (gTags[i] != null && gTags[i].Length > 9)
                    {
                        if (gTags[i] != null)
                        {
                            // Keeps the first 9 characters: a 12-character tag gives Substring(0,
                            // 12 - 3) = Substring(0, 9).
                            gTags[i] = gTags[i].Substring(0, gTags[i].Length - (gTags[i].Length - 9));
                        }
                    }
                }
            }

            Color textOut = new Color(139, 0, 0, 255);
            Color textBack = new Color(220, 20, 60, 255);
            drawText("Final Scores:", textBack, (int)(screenSize.Right / 2.5), 30 + screenSize.Top, 4, fontCredits, textOut);
            // winners[i] lines up with player i and with gTags[i].
            List<bool> winners = new List<bool>(playerCount);
            int winnerCounter = 0;
            for (int i = 0; i < playerCount; i++)
            {
                // This call both draws player i's row and tells whether that player beats or ties
                // every other player.
                winners.Add(finalPlayerScore(i, (i * 90) + 120 + screenSize.Top));
                if (winners[i])
                {
                    winnerCounter++;
                }
            }

            // Several players can be winners at once, because equal results count as a win for
            // each of them.
            if (winnerCounter == playerCount)
            {
                drawText("It was a " + playerCount + " way tie for first.", textBack, screenSize.Right / 6, (playerCount * 90) + 140 + screenSize.Top, 3, fontCredits, textOut);
            }
            else if (winnerCounter == 1)
            {
                string message = " was the greatest murderer.";
                for (int i = 0; i < playerCount; i++)
                {
                    if (winners[i])
                    {
                        // In BlackPlagueDay, the plague wording is used unless the first customize
                        // slider is on its last option.
                        if (mode == GameMode.BlackPlagueDay && customizeSliders[0].chosenOption != customizeSliders[0].options.Count - 1)
                        {
                            message = " dealt with the plague the best.";
                        }
                        if (gTags[i] != null)
                        {
                            drawText(gTags[i] + message, textBack, screenSize.Right / 6, (playerCount * 90) + 140 + screenSize.Top, 3, fontCredits, textOut);
                        }
                        else
                        {
                            drawText("Player " + (i + 1) + message, textBack, screenSize.Right / 6, (playerCount * 90) + 140 + screenSize.Top, 3, fontCredits, textOut);
                        }
                    }
                }
            }
            else if (winnerCounter == 2)
            {
                string message = " were the greatest murderers.";
                for (int i = 0; i < playerCount; i++)
                {
                    if (winners[i])
                    {
                        // j starts at i, so each pair is seen once, from its lower index. With
                        // exactly two winners, only the earlier winner finds a later one, so one
                        // line is drawn.
                        for (int j = i; j < playerCount; j++)
                        {
                            if (i != j && winners[j])
                            {
                                if (mode == GameMode.BlackPlagueDay && customizeSliders[0].chosenOption != customizeSliders[0].options.Count - 1)
                                {
                                    message = " dealt with the plague the best.";
                                }
                                string playerOne = "Player " + (i + 1);
                                string playerTwo = ", and Player " + (j + 1);
                                if (gTags[i] != null)
                                {
                                    playerOne = gTags[i];
                                }
                                if (gTags[j] != null)
                                {
                                    playerTwo = ", and " + gTags[j];
                                }
                                drawText(playerOne + playerTwo + message, textBack, screenSize.Right / 6, (playerCount * 90) + 140 + screenSize.Top, 3, fontCredits, textOut);
                            }
                        }
                    }
                }
            }
            else
            {
                // finalPlayerScore always marks at least one winner, the player with the best
                // (roundsWon, score) pair. So this branch covers more than two winners but not
                // all, and each non-winner's line is drawn at the same position.
                for (int i = 0; i < winners.Count; i++)
                {
                    if (!winners[i])
                    {
                        if (gTags[i] != null)
                        {
                            drawText("Everyone but " + gTags[i] + " won.", textBack, screenSize.Right / 6, (playerCount * 90) + 140 + screenSize.Top, 3, fontCredits, textOut);
                        }
                        else
                        {
                            drawText("Everyone but player " + (i + 1) + " won.", textBack, screenSize.Right / 6, (playerCount * 90) + 140 + screenSize.Top, 3, fontCredits, textOut);
                        }
                    }
                }
            }

            // The dagger marks the Main Menu button: 70 px left of it, 4 px lower, sized 65 by 27.
            spriteBatch.Draw(daggerR, new Rectangle((int)(scoreButtons[0].location.X - 70), (int)scoreButtons[0].location.Y + 4, 65, 27), Color.White);
            drawText("Main Menu", scoreButtons[0].selectedColor, scoreButtons[0].location.X, scoreButtons[0].location.Y,
                2, fontCredits, scoreButtons[0].backgroundColor);
        }

        /// <summary>
        /// Draws player i's summary at yPos and returns true when i beats or ties every other
        /// player. Players are ranked by roundsWon first, and score decides only equal rounds. For
        /// example, 3 rounds with 1 point beats 2 rounds with 10 points. Two players who both have
        /// 2 rounds and 5 points each count the other, so both return true.
        /// </summary>
        bool finalPlayerScore(int i, int yPos)
        {
            // Despite its name, this counts the other players that i beats or ties.
            int otherPlayersWithHigherScores = 0;

            string endTag = " points total.";
            string st = "s";
            // Singular wording: a score of 1 reads "1 point total." and roundsWon of 1 reads "1
            // round".
            if (totalScore[i].score == 1)
            {
                endTag = " point total.";
            }
            if (totalScore[i].roundsWon == 1)
            {
                st = "";
            }

            string gTag = gamertag(controllersUsed[i]);
            if (gTag != null)
            {
                if (gTag.Length > 9)
                {
                    if (gTag != null)
                    {
                        // Same 9-character cut as on the final screen, so rows and closing line
                        // show matching tags.
                        gTag = gTag.Substring(0, gTag.Length - (gTag.Length - 9));
                    }
                }
            }

            if (gTag != null)
            {
                drawText(gTag + " won " + totalScore[i].roundsWon + " round" + st + ", and got " + totalScore[i].score + endTag, new Color(220, 20, 60, 255), screenSize.Right / 6, yPos, 2, fontCredits, new Color(139, 0, 0, 255));
            }
            else
            {
                drawText("Player " + (i + 1) + " won " + totalScore[i].roundsWon + " round" + st + ", and got " + totalScore[i].score + endTag, new Color(220, 20, 60, 255), screenSize.Right / 6, yPos, 2, fontCredits, new Color(139, 0, 0, 255));
            }

            for (int j = 0; j < playerCount; j++)
            {
                if (j != i)
                {
                    if (totalScore[i].roundsWon > totalScore[j].roundsWon)
                    {
                        otherPlayersWithHigherScores++;
                    }
                    else if (totalScore[i].roundsWon == totalScore[j].roundsWon)
                    {
                        if (totalScore[i].score >= totalScore[j].score)
                        {
                            otherPlayersWithHigherScores++;
                        }
                    }
                }
            }
            // True only when every one of the playerCount - 1 others was beaten or tied.
            return otherPlayersWithHigherScores == playerCount - 1;
        }

        #endregion
    }
}
