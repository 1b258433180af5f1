using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Murderous_Market
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void drawDarkness()//creating nights of darkness
        {
            if (!night)
            {
                nightApproaching(50, 80, 0);
                nightApproaching(30, 50, 1);
                nightApproaching(10, 30, 2);
                nightApproaching(0, 10, 3);
            }
            if (!(dayLeft >= totalDarkness && dayLeft < (lengthOfNight - totalDarkness)))//if it is nighttime, draw darkness
                spriteBatch.Draw(phaseOfNight[4], new Rectangle(screenSize.Left, screenSize.Top + borderRegion, screenSize.Right, screenSize.Bottom - (borderRegion * 2) + (adjustOverscan / 5)), Color.White);
            if (night && (dayLeft <= lengthOfNight - totalDarkness && dayLeft >= totalDarkness))//when it should be Daytime, then draw light
            {
                if (night && dayLeft == lengthOfNight - totalDarkness)
                {
                    dayLeft = dayLeft - 180;
                }
                spriteBatch.Draw(phaseOfNight[3], new Rectangle(screenSize.Left, screenSize.Top + borderRegion, screenSize.Right, screenSize.Bottom - (borderRegion * 2) + (adjustOverscan / 5)), Color.White);
            }
        }

        private void nightApproaching(int startTime, int endTime, int phase)
        {
            if ((dayLeft < lengthOfNight - totalDarkness - startTime && dayLeft >= lengthOfNight - totalDarkness - endTime)
                || (dayLeft >= totalDarkness + startTime && dayLeft < totalDarkness + endTime))//If night is approaching or leaving draw a darker shade.
                spriteBatch.Draw(phaseOfNight[phase], new Rectangle(screenSize.Left, screenSize.Top + borderRegion, screenSize.Right, screenSize.Bottom - (borderRegion * 2) + (adjustOverscan / 5)), Color.White);
        }
        /// <summary>
        /// Does colision checking
        /// </summary>
        /// <param name="a">A target rectangle</param>
        /// <param name="b">An intercepting rectangle</param>
        public Boolean UnitColision(Rectangle a, Rectangle b)
        {
            return (a.Left <= b.Right &&//Colision able to gve left right up down
                    a.Right >= b.Left &&
                    b.Top <= a.Bottom && 
                    b.Bottom >= a.Top);
        }
        /// <summary>
        /// This is similiar to UnitColision.
        /// The numbers given are what direction a person is looking in 0 - 7. The numbers go across the top row left to right and it then goes right to left (0-2), then top to bottom down the
        /// left side (3, 5), the center (4 being 4, unless it is -1) and returning back up the right side (6, 7). -1 is returned if nothing is close.
        /// </summary>
        /// <param name="focus">The unit who is being seen</param>
        /// <param name="watcher">The unit who is seeing</param>
        /// <param name="distance">How close you need to be</param>
        public int NearbyUnit(Rectangle focus, Rectangle watcher, int distance)//a checks others b, left and right can only compare hortizonally focuses only on the side except when the two guys are on top of each hotherh
        {
            if (watcher.Bottom >= focus.Top - distance && watcher.Bottom <= focus.Top + 7)//checks if they are able to colide, helps to make this much more efficent
            {//basic instruction for the up direction
                if (watcher.Right >= focus.Left - distance && watcher.Right <= focus.Left + 5)
                    return 7;
                else if (watcher.Right > focus.Left + 5 && watcher.Left < focus.Right - 5)//focus is directly in front of you
                    return 0;
                else if (watcher.Left >= focus.Right - 5 && watcher.Left < focus.Right + distance)
                    return 1; 
            }                                                                                               //horizonal detection
            else if (watcher.Bottom > focus.Top + 7 && watcher.Top < focus.Bottom - 7)// bottom of watcher to top of focus plus some space for error, and top of watcher to bottom of focus with some error subtracted
            {
                if (watcher.Center.X >= focus.Left - distance && watcher.Center.X < focus.Center.X)
                    return 6;
                else if (watcher.Center.X >= focus.Center.X && watcher.Center.X < focus.Right + distance)
                    return 2;
            }
            else if (watcher.Top >= focus.Bottom - 7 && watcher.Top <= focus.Bottom + distance)
            {//basic instruction for the down direction
                if (watcher.Right >= focus.Left - distance && watcher.Right <= focus.Left + 5)
                    return 5;
                else if (watcher.Right > focus.Left + 5 && watcher.Left < focus.Right - 5)//focus is directly in front of you
                    return 4;
                else if (watcher.Left >= focus.Right - 5 && watcher.Left < focus.Right + distance)
                    return 3;
            }
                        
            return -1;
        }
        
        private void IsStabbing(int player)//player 1-4 detecting
        {
            if (movePlayer[player].held)
                movePlayer[player].stabTime = 0;
            if (movePlayer[player].stabTime > 10 && !movePlayer[player].dead)//checking to see if a dagger hit someone
            {
                for (int i = 0; i < unitCount; i++)
                {
                    if (i != player && (movePlayer[i].outfitNumber != 1 || movePlayer[i].abilityLength <= 0))
                    {
                        if (UnitColision(movePlayer[player].stabBox, movePlayer[i].rectangle) && !movePlayer[i].dead)
                            Killed(i, player);
                    }
                }
            }
        }
        private void Killed(int killed, int player)
        {//if someone is killed
            if (movePlayer[player].isWerewolf)
                gameSounds.PlayCue("Skull_Cracki");
            else
                gameSounds.PlayCue("knifestab");
            movePlayer[killed].dead = true; //sets the person to drawn dead and ensures that the person will not be stabbed again
            if ((typeOfGame == 1 || typeOfGame == 2) && killed < playerCount)
                while (dagger[killed].daggersLeft > 0)
                {
                    dagger[killed].position.X = movePlayer[killed].rectangle.X;
                    dagger[killed].position.Y = movePlayer[killed].rectangle.Y;
                    dagger[killed].knifeSpin = 0;
                    dagger[killed].daggerStopped(dagger, playerCount, this.mapChoice, riverMap, planter);
                    dagger[killed].daggersLeft--;
                }


            if (typeOfGame == 1 && movePlayer[killed].held)
                for (int i = playerCount; i < this.unitCount; i++)
                    if (movePlayer[i].holdingWho == killed)
                        movePlayer[i].holdingWho = -1;
            if (typeOfGame == 1 || typeOfGame == 3 && night)
                noticeDead(killed);
            score(player, killed);
        }
        private void noticeDead(int i)//this is how the adults and children react when a person dies, night of darkness stuff
        {
            int p = playerCount;

            if (typeOfGame == 3 && playerCount == 1)
                p = 2;

            for (int z = p; z < this.unitCount; z++)//goes through the people you could know are alive, so it doesn't add players (if 1 is a player)
            {
                if (!movePlayer[z].dead)//you need to find everyone who is not dead to check which ones shouldn't run and which ones should run
                    if (movePlayer[i].outfitNumber == 2 && movePlayer[i].abilityLength == 119)//ensures that the person is in the middle of a killing, only run and run once
                    {
                        movePlayer[z].scaredRun = false;
                        movePlayer[z].scared = NearbyUnit(movePlayer[i].rectangle, movePlayer[z].rectangle, 120); //+20 because werewolf is faster and can do an area assult//If a part of rectangle is in the killers radius of killing radius, if it is scared is true. Distance tells how far a person runs away towards (as measured by number of pixeles
                    }
                    else if (!movePlayer[z].guard)//done for children, and basically ordinary villagers
                    {
                        movePlayer[z].scaredRun = true;
                        movePlayer[z].scared = NearbyUnit(movePlayer[i].rectangle, movePlayer[z].rectangle, 100);
                    }
                    else//For hunters and guards, the adults who know of the work place beastiality
                        movePlayer[z].agressive = NearbyUnit(movePlayer[i].rectangle, movePlayer[z].rectangle, 90);
            }
        }
        private void score(int player, int i)//checks who gets what score
        {
            if (typeOfGame == 0 && playerCount == 1 && movePlayer[i].dead && i > 2)
            {//adds more score depending on how much time you have left if you kill a person
                movePlayer[player].score++;
                timeLeft-=15;
            }

            if (movePlayer[i].dead && !movePlayer[i].isPlayer && !movePlayer[i].isWerewolf)
            {
                if (typeOfGame == 0 && playerCount > 1)
                    movePlayer[player].score = movePlayer[player].score - 2;//removes score for wrong kills
                else if (typeOfGame == 3 && !movePlayer[player].isWerewolf)
                    movePlayer[player].score -= 1;
                else if (typeOfGame == 1 || typeOfGame == 3 && movePlayer[player].isWerewolf)
                    movePlayer[player].score += 1;//adding more points to the player
                else if (typeOfGame == 2)//if it is the black plague day, then add or remove points for this specific stuff, stuff has to be injected for this whole night to consider it dead
                {
                    if (movePlayer[i].infected && !movePlayer[i].plagued)//kills someone infected that is not a plague bearer
                        movePlayer[player].score += 1;
                    else if (movePlayer[i].plagued)//kills a plague bearer (before they turn into a plague werewolf)
                        movePlayer[player].score = movePlayer[player].score + 2;
                    else//kills someone healthy or a plague werewolf ( which made the stabbers infected)
                        movePlayer[player].score -= 1;
                }
            }
            else if ((movePlayer[i].dead && (movePlayer[i].isPlayer || movePlayer[i].isWerewolf)))//this is the extra points based on what happens to the character.
            {
                if (typeOfGame == 0)
                    movePlayer[player].score = movePlayer[player].score + 15;
                if (typeOfGame == 1)
                    movePlayer[player].score = movePlayer[player].score + 10;
                if (typeOfGame == 2)
                {
                    if (movePlayer[i].infected)
                        movePlayer[player].score = movePlayer[player].score + 5;
                    else
                        movePlayer[player].score = movePlayer[player].score - 5;
                }
                if (typeOfGame == 3)
                {
                    if (!movePlayer[player].isWerewolf)
                    {
                        if (movePlayer[i].isWerewolf)
                            movePlayer[player].score = movePlayer[player].score + 30;
                        else
                            movePlayer[player].score = movePlayer[player].score - 10;
                    }
                    else
                        movePlayer[player].score = movePlayer[player].score + 5;
                }
            }

        }

        private int deadPlayer(int murdererChosen, int talkingMurderer)//for murderous market
        {
            //checks the entire round to make sure noone is stabbed when two guns.
            if (movePlayer[murdererChosen].dead || murdererChosen == talkingMurderer)
            {
                breakInf++;
                if (breakInf == 200)
                {
                    breakInf = 0;
                    return talkingMurderer + 1;
                }
                else
                    return deadPlayer(rand.Next(playerCount), talkingMurderer);
            }
            else
            {
                breakInf = 0;
                return murdererChosen;
            }
        }

        public List<int> RandomLess(int timesNeeded, List<int> previousChoices, int highestNumber)//creates a number of semi random numbers based on four requirements, times needed, a list to initialize it, the hightest number?
        {
            int button;
            if (timesNeeded > 0)
            {
                button = rand.Next(highestNumber);
                while (previousChoices.Contains(button))
                    button = rand.Next(highestNumber);
                previousChoices.Add(button);
                RandomLess(timesNeeded - 1, previousChoices, highestNumber);
            }
            return previousChoices;
        }

        //draw functions:

        private void drawScoreScreen()
        {//draws some dead people to the left and right of the score button
            spriteBatch.Draw(this.creditScreen, new Rectangle(this.screenSize.X, this.screenSize.Y, this.screenSize.Width, this.screenSize.Height), Color.White);
            drawText("Scores:", Color.Crimson, (int)(this.screenSize.Right / 2.2), this.screenSize.Top + 30, 4, this.fontCredits, Color.DarkRed);
            if (this.typeOfGame == 2)//draw black plague messages
            {
                int xPos = this.screenSize.Right / 7 - 65;
                int yPos = this.screenSize.Top + 120;
                if (this.blackPlagueWins == 0)
                    this.drawText("The healthy members of society ensured their own continued health.", Color.Crimson, xPos, yPos, 2, this.fontCredits, Color.DarkRed);
                else if (this.blackPlagueWins == 1)
                    this.drawText("Neither the plague bearers nor the healthy were able to triumph in time.", Color.Crimson, xPos, yPos, 2, this.fontCredits, Color.DarkRed);
                else
                    this.drawText("The plague bearers managed to spread disease to the whole community.", Color.Crimson, xPos, yPos, 2, this.fontCredits, Color.DarkRed);
            }
            if (this.playerCount > 1)
            {//if there are more than one player, draw their scores and gametags
                string[] guys = new string[this.playerCount];
                for (int i = 0; i < this.playerCount; i++)
                {//saves the gamtetag so that when the inputs are gone, they are not, this works only because of the THIS._______ function
                    guys[i] = this.gamertag(controllersUsed[i]);
                }
                for (int i = 0; i < this.playerCount; i++)
                {
                    int yPos;
                    if (this.typeOfGame != 2)
                        yPos = i * 105 + 120 + screenSize.Top;//where to draw score
                    else
                        yPos = i * 105 + 210 + screenSize.Top;
                    this.PostPlayerScore(i, yPos, new Vector2(this.screenSize.Left - 10, yPos - 75), guys[i]); //set to display the score, yPos is where to draw it, x Pos is where to draw the guy

                    //posting some dead guys on the side
                }
            }
            else//drawing score for one player functions
            {
                if (this.typeOfGame == 0)
                    this.OnePlayerMurderosMarket();
                if (this.typeOfGame == 1)
                    this.OnePlayerFestivalOfSlaugther();
                if (this.typeOfGame == 2)
                    this.PlayerBlackPlagueScore(); //can only be done with one player, black plague
                if (this.typeOfGame == 3)
                    this.PlayerNightsOfDarknessScore();
            }
            if (customizeSliders[0].chosenOption != 0)//using rounds less than 4
            {
                int rounds = customizeSliders[0].chosenOption + 1;
                if (customizeSliders[0].chosenOption == customizeSliders[0].options.Count - 1)
                    rounds = 4;
                this.scoreButtons[1].word = "Play Round: " + roundNumber + "/" + rounds;
                if (this.roundNumber == rounds)
                    this.scoreButtons[1].word = "Final Round";
                if (this.roundNumber > rounds)
                    this.scoreButtons[1].word = "Final Scores";
            }

            scoreButtons[0].drawButtons(this.spriteBatch, this.scoreButtons);//draws the button at the bottom (play again)
        }

        //drawing score for one player functions
        private void OnePlayerMurderosMarket()
        {
            string timeLeftText = "";
            string singularOrNot = " innocent civilians";
            if (timeLeft > 0)
                timeLeftText = " and took out your target with " + this.timeLeft + " seconds left.";
            else
                timeLeftText = " and then time ran out.";
            if (movePlayer[0].score == 1)
                singularOrNot = " innocent civilian";
            this.drawText("You killed " + movePlayer[0].score + singularOrNot + timeLeftText, Color.Crimson, this.screenSize.X + 80, this.screenSize.Top + 120, 2, this.fontCredits, Color.DarkRed);
        }
        private void OnePlayerFestivalOfSlaugther()
        {
            string timeLeftText;
            string singularOrNot = " people";
            if (timeLeft > 0)
                timeLeftText = " with " + this.timeLeft + " seconds to spare!";
            else
                timeLeftText = " before time ran out.";
            if (movePlayer[0].score == 1)
                singularOrNot = " person";
            this.drawText("You killed " + movePlayer[0].score + singularOrNot + timeLeftText, Color.Crimson, this.screenSize.Right / 7, this.screenSize.Top + 120, 2, this.fontCredits, Color.DarkRed);
        }
        private void PlayerBlackPlagueScore()
        {
            string timeLeftText = "";
            string singularOrNot = " points";
            string singularOrNot2 = " people's lives.";
            if (this.blackPlagueWins == 0)
            {//checks to see if he won, and prints win or loss line accordingly (based on which team won) then post his score
                int savedPlayers = 0;
                for (int i = 0; i < this.unitCount; i++)
                    if (!this.movePlayer[i].infected && !this.movePlayer[i].dead)
                        savedPlayers++;
                if (savedPlayers == 1)
                    singularOrNot2 = " person's life.";
                timeLeftText = " and saved " + savedPlayers + singularOrNot2;
            }
            else if (this.blackPlagueWins == 1)
                timeLeftText = " before time ran out.";
            else
                timeLeftText = " before becoming sick.";
            if (this.movePlayer[0].score == 1)
                singularOrNot = " point";
            this.drawText("You got " + this.movePlayer[0].score + singularOrNot + timeLeftText, Color.Crimson, this.screenSize.Right / 7, this.screenSize.Top + 210, 2, this.fontCredits, Color.DarkRed);
        }
        private void PlayerNightsOfDarknessScore()
        {
            string singularOrNot = " points";
            string singularOrNot2 = " people's lives.";
            if (movePlayer[werewolfNumb].dead)
            {
                int countAlive = 1;
                for (int i = 2; i < this.unitCount; i++)
                    if (!movePlayer[i].dead)
                        countAlive++;
                if (countAlive == 1)
                    singularOrNot2 = " person's life.";
                if (this.movePlayer[0].score == 1)
                    singularOrNot = " point";
                this.drawText("You killed the Werewolf, got " + this.movePlayer[0].score + singularOrNot + " and saved " + countAlive + singularOrNot2, Color.Crimson, this.screenSize.Right / 7, this.screenSize.Top + 210, 2, this.fontCredits, Color.DarkRed);
            }
            else
            {
                string timeLeftText = "";
                string singularOrNot3 = " villagers were eaten";
                int countDead = 0;
                for (int i = 2; i < this.unitCount; i++)
                    if (movePlayer[i].dead)
                        countDead++;
                if (this.timeLeft == 0)
                    timeLeftText = " before time ran out.";
                else
                    timeLeftText = " before you were eaten as well.";
                if (countDead == 1)
                    singularOrNot3 = " villager was eaten";
                this.drawText(countDead + singularOrNot3 + timeLeftText, Color.Crimson, this.screenSize.Right / 7, this.screenSize.Top + 210, 2, this.fontCredits, Color.DarkRed);
            }
        }
        private void PostPlayerScore(int i, int yPos, Vector2 left, string playerName)
        {//where i is the player of intrest's number, and yPos is where to draw this number texture2d left is so that it can appear to the left of them :P.
            int placing = 0;
            string quip = "";
            string winner = ".";
            string his = " his ";
            if (!this.movePlayer[i].male)
                his = " her ";
            if (this.typeOfGame == 0)
                quip = this.quipForMurderousMarketDay(i, his);//quips for murderous market day
            else if (this.typeOfGame == 1)
                quip = this.quipForFestivalOfSlaughter(i, his);//quips for festival of the slaughter
            else if (this.typeOfGame == 2)
                quip = this.quipForBlackPlagueDay(i, his);//quips for black plague day
            else if (this.typeOfGame == 3)
                quip = this.quipForNightsOfDarkness(i, his);//quips for nights of darkness
            for (int z = 0; z < playerCount; z++)//checks to see if he won; how: cheaks to see if he got the highest score and then if he won displays that he won next to his score
                if (this.movePlayer[i].score >= this.movePlayer[z].score)
                    placing++;
            if (this.customizeSliders[0].chosenOption != 0)
            {
                if (!this.totalScore[i].scoreAdded)
                    this.totalScore[i].addScore(this.movePlayer[i].score);
                if (placing == playerCount)
                {
                    if (!this.totalScore[i].winAdded)
                        this.totalScore[i].addWin();
                    winner = " and won round " + (roundNumber - 1) + ".";
                }
            }
            else
            {
                if (placing == playerCount)
                    winner = " and won.";
            }
            Rectangle drawSkin = new Rectangle((int)left.X, (int)left.Y, 160, 181);
            if (movePlayer[i].infected && !movePlayer[i].plagued || typeOfGame == 0 && movePlayer[i].shadeNumber == 1)
                spriteBatch.Draw(movePlayer[i].Outfit[15], drawSkin, Color.White);
            else if (movePlayer[i].plagued)
                spriteBatch.Draw(movePlayer[i].Outfit[20], drawSkin, Color.White);
            else if (movePlayer[i].isWerewolf)
                spriteBatch.Draw(movePlayer[i].WerewolfSkins[4], drawSkin, Color.White);
            else
                spriteBatch.Draw(movePlayer[i].Outfit[10], drawSkin, Color.White);



            string singOrNormal = " points, ";
            if (movePlayer[i].score == 1 || movePlayer[i].score == -1)
                singOrNormal = " point, ";

            Color ifWon = Color.Crimson;//sets the color of the text if it was a crimson dude or someone in gold
            if (placing == playerCount)
                ifWon = Color.Gold;
            if (playerName != null)
            {
                if (playerName.Length > 9)//trimms the name if it is too long
                    playerName = playerName.Substring(0, playerName.Length - (playerName.Length - 9));
                this.drawText("With " + movePlayer[i].score + singOrNormal + playerName + quip + winner, ifWon, this.screenSize.Right / 7, yPos, 2, this.fontTitle, Color.DarkRed);//draw where they got their score (uses draw on top of rectangle with large moves to center it)
            }
            else
                this.drawText("With " + movePlayer[i].score + singOrNormal + "player " + (i + 1) + quip + winner, ifWon, this.screenSize.Right / 7, yPos, 2, this.fontTitle, Color.DarkRed);//draw where they got their score (uses draw on top of rectangle with large moves to center it)
        }

        private string quipForMurderousMarketDay(int i, string his)
        {
            string quip = "";
            if (this.movePlayer[i].score < -10)
                quip = " was a horrible person";
            else if (this.movePlayer[i].score < -4 && this.movePlayer[i].score >= -10)
                quip = " missed" + his + "target many times";
            else if (this.movePlayer[i].score < 5 && this.movePlayer[i].score >= -4 && this.movePlayer[i].score != 0)
                quip = " was a little misguided";
            else if (this.movePlayer[i].score == 0)
                quip = " did not do much of anything";
            else if (this.movePlayer[i].score < ((this.playerCount - 1) * 7) && this.movePlayer[i].score >= 5)
                quip = " found" + his + "mark eventually";
            else if (this.movePlayer[i].score >= ((this.playerCount - 1) * 7) && this.movePlayer[i].score < ((this.playerCount - 1) * 15))
                quip = " kept" + his + "head in the game";
            else if (this.movePlayer[i].score == ((this.playerCount - 1) * 15))
                quip = " was an expert assassin";
            return quip;
        }
        private string quipForFestivalOfSlaughter(int i, string his)
        {
            string quip;
            if (this.movePlayer[i].score == 0)
                quip = " decided to pick flowers instead";
            else if (this.movePlayer[i].score < 10 && this.movePlayer[i].score > 0)
                quip = " forgot about the other murderers";
            else if (this.movePlayer[i].score <= 15 && this.movePlayer[i].score >= 10)
                quip = " started to get the blood flowing";
            else if (this.movePlayer[i].score > 15 && this.movePlayer[i].score < 25)
                quip = " painted the ground red";
            else if (this.movePlayer[i].score < 50 && this.movePlayer[i].score >= 25)
                quip = " cleared the streets";
            else
                quip = " killed everything that moved";
            return quip;
        }
        private string quipForBlackPlagueDay(int i, string his)
        {
            string quip = "";
            if (!this.movePlayer[i].infected && !this.movePlayer[i].dead)
            {
                if (this.movePlayer[i].score < 10)
                    quip = " killed" + his + "healthy neighbors";
                else if (this.movePlayer[i].score == 10)
                    quip = " hid in a corner until the plague went away";
                else if (this.movePlayer[i].score > 10 && this.movePlayer[i].score <= 20)
                    quip = " killed a few plague carriers";
                else if (this.movePlayer[i].score > 20 && this.movePlayer[i].score <= 30)
                    quip = " kept healthy and fit by stopping an epidemic";
                else if (this.movePlayer[i].score > 30 && this.movePlayer[i].score <= 40)
                    quip = " is now an honorary doctor";
                else
                    quip = " claimed more lives than the disease did";
            }
            else//if they are dead or infected (but a plague dude and not an animal)
            {
                if (!this.movePlayer[i].infected && this.movePlayer[i].dead)
                    quip = " was stabbed in the back by a false friend";
                else if (this.movePlayer[i].infected && !this.movePlayer[i].plagued)
                {
                    if (this.movePlayer[i].score <= 0 && !this.movePlayer[i].dead)
                        quip = " was counterproductive but almost survived";
                    else if (this.movePlayer[i].score > 0 && this.movePlayer[i].score <= 5)
                        quip = " was found by the sick while hiding";
                    else if (this.movePlayer[i].score <= 5 && this.movePlayer[i].dead)
                        quip = " was kindly put out of" + his + "misery";
                    else if (this.movePlayer[i].score > 5 && this.movePlayer[i].score <= 15)
                        quip = " fell ill while killing plague carriers";
                    else if (this.movePlayer[i].score > 15 && this.movePlayer[i].score <= 25)
                        quip = " put up a good fight, but grew weary";
                    else
                        quip = " was a true hero till the end";
                }
                else//they are a plague bearer (or perhaps a standard player infected).
                {
                    if (this.movePlayer[i].score <= 5)
                        quip = " was bad in sickness and in health";
                    else if (this.movePlayer[i].score > 5 && this.movePlayer[i].score <= 15)
                        quip = " did not do all that much";
                    else if (this.movePlayer[i].score > 15 && this.movePlayer[i].score <= 35)
                        quip = " contributed to" + his + "side";
                    else if (this.movePlayer[i].score > 35 && this.movePlayer[i].score <= 50)
                        quip = " was a force to be reckoned with";
                    else if (this.movePlayer[i].score > 50 && this.movePlayer[i].score <= 65)
                        quip = " was a natural disaster";
                    else
                        quip = " spread disease through the whole kingdom";
                }
            }
            return quip;
        }
        private string quipForNightsOfDarkness(int i, string his)
        {
            string quip = "";
            if (!this.movePlayer[i].isWerewolf && this.movePlayer[i].dead)
            {
                if (this.movePlayer[i].score <= -15 && this.movePlayer[i].male)//if it is a male and they died
                    quip = " the townspeople rejoiced when he died";
                else if (this.movePlayer[i].score <= -15 && !this.movePlayer[i].male)
                    quip = " the townspeople rejoiced when she died";
                else if (this.movePlayer[i].score > -15 && this.movePlayer[i].score <= -5)
                    quip = " saw a beast in everyone";
                else if (this.movePlayer[i].score > -5 && this.movePlayer[i].score <= -2)
                    quip = " found out the hard way who the Werewolf was";
                else if (this.movePlayer[i].score == -1)
                    quip = " made one to many mistakes";
                else
                    quip = " sat in the street waiting for death";
            }
            else
                if (!this.movePlayer[i].isWerewolf && !this.movePlayer[i].dead)
                {
                    if (this.movePlayer[i].score <= -10)
                        quip = " was worse than the Werewolf";
                    else if (this.movePlayer[i].score > -10 && this.movePlayer[i].score <= 0)
                        quip = " killed in harmony with the Werewolf";
                    else if (this.movePlayer[i].score > 0 && this.movePlayer[i].score <= 6)
                        quip = " was lucky they had friends";
                    else if (this.movePlayer[i].score > 6 && this.movePlayer[i].score <= 9)
                        quip = " made a few mistakes and survived";
                    else if (this.movePlayer[i].score == 10)
                        quip = " never left the lamp post's side";
                    else if (this.movePlayer[i].score > 10 && this.movePlayer[i].score <= 20)
                        quip = " killed half the town to find the Werewolf";
                    else if (this.movePlayer[i].score > 20 && this.movePlayer[i].score <= 27)
                        quip = " killed the beast at a high price";
                    else if (this.movePlayer[i].score > 27 && this.movePlayer[i].score <= 35)
                        quip = " Found that the ends justified the means";
                    else if (this.movePlayer[i].score > 35 && this.movePlayer[i].score <= 39)
                        quip = " will be knighted for" + his + "heroic deeds";
                    else
                        quip = " henceforth shall be known as Beowulf";

                }
                else
                {
                    if (this.movePlayer[i].isWerewolf)//quips for the Werewolf, the last three ifs are for a high score expert
                    {
                        if (this.movePlayer[i].score == 0)
                            quip = " was the worst Wolf ever";
                        else if (this.movePlayer[i].score > 0 && this.movePlayer[i].score <= 7)
                            quip = " ate just enough to be content";
                        else if (this.movePlayer[i].score > 7 && this.movePlayer[i].score <= 15)
                            quip = " made" + his + "wolf kind proud";
                        else if (this.movePlayer[i].score > 15 && this.movePlayer[i].score <= 25)
                            quip = " will be remembered by the town forever";
                        else if (this.movePlayer[i].score > 25 && this.movePlayer[i].score <= 40)
                            quip = " feasted like a cannibal king";
                        else if (this.movePlayer[i].score > 40 && this.movePlayer[i].score <= 50)
                            quip = " left a dead town in" + his + "wake";
                        else
                            quip = " was the deadliest Werewolf in the world";
                    }
                }
            return quip;
        }
    }
}
