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
    /// <summary>
    /// A shopkeeper placed in one of four wall corners who, while not paused, builds a single hint
    /// about the target.
    /// </summary>
    class ShopKeeper
    {
        public Texture2D looks = null; //what the shopkeeper looks like while not talking
        public int looksNumber;
        public int talkNumber;
        public Rectangle rectangle;
        public bool isTalking = false; //when the shopkeeper is talking
        public bool canTalk = true; //if the shopkeeper can talk or not (used so that when the dagger player needs the dagger, then it is picked up, if shopkeeper is talking then they can't say where the murderer is)
        public bool isTop; //whether or nto the shopkeeper is a top or bottom shopkeeper
        public bool isLeft; //whether or not the shopkeeper is a left or right shopkeeper
        public int messageNumber;
        public string message = "";
        public Vector2 messageLocation;
        public Rectangle screenSize; //has all the information about the locations of the walls 
        public int timeLeft = 0; //time left on message
        public int chatTime = 60; //default length of a shopkeeper talking
        public int talkingTo = -1; //keeps track ofthe shopkeeper through the dagger passing
        public int totalTalkTime = 0; //keeps track of the total time the shopkeeper has talked to determine whether to go into a hiding mode

        /// <summary>
        /// A constructor giving the shopkeeper a face
        /// </summary>
        /// <param name="looksNumber">Index of the look the shopkeeper wears</param>
        /// <param name="messageNumb">Which kind of message the shopkeeper says</param>
        /// <param name="isLeft">Whether the shopkeeper stands on the left</param>
        /// <param name="isTop">Whether the shopkeeper stands at the top</param>
        /// <param name="screenSize">Has all the information about the locations of the walls</param>
        /// <param name="overscan">Has the same information as screenSize, but in a single number</param>
        public ShopKeeper(int looksNumber, int messageNumb, bool isLeft, bool isTop, Rectangle screenSize, int overscan)
        {
            this.looksNumber = looksNumber;
            // The talking look sits four slots after the still look, so look 1 talks with look 5.
            talkNumber = looksNumber + 4;
            looks = null;
            isTalking = false;
            canTalk = true;
            this.isTop = isTop;
            this.isLeft = isLeft;
            messageNumber = messageNumb;
            message = "";
            timeLeft = 0;
            chatTime = 60;
            talkingTo = -1;
            totalTalkTime = 0;
            
            // This must stay after isTop and isLeft are assigned, since placement reads both.
            adjustLocations(screenSize, overscan); //sets up all the distances for the walls
        }

        /// <summary>
        /// Sets the consumers look
        /// </summary>
        /// <param name="looks">All the consumers looks</param>
        /// <returns>Returns a consumer look</returns>
        public Texture2D setOutfit(List<Texture2D> looks)
        {
            // looksNumber must be a valid index into the list, or this throws. The chosen texture
            // is both stored and returned.
            return this.looks = looks[looksNumber]; //sets it to a consumer's look
        }

        /// <summary>
        /// Collision detection for the wall and positions the shopkeeper along it appropriately
        /// </summary>
        /// <param name="screenSize">Size of the screen (all the walls' locations)</param>
        /// <param name="overScan">Same information as screenSize, but in a single number</param>
        public void adjustLocations(Rectangle screenSize, int overScan)
        {
            this.screenSize = screenSize;
            if (isTop) //if the wall is at the top, then put them above that wall
            {
                // The 132-tall sprite sits 27 below the top wall. The message goes a fifth of
                // Right across, one pixel under the wall.
                rectangle = new Rectangle(0, screenSize.Top + 27, 140, 132);
                messageLocation = new Vector2(this.screenSize.Right / 5, this.screenSize.Y + 1);
            }
            else //if the wall is at the bottom, then put them below that wall
            {
                // Bottom - 162 leaves 30 pixels under the 132-tall sprite, so Bottom 720 gives Y
                // 558 and a lower edge at 690.
                rectangle = new Rectangle(0, screenSize.Bottom - 162, 140, 132);
                messageLocation = new Vector2(this.screenSize.Right / 5, this.screenSize.Bottom - 30);
            }

            if (isLeft) //if the wall is at the left, then put them next to it on the left
            {
                rectangle.X = screenSize.Left + 180;
            }
            else //if the wall is at the right, then put them next to it on the right
            {
                // Overscan is subtracted only on the right side. With the 140-wide sprite, the
                // right edge stops 90 + overscan short of Right.
                rectangle.X = screenSize.Right - 230 - overScan;
            }
        }

        /// <summary>
        /// Makes the shopkeeper say messages about the players and the murderer pertaining to the murderer spotted message
        /// </summary>
        /// <param name="target">The soon to be victim</param>
        /// <param name="paused">Stops the shopkeeper from talking</param>
        public void TalkingMerchant(Person target, bool paused)
        {
            if (!paused)
            {
                // timeLeft counts down on every unpaused call, talking or not, so it goes below
                // zero. Nothing here sets isTalking back to true.
                if ((--timeLeft) <= 0) //little check to stop the speaking if the shopkeeper(s) should not be speaking anymore
                {
                    isTalking = false;
                }

                // Once set, the message is never cleared here, so it keeps its first wording until
                // other code empties it.
                if (message.Length == 0) //makes sure the shopkeeper isn't stuttering
                {
                    if (messageNumber == 0) //if the talking merchant is using a message about target
                    {
                        // The thirds come from Bottom and Right by integer division, so Right 1280
                        // splits at 426 and 853. A centre lying exactly on a split falls in the
                        // middle band.
                        if (target.rectangle.Center.Y < screenSize.Bottom / 3)
                        {
                            if (target.rectangle.Center.X < screenSize.Right / 3)
                            {
                                message = " I've heard that there's a murderer in the North-West part of town";
                            }
                            else if (target.rectangle.Center.X > screenSize.Right * 2 / 3)
                            {
                                message = " I've heard that there's a murderer in the North-East part of town";
                            }
                            else
                            {
                                message = " I've heard that there's a murderer in the Northern center of town";
                            }
                        }
                        else if (target.rectangle.Center.Y > screenSize.Bottom * 2 / 3)
                        {
                            if (target.rectangle.Center.X < screenSize.Right / 3)
                            {
                                message = " I've heard that there's a murderer in the South-West part of town";
                            }
                            else if (target.rectangle.Center.X > screenSize.Right * 2 / 3)
                            {
                                message = " I've heard that there's a murderer in the South-East part of town";
                            }
                            else
                            {
                                message = " I've heard that there's a murderer in the Southern center of town";
                            }
                        }
                        else
                        {
                            if (target.rectangle.Center.X < screenSize.Right / 3)
                            {
                                message = " I've heard that there's a murderer in the Western center of town";
                            }
                            else if (target.rectangle.Center.X > screenSize.Right * 2 / 3)
                            {
                                message = " I've heard that there's a murderer in the Eastern center of town";
                            }
                            else
                            {
                                message = " I've heard that there's a murderer in the center of town";
                            }
                        }
                    }
                    else if (messageNumber == 1) //if this is the murderer clothing talking merchant
                    {
                        // This branch always yields a non-empty message, because a colour is
                        // always returned.
                        message = "          I've heard a murder is wearing a " + isMurdererBody(target.outfitNumber, target.shadeNumber) + " outfit";
                    }
                    else if (messageNumber == 2) //if this is the full sentence talking merchant
                    {
                        // An outfitNumber outside 0 to 5 leaves the message empty, so it is
                        // rebuilt on the next call.
                        if (target.outfitNumber == 0) //if dressed as a ninja
                        {
                            message = "   I've been informed that a murderer is dressed as a ninja";
                        }
                        if (target.outfitNumber == 1) //if dressed as a knight
                        {
                            message = "   I've been informed that a murderer is dressed as a knight";
                        }
                        if (target.outfitNumber == 2) //if dressed as a king
                        {
                            message = "    I've been informed that a murderer is dressed as a king";
                        }
                        if (target.outfitNumber == 3) //if dressed a peasant girl
                        {
                            message = " I've been informed that a murderer is dressed as a peasant girl";
                        }
                        if (target.outfitNumber == 4) //if dressed a noble
                        {
                            message = "  I've been informed that a murderer is dressed as a noble woman";
                        }
                        if (target.outfitNumber == 5) //if dressed a bandit
                        {
                            message = "  I've been informed that a murderer is dressed as a bandit";
                        }
                    }
                    else //if none of the messages during the message chosing stage
                    {
                        if (target.outfitNumber == 2) //if dressed as a king
                        {
                            message = "                I saw a murderer who was a lad";
                        }
                        else
                        { //if dressed anything else
                            // Only the king gets the sure wording. Ninja and knight get a hedged
                            // one, and every other outfit number, including ones outside 0 to 5,
                            // reads as a lass.
                            if (target.outfitNumber == 0 || target.outfitNumber == 1) //if a ninja or knight
                            {
                                message = "            I saw a murderer who probably was a lad";
                            }
                            else
                            {
                                message = "               I saw a murderer who was a lass"; //if anything else
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines the outfit color of the killer based off his clothing and shade
        /// </summary>
        /// <param name="outfitNumber">The clothing color of the killer</param>
        /// <param name="shadeNumber">Vibrance of the voloring</param>
        /// <returns>Text of outfit color to say</returns>
        private string isMurdererBody(int outfitNumber, int shadeNumber)
        {
            // The checks run in order and the first match wins. Outfit 3 is green for any shade,
            // and any pair not listed, such as outfit 1 with shade 1, falls through to black.
            if (outfitNumber == 0 && shadeNumber == 0 || outfitNumber == 2 && shadeNumber == 1 || outfitNumber == 4 && shadeNumber == 1)
                return "blue"; //if their clothing is blue or royal blue

            if (outfitNumber == 1 && shadeNumber == 0)
                return "silver"; //if their clothing is silver

            if (outfitNumber == 2 && shadeNumber == 0 || outfitNumber == 4 && shadeNumber == 0 || outfitNumber == 5 && shadeNumber == 1)
                return "purple"; //if their clothing is purple or lemon yellow

            if ((outfitNumber == 0 && shadeNumber == 1) || ((outfitNumber == 5 && shadeNumber == 0)))
                return "red"; //if their clothing is red or olive

            if (outfitNumber == 3)
                return "green"; //if their clothing is green

            return "black"; //if none of the above
        }
    }
}
