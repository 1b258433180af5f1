using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Murderous_Market
{
    /// <summary>
    /// Scrolls two copies of the river texture side by side and keeps people and daggers out of
    /// three water boxes. All three boxes share Y and Height, so leftRiverBox's Y and Bottom serve
    /// as the vertical band for every box.
    /// </summary>
    class RivMap
    {
        private Texture2D river;
        private Texture2D splash;
        private int splashTime;
        private Vector2 splashSpot;
        private Boolean needSplash;
        private int riverLocation1;
        private SoundBank splashSound;
        private int riverLocation2;
        private Rectangle screenSize;
        private int overscan;
        public Rectangle leftRiverBox;
        private Rectangle midRiverBox;
        private Rectangle rightRiverBox;

        public RivMap(Texture2D river, Texture2D splash, Rectangle screenSize, int overscan, SoundBank sound)
        {
            this.river = river;
            this.splash = splash;
            splashSound = sound;
            splashTime = 10;
            splashSpot = new Vector2();
            needSplash = false;
            this.screenSize = screenSize;
            this.overscan = overscan;
            riverLocation1 = screenSize.X; //starts two rivers, one ending where the other begins
            riverLocation2 = riverLocation1 + river.Width;
            //Set dimensions of three boxes in which players cannot walk
            leftRiverBox = new Rectangle(screenSize.X, 256 - overscan / 3, 250 + overscan / 2, 183 + overscan / 2);
            midRiverBox = new Rectangle(screenSize.X + 390, 256 - overscan / 3, 455 + overscan / 2, 183 + overscan / 2);
            rightRiverBox = new Rectangle(screenSize.X + 992 + overscan / 2, 256 - overscan / 3, 220 + overscan / 2, 183 + overscan / 2);
        }

        public void updateRiver() //moves 2 rivers along the x axis
        {
            // Each call moves both tiles one pixel, so a right edge reaches screenSize.X exactly
            // and the equality test cannot skip past it. The minus one offsets the decrement
            // riverLocation2 gets on the next line, which leaves the tiles edge to edge.
            if (--riverLocation1 + river.Width == screenSize.X) //if river one got to the end, recycle it to the beginning of the same river as the other river
                riverLocation1 = riverLocation2 + river.Width - 1;
            // riverLocation1 has already moved in this call, so this tile restarts one pixel
            // inside the other tile's right edge.
            if (--riverLocation2 + river.Width == screenSize.X) //if river two got to the end, recycle it
                riverLocation2 = riverLocation1 + river.Width - 1;
        }

        public void drawRiver(SpriteBatch spriteBatch) //draws both rivers on the screen
        {
            // With a screen bottom of 720 and overscan 0, both tiles are drawn at Y 230.
            spriteBatch.Draw(river, new Rectangle(riverLocation1, screenSize.Bottom / 2 - 130 - overscan, river.Width, river.Height), Color.White);
            spriteBatch.Draw(river, new Rectangle(riverLocation2, screenSize.Bottom / 2 - 130 - overscan, river.Width, river.Height), Color.White);
        }

        public void moveOffRiver(Person subject)//if people are inside river box, move them to a proper place depending on what side they are on
        {
            if (subject.rectangle.Bottom > leftRiverBox.Y && subject.rectangle.Bottom < leftRiverBox.Bottom + 15) //check if person is actually in box
            {
                // This is true unless the person lies wholly in a gap: right of the left box, left
                // of the right box, and not overlapping the middle box.
                if (!(subject.rectangle.X >= leftRiverBox.Right && (subject.rectangle.X >= midRiverBox.Right || subject.rectangle.Right <= midRiverBox.X) && subject.rectangle.Right <= rightRiverBox.X))
                {
                    // With overscan 0 the box is 183 high, so the push is 91 pixels.
                    if (subject.rectangle.Bottom < leftRiverBox.Bottom - leftRiverBox.Height / 2) //if closer to top, move subject to top
                        subject.drawnRectangle.Y -= leftRiverBox.Height / 2;
                    else
                        subject.drawnRectangle.Y += leftRiverBox.Height / 2; //otherwise move to bottom
                    subject.setHitBox();
                }
            }
        }

        public void  dontWalkWater(Person subject) //if a person is inside the river box, stop them from going inside it
        {
            if (subject.rectangle.Bottom > leftRiverBox.Y && subject.rectangle.Bottom < leftRiverBox.Bottom + 15) //check to see if person is actually on box
            {
                // The left box starts at screenSize.X, so only its right side and its top and
                // bottom need blocking.
                if (subject.rectangle.X < leftRiverBox.Right) //check to see if person hit a left or right of the river box
                {
                    if (subject.rectangle.X > leftRiverBox.Right - 20 && (subject.direction >= 5 && subject.direction <= 7)) //check if player inside box from left side of box
                        subject.stopLeft(leftRiverBox, false);
                    stopUpDown(subject); //bug fix for diagnal movment
                }
                else if (subject.rectangle.Right > midRiverBox.X && subject.rectangle.X < midRiverBox.Right) //other sides of box
                {
                    // Stop zones reach 20 pixels inside a right edge and 25 inside a left edge.
                    if (subject.rectangle.X > midRiverBox.Right - 20 && (subject.direction >= 5 && subject.direction <= 7))
                        subject.stopLeft(midRiverBox, false);
                    if (subject.rectangle.Right < midRiverBox.X + 25 && (subject.direction >= 1 && subject.direction <= 3))
                        subject.stopRight(midRiverBox, false);
                    stopUpDown(subject);
                }
                else if (subject.rectangle.Right > rightRiverBox.X)
                {
                    if (subject.rectangle.Right < rightRiverBox.X + 25 && (subject.direction >= 1 && subject.direction <= 3))
                        subject.stopRight(rightRiverBox, false);
                    stopUpDown(subject);
                }
            }
        }

        ///<summary>
        /// Method to fix diagnal movement of boxes
        ///</summary>
        private void stopUpDown(Person subject)
        {
            // The else allows at most one vertical stop per call.
            if (subject.rectangle.Bottom < leftRiverBox.Y + 20 && (subject.direction >= 3 && subject.direction <= 5)) //stops down or up for people inside box
                subject.stopDown(leftRiverBox, false);
            else if (subject.rectangle.Bottom > leftRiverBox.Bottom - 20 && (subject.direction == 7 || subject.direction <= 1))
                subject.stopUp(leftRiverBox, false);
        }

        ///<summary>
        /// Deletes a knife if the knife falls into the river
        ///</summary>
        public void sinkDagger(throwingDagger dagger) //sinks a dagger if it falls into the water
        {
            // The whole dagger must lie inside the band. The gap test matches moveOffRiver, so a
            // dagger lying between boxes stays on the ground.
            if (dagger.onGround && dagger.position.Y > leftRiverBox.Y && dagger.position.Bottom < leftRiverBox.Bottom
                && !(dagger.position.Right >= leftRiverBox.Right && (dagger.position.X <= midRiverBox.X || dagger.position.Right >= midRiverBox.Right) 
                && dagger.position.X <= rightRiverBox.X))
            {
                dagger.onGround = false; //deletes dagger
                // The sound bank must hold a cue named "splash".
                splashSound.PlayCue("splash");
                needSplash = true; //makes sure a splash appears where the dagger fell
                // drawSplash centers a 30 by 24 splash on this point. A second sinking during a
                // splash moves the point but does not restart the timer.
                splashSpot = new Vector2(dagger.position.X, dagger.position.Y);
            }
        }

        public void moveBlood(Person subject) //for if a player was thrown into the river, makes the blood appear on top of the river and not go under it
        {
            int howMany = 0;
            // Nudges the person down until their top leaves the band above its lowest 24 pixels.
            // The gaps count as 10 pixels wider on each side.
            while (subject.rectangle.Y > leftRiverBox.Y && subject.rectangle.Y < leftRiverBox.Bottom - 24 && 
                !(subject.rectangle.X >= leftRiverBox.Right - 10 && (subject.rectangle.Right <= midRiverBox.X + 10 || subject.rectangle.X >= midRiverBox.Right - 10)
                && subject.rectangle.Right <= rightRiverBox.X + 10)) 
            {//moves how ever many spots the player would be submerged
                subject.drawnRectangle.Y += 1;
                // The loop tests rectangle while the move changes drawnRectangle, so the hit box
                // is refreshed after every step.
                subject.setHitBox();
                // The count is checked after each move, so the shift stops at 51 pixels.
                if (++howMany > 50)
                    break;
            }
        }

        /// <summary>
        /// Draw a splash if necessary after dagger falls. Splash will remain for 10 frames
        /// </summary>
        public void drawSplash(SpriteBatch spriteBatch, Boolean paused)
        {
            if (needSplash)
            {
                // The splash is drawn for 10 unpaused calls, then one call draws nothing and
                // resets. While paused it stays drawn and the count holds.
                if (splashTime > 0)
                {
                    if (!paused)
                        splashTime--;
                    spriteBatch.Draw(splash, new Rectangle((int)splashSpot.X - 15, (int)splashSpot.Y - 12, 30, 24), Color.White);
                }
                else
                {
                    splashTime = 10;
                    needSplash = false;
                }
            }
        }
    }
}
