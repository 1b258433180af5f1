/*
 * Builds four wall rectangles from the screen origin and overscan, then keeps people, shops and
 * blood off them. inBox is the shared test: by default it checks only a rectangle's bottom 15 px,
 * the feet, and its other mode checks whether a wall's bottom edge crosses the rectangle.
 * stopAtWall halts walkers by direction, moveOffWall throws overlapping people aside, and
 * moveBlood slides bodies below wall bottoms.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Murderous_Market
{
    //keep the people off of the walls, present in every map type
    class WallsMap
    {
        Rectangle screenSize;
        int overscan;
        public Rectangle firstWallBox, secondWallBox, thirdWallBox, fourthWallBox;
        public Random rand;
        public WallsMap(Rectangle screenSize, int overscan)
        {
            rand = new Random();
            this.screenSize = screenSize;
            this.overscan = overscan;
            // With overscan 0 at the origin the walls are (0,330,285,25), (448,339,32,250),
            // (718,27,33,280) and (1020,202,34,327); the first is horizontal and the others are
            // vertical.
            int a = overscan/3;
            firstWallBox = new Rectangle(screenSize.X, screenSize.Y + 330 + overscan, 285 + overscan / 4, 25);
            secondWallBox = new Rectangle(screenSize.X + 448 + a, screenSize.Y + 339 + (int)(overscan*1.06), 32 + overscan / 10, 250 + overscan/2);
            thirdWallBox = new Rectangle(screenSize.X + 718 + (int)(overscan/1.6), screenSize.Y + 27, 33+overscan/10, 280 + overscan);
            fourthWallBox = new Rectangle(screenSize.X + 1020 + (int)(overscan/1.4), screenSize.Y + 202 + overscan / 2, 34 + overscan / 11, 327 + (int)(overscan / .8));
        }
        public void moveOffWall(Person man)
        {
            int moveAHalfBrick = rand.Next(2);
            // One coin flip per call sets the jump direction for every overlapped wall; each test
            // reads man.rectangle while only drawnRectangle moves, and a 60 px tall person on the
            // first wall jumps 85 px.
            if (inBox(man.rectangle, firstWallBox, false))
                {
                if (moveAHalfBrick == 0)
                    {
                    man.drawnRectangle.Y += man.rectangle.Height + firstWallBox.Height;
                }
                else
                {
                    man.drawnRectangle.Y -= man.rectangle.Height + firstWallBox.Height;
                }
            }
            // For the fourth wall a 0 moves right, while for the second and third walls a 0 moves
            // left.
            if (inBox(man.rectangle, fourthWallBox, false))
                {
                if (moveAHalfBrick == 0)
                {
                    man.drawnRectangle.X += man.rectangle.Width + fourthWallBox.Width;
                }
                else
                {
                    man.drawnRectangle.X += - man.rectangle.Width - fourthWallBox.Width;
                }
            }
            if (inBox(man.rectangle, secondWallBox, false))
            {
                if (moveAHalfBrick == 0)
                {
                    man.drawnRectangle.X += -man.rectangle.Width - secondWallBox.Width;
                }
                else
                {
                    man.drawnRectangle.X += +man.rectangle.Width + secondWallBox.Width;
                }
            }
            if (inBox(man.rectangle, thirdWallBox, false))
            {
                if (moveAHalfBrick == 0)
                {
                    man.drawnRectangle.X += -man.rectangle.Width - thirdWallBox.Width;
                }
                else
                {
                    man.drawnRectangle.X += +man.rectangle.Width + thirdWallBox.Width;
                }
            }
            man.setHitBox();
        }
        public void stopAtWall(Person man)
        {
            if (inBox(man.rectangle, firstWallBox, false))
            {
                // On the horizontal first wall, directions 3..5 call stopDown, 7, 0 and 1 call
                // stopUp, and 6 calls stopLeft only near the wall's right end.
                if(man.rectangle.Bottom < firstWallBox.Bottom-8
                    && (man.direction >= 3 && man.direction <= 5))
                {
                    man.stopDown(firstWallBox, false);
                }
                else if(man.rectangle.Bottom > firstWallBox.Y+8 
                    && (man.direction == 7 || man.direction <= 1))
                {
                    man.stopUp(firstWallBox, false);
                }                
                else if(man.rectangle.Left > firstWallBox.Right-20
                    && man.direction == 6)
                {
                    man.stopLeft(firstWallBox, false);
                }
            }
            hitAWall(secondWallBox, man, false);
            // The third wall starts at screenSize.Y + 27, the same top offset the shop grid uses,
            // so its top side is not checked.
            hitAWall(thirdWallBox, man, true);
            hitAWall(fourthWallBox, man, false);
        }
        /// <summary>
        /// The side stops form an else-if pair, but the vertical checks are separate ifs, so a
        /// diagonal direction such as 5 can trigger both stopLeft and stopDown.
        /// </summary>
        private void hitAWall(Rectangle wall, Person man, bool justUp)
        {
            if( inBox(man.rectangle, wall, false))
            {
                if(man.rectangle.Left > wall.Right-20
                 && (man.direction >= 5 && man.direction <= 7))
                 {
                     man.stopLeft(wall, false);
                 }
                 else if(man.rectangle.Right < wall.X+20 
                 && (man.direction >= 1 && man.direction <= 3))
                 {
                     man.stopRight(wall, false);
                 }
                if (!justUp)
                {
                    if (man.rectangle.Bottom < wall.Y + 10
                    && (man.direction >= 3 && man.direction <= 5))
                     {
                         man.stopDown(wall, false);
                     }
                 }
                 if (man.rectangle.Bottom > wall.Bottom-10
                 && (man.direction == 7 || man.direction <= 1))
                 {
                     man.stopUp(wall, false);
                 }
            }
        }
        /// <summary>
        /// By default a guy with bottom 340 meets a wall spanning 330 to 355, but one with bottom
        /// 380 does not; horizontal spans must also overlap, edges inclusive.
        /// </summary>
        public bool inBox(Rectangle guy, Rectangle againstBox, bool OverBottomEdge)
        {
            if (!OverBottomEdge)
            {
                return guy.Left <= againstBox.Right
                            && guy.Right >= againstBox.Left
                            && againstBox.Top <= guy.Bottom
                            && againstBox.Bottom >= (guy.Bottom - 15);
            }
            else
            {
                // Since Top is Bottom minus Height, this holds when the box's bottom edge lies
                // strictly between guy's top and bottom, with 10 px trimmed from each horizontal
                // side of the box.
                return guy.Bottom < againstBox.Bottom+guy.Height
                                && guy.Top > againstBox.Bottom-guy.Height
                                && guy.Right > againstBox.Left + 10
                                && guy.Left < againstBox.Right - 10;
            }
        }
        /// <summary>
        /// Reports whether a shop's bottom band touches any wall; it moves nothing itself.
        /// </summary>
        public bool moveCostumeShops(Rectangle shop)
        {
            return (
                inBox(shop, firstWallBox, false)
                || inBox(shop, fourthWallBox, false)
                || inBox(shop, secondWallBox, false)
                || inBox(shop, thirdWallBox, false));
        }
        /// <summary>
        /// Each step moves 2 px down and calls setHitBox before the next test, and the counter
        /// stops the loop after 41 steps, at most 82 px.
        /// </summary>
        public void moveBlood(Person subject)
        {
            int counter = 0;
            while (inBox(subject.rectangle, firstWallBox, true)
                || inBox(subject.rectangle, fourthWallBox, true)
                || inBox(subject.rectangle, secondWallBox, true)
                || inBox(subject.rectangle, thirdWallBox, true)){
                subject.drawnRectangle.Y += 2;
                subject.setHitBox();
                if (++counter > 40)
                    return;
            }
        }
    }
}
