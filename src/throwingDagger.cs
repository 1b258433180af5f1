using System.Collections.Generic;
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
    /// playerPickup credits entries below playerCount, and daggerStopped fills ground slots from
    /// playerCount up.
    /// </summary>
    class throwingDagger
    {
        public int daggersLeft; //used for supply of daggers
        private int distanceAllowed; //distance the dagger can travel
        public int distanceGone;
        public int direction; //direction the dagger was thrown
        public int speed;
        public bool thrown; //whether the dagger has been thrown or not (onscreen already or not?)
        public bool onGround; //whether the dagger is thrown and on the ground (not thrown in air, not thrown in someone else)
        public int knifeSpin; //used for the lengthwise spin
        public int timeRotation; //used for the upwards spin
        public Rectangle position; //keeps track of the current position
        public Rectangle screenEdges;
        public Vector2 vertDimensions; //default dimensions of the dagger on the vertical axis
        public List<Texture2D> rotation; //used to determeine how the dagger rotates (used for the horizontal spinning of the dagger


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="screenSize">The Rectangle of the screen</param>
        /// <param name="border">Used to determnine the top spot of the top of the screen (so it doesn't go off of it)</param>
        public throwingDagger(Rectangle screenSize, int border, Texture2D tDaggerU, Texture2D tDaggerR, Texture2D tDaggerD, Texture2D tDaggerL)
        {
            daggersLeft = 0;
            // The travel budget is half the screen height. A height of 720 gives 360, and each
            // moving frame adds 4.
            distanceAllowed = screenSize.Height / 2;
            distanceGone = 0;
            direction = 0;
            speed = 3;
            thrown = false;
            onGround = false;
            knifeSpin = 0;
            timeRotation = 8;
            vertDimensions = new Vector2(10, 24);
            position = new Rectangle(0, 0, (int)vertDimensions.X, (int)vertDimensions.Y);
            // Width and Height here hold the right and bottom coordinates, not sizes, and
            // WithinMap compares against them as edges. A 0,0,1280,720 screen with a border of 27
            // gives limits 0, 27, 1280 and 693.
            screenEdges = new Rectangle(screenSize.Left, screenSize.Top + border, screenSize.Right, screenSize.Bottom - border);
            // Order matters: knifeSpin indexes this list, and spinning steps through it 0, 1, 2,
            // 3, 0.
            rotation = new List<Texture2D>(4);
            rotation.Add(tDaggerU);
            rotation.Add(tDaggerR);
            rotation.Add(tDaggerD);
            rotation.Add(tDaggerL);
        }

        /// <summary>
        /// Throws the dagger
        /// </summary>
        /// <param name="thrower">The player throwing the knife</param>
        public void ThrowThatDagger(Person thrower)
        {
            if (daggersLeft > 0) //only throws a daggers that's been picked up
            {
                direction = thrower.oldDirection; //puts the direction of the dagger to the direction the player had been facing
                timeRotation = 8;
                thrown = true; //knife is now ready to be drawn
                // The first two tests chain with else, and the later ones are separate ifs over
                // disjoint ranges. A direction outside 0 to 7 keeps the previous position and
                // knifeSpin. Spawn offsets also depend on the outfit number.
                if (direction >= 0 && direction < 2) //if this dagger was thrown up or up-right
                {
                    if (thrower.outfitNumber == 2)
                    {
                        position.X = thrower.rectangle.Right - 12;
                        position.Y = thrower.rectangle.Y + 5;
                    }
                    else
                    {
                        position.X = thrower.rectangle.Right - 10;
                        position.Y = thrower.rectangle.Y + 5;
                    }
                    knifeSpin = 2; //dagger turned
                }
                else if (direction >= 2 && direction < 4) //if this dagger was thrown right or down-right
                {
                    if (thrower.outfitNumber == 2)
                    {
                        position.X = thrower.rectangle.X + thrower.rectangle.Width - 20;
                        position.Y = thrower.rectangle.Y + thrower.rectangle.Height - 60;
                    }
                    else
                    {
                        position.X = thrower.rectangle.X + thrower.rectangle.Width - 20;
                        position.Y = thrower.rectangle.Y + thrower.rectangle.Height - 55;
                    }
                    knifeSpin = 3; //dagger turned
                }
                if (direction >= 4 && direction < 6) //if this dagger was thrown down or down-left
                {
                    if (thrower.outfitNumber == 1)
                    {
                        position.X = thrower.rectangle.X;
                        position.Y = thrower.rectangle.Y + thrower.rectangle.Height - 30;
                    }
                    else
                    {
                        position.X = thrower.rectangle.X + 5;
                        position.Y = thrower.rectangle.Y + thrower.rectangle.Height - 20;
                    }
                    knifeSpin = 0; //dagger flipped
                }
                if (direction >= 6 && direction < 8) //if this dagger was thrown left or up-left
                {
                    if (thrower.outfitNumber == 2)
                    {
                        position.X = thrower.rectangle.X;
                        position.Y = thrower.rectangle.Y + 25;
                    }
                    else
                    {
                        position.X = thrower.rectangle.X + 5;
                        position.Y = thrower.rectangle.Y + 25;
                    }

                    knifeSpin = 1; //dagger turned
                }
                // An even knifeSpin picks the U or D texture and keeps the 10 wide by 24 tall box,
                // while an odd one swaps it to 24 by 10.
                if (knifeSpin % 2 == 0) //if the dagger was flipped of turned in one of the two horizontal directions
                {
                    position.Width = (int)vertDimensions.X;
                    position.Height = (int)vertDimensions.Y;
                }
                else //if the dagger was flipped or turned in one of the two vertical directions
                {
                    position.Width = (int)vertDimensions.Y;
                    position.Height = (int)vertDimensions.X;
                }
                // This is only reached with daggersLeft above 0, so it never drives the count
                // negative.
                daggersLeft--;
            }
        }

        /// <summary>
        /// Draws the dagger on the path it's been thrown
        /// </summary>
        /// <param name="spriteBatch">Being used for drawing</param>
        public void drawThrowDagger(SpriteBatch spriteBatch, throwingDagger[] thrownDagger, int playerCount, bool paused, int mapChoice, RivMap riverMap, AlleyWayMap alleyWay, DarkPlanter planter)
        {
            // The dagger is drawn before it moves, so each frame shows the position from the
            // previous update. While paused it is drawn but neither moves nor spins.
            spriteBatch.Draw(rotation[knifeSpin], position, Color.White); //knifeSpin from 0-3 is where it is in the rotation

            if (!paused)
            {
                bool keepSpinning = true;

                if (mapChoice == 2) //only if on the alleyway level (prevents it from going through the box)
                {
                    // The result of stopDagger is used directly, so true lets the dagger keep
                    // flying.
                    keepSpinning = alleyWay.stopDagger(position);
                }
                
                if (mapChoice == 4) //only if the darkrun level (prevents it from going through the planters)
                {
                    if (planter.inBox(position, planter.leftPlanterBox, true) || planter.inBox(position, planter.rightPlanterBox, true)) //hits a planter
                    {
                        keepSpinning = false;
                    }
                }

                if (distanceGone <= distanceAllowed && WithinMap() && keepSpinning) //not gone too far and not going out of bounds
                {
                    if (direction == 0) //untis 0 and 2 work until 8 up
                    {
                        position.Y -= speed+1;
                    }
                    if (direction == 1)
                    {
                        position.X += speed;
                        position.Y -= speed;
                    }
                    if (direction == 2) //untis 0 and 2 work until 8 right
                    {
                        position.X += speed+1;
                    }
                    if (direction == 3)
                    {
                        position.X += speed;
                        position.Y += speed;
                    }
                    if (direction == 4) //untis 4 and 6 work until 8 down
                    {
                        position.Y += speed+1;
                    }
                    if (direction == 5)
                    {
                        position.X -= speed;
                        position.Y += speed;
                    }
                    if (direction == 6) //untis 4 and 6 work until 8 left
                    {
                        position.X -= speed+1;
                    }
                    if (direction == 7)
                    {
                        position.X -= speed;
                        position.Y -= speed;
                    }
                    // Straight moves cover 4 px and diagonal moves 3 px on each axis, but both add
                    // 4 to distanceGone. Because the test is <=, a 360 budget runs 91 steps: 364
                    // px straight, or 273 px per axis diagonally.
                    distanceGone += speed + 1;
                }
                else
                {
                    // This lifts a south-east dagger 15 px when it stopped past the bottom limit
                    // with an even knifeSpin, before its position is copied into a ground slot.
                    if (position.Bottom > screenEdges.Height && direction == 3 && (knifeSpin == 2 || knifeSpin == 0)) //fixes the throwing south-east problem
                    {
                        position.Y -= 15;
                    }
                    daggerStopped(thrownDagger, playerCount, mapChoice, riverMap, planter);
                }
                // The spin advances every 8 unpaused frames, including the frame the dagger stops.
                if ((--timeRotation) <= 0) //rotation of the flipping dagger
                {
                    if (knifeSpin == rotation.Count - 1)
                    {
                        knifeSpin = 0;
                    }
                    else
                    {
                        knifeSpin++;
                    }
                    timeRotation = 8;
                }
            }
        }

        /// <summary>
        /// Method to make a dagger pickable up when the distance travalable is spent (and thus it fell to the ground)
        /// </summary>
        /// <param name="thrownDagger">All the daggers that are thrown</param>
        /// <param name="playerCount">Total number of players</param>
        /// <param name="mapChoice">What level the players are playing</param>
        /// <param name="riverMap">Contains all the rectangles for collecting the waterbox and the trees, as well as the water movings</param>
        /// <param name="planter">Location of the planters(placed in the place of a log)</param>
        public void daggerStopped(throwingDagger[] thrownDagger, int playerCount, int mapChoice, RivMap riverMap, DarkPlanter planter)
        {
            // Speed resets to 3 here, so any change to it lasts one throw.
            speed = 3; //resets the speed
            int nextNetPlayer = playerCount;
            // This searches from playerCount for the first slot that is not on the ground. There
            // is no bound, so the array must hold a free slot past playerCount or indexing throws.
            while (thrownDagger[nextNetPlayer].onGround) //goes until a space thwon dagger netplayer is open
            {
                nextNetPlayer = nextNetPlayer + 1;
            }
            thrownDagger[nextNetPlayer].onGround = true; //dagger has fallen to ground
            // Rectangle is a struct, so the slot gets its own copy, whose size is then set from
            // the knifeSpin parity.
            thrownDagger[nextNetPlayer].position = position; //dagger has the position of the drawn dagger
            thrownDagger[nextNetPlayer].knifeSpin = knifeSpin; //dagger should be laying how it was drawn
            if (thrownDagger[nextNetPlayer].knifeSpin % 2 == 0) //getting the dimensions of the dagger correct
            {
                thrownDagger[nextNetPlayer].position.Width = (int)vertDimensions.X;
                thrownDagger[nextNetPlayer].position.Height = (int)vertDimensions.Y;
            }
            else
            {
                thrownDagger[nextNetPlayer].position.Width = (int)vertDimensions.Y;
                thrownDagger[nextNetPlayer].position.Height = (int)vertDimensions.X;
            }
            if (mapChoice == 1) //if the knife landed while playing on the water level
            {
                riverMap.sinkDagger(thrownDagger[nextNetPlayer]);
            }

            if (mapChoice == 4) //if the knife landed while playing on the dark run (prevents it from landing inside a planter)
            {
                if(planter.inBox(position, planter.leftPlanterBox, true) || planter.inBox(position, planter.rightPlanterBox, true))
                { //if the dagger hits a planter
                    // A dagger landing on a planter is dropped: the slot is freed and nobody can
                    // pick it up.
                    thrownDagger[nextNetPlayer].onGround = false;
                }
            }
           
            distanceGone = 0; //resets the dagger for the next dagger throw
            thrown = false; //the dagger is now in the air and not onscreen
        }
        
        /// <summary>
        /// Picks the dagger back up
        /// </summary>
        /// <param name="player">The common rectangle of the players</param>
        /// <param name="playerCount">How many players</param>
        /// <param name="dagger">How many daggers each player</param>
        public void playerPickup(Person[] player, int playerCount, throwingDagger[] dagger)
        {
            if (onGround) //if the dagger has not been thrown
            {
                Rectangle daggerLocation = position;
                for (int i = 0; i < playerCount; i++) //checks which person has collected the dagger
                {
                    if (!player[i].dead)
                    {
                        Rectangle playerLocation = player[i].rectangle; 
                        // Overlap counts touching edges. The first living player in index order
                        // takes the dagger into their own entry, and break stops a second pickup.
                        if (!(daggerLocation.Left > playerLocation.Right || daggerLocation.Right < playerLocation.Left) && playerLocation.Top <= daggerLocation.Bottom && playerLocation.Bottom >= daggerLocation.Top)
                        { //if the player was within the dagger location
                            onGround = false;
                            dagger[i].daggersLeft++;
                            break;
                        }
                    }
                }
            }
        }

         /// <summary>
         /// Helper function to make sure the dagger stays within the screen
         /// </summary>
         /// <returns>Returns if the dagger stops within the map or no</returns>
        private bool WithinMap()
        {
            // The comparisons are strict, so a dagger touching an edge already counts as outside.
            return (position.X > screenEdges.Left && position.X+position.Width < screenEdges.Width && position.Y > screenEdges.Top && position.Bottom < screenEdges.Height);
        }

    }
}
