using System;
using Microsoft.Xna.Framework;

namespace Murderous_Market
{
    /// <summary>
    /// Keeps people from walking through the two planter boxes and tests whether other rectangles
    /// overlap them. Both boxes share Y and Height, so their Center.Y values are equal.
    /// </summary>
    class DarkPlanter
    {
        private Rectangle screenSize;
        private int overscan;
        public Rectangle leftPlanterBox;
        public Rectangle rightPlanterBox;
        public Random rand;

        public DarkPlanter(Rectangle screenSize, int overscan)
        {
            rand = new Random();
            this.screenSize = screenSize;
            this.overscan = overscan;
            // Integer division drops remainders, so with overscan 30 the left box is 419 by 262
            // and starts 224 below screenSize.Y.
            leftPlanterBox = new Rectangle(screenSize.X, screenSize.Y + 209 + overscan / 2, 413 + overscan / 5, 232 + overscan); //set dimensions for left and right planter
            rightPlanterBox = new Rectangle(screenSize.X + 815 + overscan / 2, screenSize.Y + 209 + overscan / 2, 410 + overscan, 232 + overscan);
        }

        public void moveOffPlanter(Person man)//move person off planter
        {
            int flip = rand.Next(2);
            if (inBox(man.rectangle, leftPlanterBox, false)) //if player is inside left planter
            {
                if (man.rectangle.X < leftPlanterBox.Center.X) //if on left side of box
                {
                    if (man.rectangle.Bottom > leftPlanterBox.Center.Y) //checks top or bot, then moves y axis piece
                        man.drawnRectangle.Y += leftPlanterBox.Height / 2;
                    else
                        man.drawnRectangle.Y -= (leftPlanterBox.Height / 2 - 1);
                }
                else //if on right side of box
                    man.drawnRectangle.X += (leftPlanterBox.Width / 2 + 1); //always move player x axis so they're not stuck on top of or on leftmost side of box
            }
            if (inBox(man.rectangle, rightPlanterBox, false)) //if player is inside right planter
            {
                if (man.rectangle.Right > rightPlanterBox.Center.X) //if on right side of box
                {
                    if (man.rectangle.Bottom > leftPlanterBox.Center.Y) //checks top or bot, then moves y axis piece
                        man.drawnRectangle.Y += rightPlanterBox.Height / 2;
                    else
                        man.drawnRectangle.Y -= (rightPlanterBox.Height / 2 - 1);
                }
                else //if on left side of box
                    man.drawnRectangle.X -= (rightPlanterBox.Width / 2 + 1); //always move player x axis so they're not stuck on top of or on rightmost side of box
            }
            // This runs once, after both tests, so the right planter test reads the rectangle from
            // before any left planter move.
            man.setHitBox();
        }

        public void stopAtPlanter(Person man) //stops players at planters
        {
            // The left planter starts at screenSize.X, so only its right side blocks, and the
            // right planter only blocks on its left side.
            hitAPlanter(leftPlanterBox, man, true);
            hitAPlanter(rightPlanterBox, man, false);
        }
        private void hitAPlanter(Rectangle planter, Person man, bool left) //checks each side of the planter for player collision then stop if there is
        {
            if (inBox(man.rectangle, planter, false))
            {
                if (left) //checks left side of planter
                {
                    // The direction ranges share 1, 3, 5 and 7, so one of those values can trigger
                    // two stops in one call.
                    if (man.rectangle.Left > planter.Right - 20 && man.direction >= 5 && man.direction <= 7)
                        man.stopLeft(planter, false);
                }
                else //checks right side of planter
                {
                    if (man.rectangle.Right < planter.X + 20 && man.direction >= 1 && man.direction <= 3)
                        man.stopRight(planter, false);
                }
                if (man.rectangle.Bottom < planter.Y + 10 && man.direction >= 3 && man.direction <= 5) //checks top of planter
                    man.stopDown(planter, false);
                if (man.rectangle.Bottom > planter.Bottom - 10 && (man.direction == 7 || man.direction <= 1)) //checks bottom of planter
                    man.stopUp(planter, false);
            }
        }

        /// <summary>
        /// Vertically only guy.Bottom counts, and it may sit up to 15 below againstBox.Bottom. With
        /// Top 209 and Bottom 441, bottoms from 209 to 456 match.
        /// </summary>
        public bool inBox(Rectangle guy, Rectangle againstBox, bool OverBottomEdge) //checks is box one is over box two
        {
            // With OverBottomEdge set, the box shrinks by 25 on the sides and top and by 40 at the
            // bottom.
            if (!OverBottomEdge)
                return guy.Left <= againstBox.Right && guy.Right >= againstBox.Left && againstBox.Top <= guy.Bottom && againstBox.Bottom >= guy.Bottom - 15;
            else //works for boxes larger than screen
                return guy.Left <= againstBox.Right - 25 && guy.Right >= againstBox.Left + 25 && againstBox.Top + 25 <= guy.Bottom && againstBox.Bottom - 40 >= guy.Bottom;
        }

        /// <summary>
        /// The shop area is tested like a person, so only its bottom edge decides vertical overlap.
        /// </summary>
        public bool moveCostumeShops(Rectangle shop) //decide if the costume shop's activation area is over the planter
        {
            return (inBox(shop, leftPlanterBox, false) || inBox(shop, rightPlanterBox, false));
        }
    }
}
