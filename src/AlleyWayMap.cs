using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Murderous_Market
{
    class AlleyWayMap //all the helper functions
    {
        private Rectangle screenSize;
        private int overscan;
        public Rectangle leftBuildingBox;
        public Rectangle midBuildingBox;
        public Rectangle rightBuildingBox;
        public Rectangle bottomBuildingBox;
        public Rectangle leftWallBox;
        public Rectangle rightWallBox;
        public Rectangle sideWallBox;
        public Rectangle bottomWallBox;
        public Random rand; //used for randomly placing the person upon a collision

        public AlleyWayMap(Rectangle screenSize, int overscan)
        {
            rand = new Random();
            this.screenSize = screenSize;
            this.overscan = overscan;
            int adjustmentForOverscan = overscan / 3;
            leftBuildingBox = new Rectangle(screenSize.X, screenSize.Y + 27, 155 + overscan / 3, 115 + (int)(overscan / 2.5));
            midBuildingBox = new Rectangle(screenSize.X + 419 + adjustmentForOverscan, screenSize.Y + 27, 201 + overscan / 3, 220 + (int)(overscan / 1.5));
            rightBuildingBox = new Rectangle(screenSize.X + 795 + overscan / 2, screenSize.Y + 134 + overscan / 3, 190 + overscan / 5, 125 + (int)(overscan / 1.7));
            bottomBuildingBox = new Rectangle(screenSize.X + 400 + adjustmentForOverscan, screenSize.Y + 482 + (int)(overscan * 1.4), 390 + overscan / 3, 188);
            leftWallBox = new Rectangle(screenSize.X + 140 + (int)(overscan / 4.2), screenSize.Y + 27, 33 + overscan / 10, 375 + (int)(overscan / .8));
            rightWallBox = new Rectangle(screenSize.X + 796 + (int)(overscan / 1.5), screenSize.Y + 27, 33 + overscan / 10, 326 + overscan);
            sideWallBox = new Rectangle(screenSize.X + 964 + (int)(overscan / 1.5), screenSize.Y + 475 + (int)(overscan * 1.4), 300 + overscan / 5, 25);
            bottomWallBox = new Rectangle(screenSize.X + 400 + adjustmentForOverscan, screenSize.Y + 375 + (int)(overscan * 1.1), 32 + overscan / 10, 112);
        }

        /// <summary>
        /// Moves a person off the building they have collided against
        /// </summary>
        /// <param name="man">The person moving</param>
        public void moveOffBuilding(Person man)
        {
            int randomNumber = rand.Next(2);
            int randomNumber2 = rand.Next(3);

            if (inBox(man.rectangle, leftBuildingBox, false)) //top left building
            {
                if (randomNumber == 0 && man.rectangle.Right < leftWallBox.X) //if the right side of the person was close behind the wall, then move them down top left
                {
                    man.drawnRectangle.Y += leftBuildingBox.Height;
                }
                else //moves them to the right of the building
                {
                    man.drawnRectangle.X = man.drawnRectangle.X + leftBuildingBox.Width + leftWallBox.Width;
                }
                man.setHitBox();
            }
            if (inBox(man.rectangle, leftWallBox, false))
            { //other walls around the top left building
                if (randomNumber == 0 && man.rectangle.Y > leftBuildingBox.Bottom) //moves along the wall, around the top left building
                {
                    man.drawnRectangle.X = man.drawnRectangle.X - man.rectangle.Width - leftWallBox.Width;
                }
                else
                {
                    man.drawnRectangle.X = man.drawnRectangle.X + man.rectangle.Width + leftWallBox.Width;
                }
            }
            if (inBox(man.rectangle, bottomBuildingBox, false))
            { //around buildings at the bottom
                if (randomNumber == 0 && man.rectangle.X > bottomWallBox.Right) //moves below the building if hit from the side
                {
                    man.drawnRectangle.Y -= bottomBuildingBox.Height;
                }
                else if (man.rectangle.X > bottomBuildingBox.X + bottomBuildingBox.Width / 2) //if hit below the building (right half)
                {
                    man.drawnRectangle.X = man.drawnRectangle.X + bottomBuildingBox.Width / 2; //shifts right
                }
                else //if hit below the building (left half)
                {
                    man.drawnRectangle.X = man.drawnRectangle.X - bottomBuildingBox.Width / 2; //shifts left
                }
                man.setHitBox();
            }
            if(inBox(man.rectangle, bottomWallBox, false)) //around building tops for the building with the bottom box
            {  
                if (randomNumber == 0 && man.rectangle.Bottom < bottomBuildingBox.Y)
                {
                    man.drawnRectangle.X = man.drawnRectangle.X + man.rectangle.Width + bottomWallBox.Width;
                }
                else
                {
                    man.drawnRectangle.X = man.drawnRectangle.X - man.rectangle.Width - bottomWallBox.Width;
                }
                man.setHitBox();
            }

            if (inBox(man.rectangle, rightBuildingBox, false))
            {//right building hits on all sides
                if (man.rectangle.X > rightWallBox.Right && randomNumber == 0)
                {
                    man.drawnRectangle.Y = man.drawnRectangle.Y + rightBuildingBox.Height;
                }
                else
                {
                    man.drawnRectangle.X = man.drawnRectangle.X + man.rectangle.Width + rightBuildingBox.Width;
                }
                man.setHitBox();
            }
            if (inBox(man.rectangle, rightWallBox, false))
            {//wallbox to the right right building
                if (man.rectangle.Bottom < rightBuildingBox.Y || man.rectangle.Y > rightBuildingBox.Bottom)
                {
                    man.drawnRectangle.X = man.drawnRectangle.X - man.rectangle.Width - rightWallBox.Width;
                }
                else
                {
                    if (randomNumber == 0)
                    {
                        man.drawnRectangle.X = man.drawnRectangle.X - man.rectangle.Width - rightWallBox.Width;
                    }
                    else
                    {
                        man.drawnRectangle.X = man.drawnRectangle.X + man.rectangle.Width + rightWallBox.Width;
                    }
                }
            }


            if (inBox(man.rectangle, midBuildingBox, false)) //mid building in between the right and left building
            {
                if (man.rectangle.Right < midBuildingBox.X + midBuildingBox.Width / 2) //move building to the left
                {
                    man.drawnRectangle.X = man.drawnRectangle.X - midBuildingBox.Width / 2;
                }
                else //move building to the right
                {
                    man.drawnRectangle.X = man.drawnRectangle.X + midBuildingBox.Width / 2;
                }
                man.setHitBox(); //fixes the position of the hitbox
            }
            if (inBox(man.rectangle, sideWallBox, false)) //box to the far right
            {
                if (randomNumber == 0) //either shifts the player down or if they got far enough, then up
                {
                    man.drawnRectangle.Y = man.drawnRectangle.Y + man.rectangle.Height + sideWallBox.Height;
                }
                else
                {
                    man.drawnRectangle.Y = man.drawnRectangle.Y - man.rectangle.Height - sideWallBox.Height;
                }
            }
            man.setHitBox();
        }

        /// <summary>
        /// Stops the person against the buildings(calls other helper functions that help with each part of the building)
        /// </summary>
        /// <param name="man">The person moving</param>
        public void stopAtBuilding(Person man) //for people (makes them weave around)
        {
            if (inBox(man.rectangle, leftBuildingBox, false)) //building near the top left
            {
                if (man.rectangle.Bottom > (leftBuildingBox.Bottom - 20) && (man.direction == 7 || (man.direction <= 1)))
                {
                    man.stopUp(leftBuildingBox, false);
                }
                else if (man.rectangle.X > leftBuildingBox.Right - 20 && (man.direction >= 5 && man.direction <= 7))
                {
                    man.stopLeft(leftBuildingBox, false);
                }
            }

            if (inBox(man.rectangle, midBuildingBox, false)) //mid building in between right and left buildings
            {
                if (man.rectangle.Bottom > midBuildingBox.Bottom - 20 && (man.direction == 7 || man.direction <= 1))//if hit the bottom
                {
                    man.stopUp(midBuildingBox, false);
                }
                else if (man.rectangle.Right < midBuildingBox.X + 20 && man.direction >= 1 && man.direction <= 3) //if hit the left side
                {
                    man.stopRight(midBuildingBox, false);
                }
                else if (man.rectangle.X > midBuildingBox.Right - 20 && (man.direction >= 5 && man.direction <= 7)) //if hit the right side
                {
                    man.stopLeft(midBuildingBox, false);
                }


            }
            if (inBox(man.rectangle, rightBuildingBox, false)) //box on the bottom right
            {
                if (man.rectangle.Bottom < rightBuildingBox.Y + 20 && (man.direction >= 3 && man.direction <= 5))
                {
                    man.stopDown(rightBuildingBox, false);
                }
                else if (man.rectangle.Bottom > rightBuildingBox.Bottom - 20 && (man.direction == 7 || man.direction <= 1))
                {
                    man.stopUp(rightBuildingBox, false);
                }
                else if (man.rectangle.Right < rightBuildingBox.X + 20 && man.direction >= 1 && man.direction <= 3)
                {
                    man.stopRight(rightBuildingBox, false);
                }
                else if (man.rectangle.X > rightBuildingBox.Right - 20 && (man.direction >= 5 && man.direction <= 7))
                {
                    man.stopLeft(rightBuildingBox, false);
                }
            }
            if (inBox(man.rectangle, bottomBuildingBox, false)) //box in the bottom middle
            {
                if (man.rectangle.Bottom < bottomBuildingBox.Y + 20 && (man.direction >= 3 && man.direction <= 5))
                {
                    man.stopDown(bottomBuildingBox, false);
                }
                else if (man.rectangle.Right < bottomBuildingBox.X + 20 && man.direction >= 1 && man.direction <= 3)
                {
                    man.stopRight(bottomBuildingBox, false);
                }
                else if (man.rectangle.X > bottomBuildingBox.Right - 20 && (man.direction >= 5 && man.direction <= 7))
                {
                    man.stopLeft(bottomBuildingBox, false);
                }
            }

            hitAWall(leftWallBox, man, false); //walls to the far left of the screen
            hitAWall(rightWallBox, man, false); //walls to the right of the bottom right building

            if (inBox(man.rectangle, sideWallBox, false)) //far right wall
            {
                if (man.rectangle.Bottom < sideWallBox.Bottom - 8 && (man.direction >= 3 && man.direction <= 5))
                {
                    man.stopDown(sideWallBox, false);
                }
                else if (man.rectangle.Bottom > sideWallBox.Y + 8 && (man.direction == 7 || man.direction <= 1))
                {
                    man.stopUp(sideWallBox, false);
                }
                else if (man.rectangle.Right < sideWallBox.X + 20 && (man.direction == 2))
                {
                    man.stopRight(sideWallBox, false);
                }
            }

            hitAWall(bottomWallBox, man, true); //this wall around the far left bottom building
        }

        private void hitAWall(Rectangle wall, Person man, bool down)
        {
            if (inBox(man.rectangle, wall, false))
            {
                if (man.rectangle.Left > wall.Right - 20 && (man.direction >= 5 && man.direction <= 7))
                {
                    man.stopLeft(wall, false);
                }
                else if (man.rectangle.Right < wall.X + 20 && man.direction >= 1 && man.direction <= 3)
                {
                    man.stopRight(wall, false);
                }
                if (down)
                {
                    if (man.rectangle.Bottom < wall.Y+10 && (man.direction >= 3 && man.direction <= 5))
                    {
                        man.stopDown(wall, false);
                    }
                }
                else
                {
                    if (man.rectangle.Bottom > wall.Bottom - 10 && (man.direction == 7 || man.direction <= 1))
                    {
                        man.stopUp(wall, false);
                    }
                }
            }
        }
        //helper functions:

        /// <summary>
        /// Collision detection
        /// </summary>
        /// <param name="guy">Rectangle of person</param>
        /// <param name="againstBox">What the playerplaying it is trying to collide with</param>
        /// <param name="OverBottomEdge">Boolean because there are blood splatters that are in the walls and don't count towards the box</param>
        /// <returns>If there is a collission or not, and thus if the rectangle are inside each other</returns>
        public bool inBox(Rectangle guy, Rectangle againstBox, bool OverBottomEdge)
        {
            if (OverBottomEdge)
            {
                return (guy.Bottom < againstBox.Bottom + guy.Height && guy.Top > againstBox.Bottom - guy.Height && guy.Right > againstBox.Left + 10 && guy.Left < againstBox.Right - 10);
            }
            return(guy.Left <= againstBox.Right && guy.Right >= againstBox.Left && againstBox.Top <= guy.Bottom && againstBox.Bottom >= guy.Bottom - 15);
        }

        /// <summary>
        /// Stops the dagger from going through the walls
        /// </summary>
        /// <param name="dagger">The rectangle of the dagger</param>
        /// <returns>Returns a true or false if the dagger is stopped yet</returns>
        public bool stopDagger(Rectangle dagger)
        {
            return !inBox(dagger, leftBuildingBox, false) && !inBox(dagger, midBuildingBox,false) && !inBox(dagger, rightBuildingBox, false) && !inBox(dagger, bottomBuildingBox, false);
        }

        /// <summary>
        /// Helper to not draw the shop until the front of the level is reached
        /// </summary>
        /// <param name="shop">Position of the shopkeeper</param>
        /// <returns>If the shopkeeper has been drawn already</returns>
        public bool moveCostumeShops(Rectangle shop)
        {
            return !(!inBox(shop, leftBuildingBox, false) && !inBox(shop, midBuildingBox, false) && !inBox(shop, rightBuildingBox, false) && !inBox(shop, bottomBuildingBox, false) && !inBox(shop, leftWallBox, false) && !inBox(shop, bottomWallBox, false) && !inBox(shop, rightWallBox, false)) || inBox(shop, sideWallBox, false);
        }

        /// <summary>
        /// Moves the blood over the buildings when it spawns on them. It may be moving a bit too much, but it appears to work
        /// </summary>
        /// <param name="subject">What's being moved</param>
        public void moveBlood(Person subject)
        {
            for (int i = 0; i <= 40; i++)
            {
                if (!(inBox(subject.rectangle, leftBuildingBox, true) || inBox(subject.rectangle, leftWallBox, true) || inBox(subject.rectangle, midBuildingBox, true) || inBox(subject.rectangle, rightBuildingBox, true) || inBox(subject.rectangle, rightWallBox, true) || inBox(subject.rectangle, sideWallBox, true)))
                    break; //stops once the blood is clear of the buildings
                subject.drawnRectangle.Y += 2;
                subject.setHitBox();
            }
        }
    }
}
