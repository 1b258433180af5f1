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
    /// <summary>
    /// One character, player-controlled or not. drawnRectangle holds the position. rectangle (body)
    /// and stabBox are worked out from it, the outfit and oldDirection by setHitBox, and stay stale
    /// until that runs. Timers count calls to Move or draw.
    /// </summary>
    class Person
    {
        public Texture2D[] Outfit; //make an array containing pictures of their outfit when moving in different directions
        public int outfitNumber; //says which outfit they are wearing
        public int shadeNumber; //0 for the first skin shade and 1 for the second one
        public int direction, oldDirection; //set their current direction and direction from last move
        /// <summary>
        /// Draw calls left before the next walking frame. Human and werewolf drawing share it, and
        /// it reloads to 14 at speed 1.
        /// </summary>
        int vertStepTime;
        int horizStepTime;
        /// <summary>
        /// Current walking frame: 0-1 when drawn facing up or down, 0-3 when facing right or left.
        /// </summary>
        int step;
        public Vector2 movement; // set their velocity
        public int time_remaining; //how long they will continue to move
        public int screamTime; //when they should scream if they need to because they are agitated
        public Rectangle rectangle; //their hit box that detects attaching
        public Rectangle drawnRectangle; // the space they take
        public Rectangle stabBox; //their other hit box for stabbing
        public bool dead; //sets if they are dead or not
        public bool male; //set if person is male or not
        public int score; //set to 0; it changes only in one game mode
        public int stabTime; //they fade away if they are stabbed
        public int scared; //if a nearby person is stabbed, they will run away and scream
        public bool guard; //if they are an off duty guard
        public bool held; //if the person has been taken hostage
        public bool isAgressive; //if they are running aggressivly after the person with most observations
        /// <summary>
        /// The chase code is not a direction index: code k sets direction (k + 4) % 8. For example,
        /// code 0 moves down (4) and code 6 moves right (2).
        /// </summary>
        public int agressive; // -1 means not aggressive; if it is 0, 1, 2, 3, 4, 5, 6, 7, that is the direction they chase in
        public int holdingWho; // array pos of who they are holding, or -1 if not holding anyone
        public bool latestTalker; // if this person was the last person to talk.
        public bool isPlayer; //if the controller controls their movement
        int hitWall; //causes them to try to turn if they hit a wall
        /// <summary>
        /// Draw calls left before a held person is freed on their own; -1 means no countdown.
        /// </summary>
        int freePlayer; //this prevents this person from being trapped immediantly after they are let go
        Random rand; // to make random things
        public int powerTime; // a timer to show people they can use their power again
        public int abilityLength; //a timer to end power if their power ends
        public Rectangle fogRectangle; //a circle for the fog
        public bool scaredRun; //if they will run away when scared or not
        public bool isWerewolf; //if they might be a werewolf
        public Texture2D[] WerewolfSkins; //the screens of their werewolf
        public bool lookWerewolf; //if they will look like a werewolf because they are infected or their power is active, werewolves also look like werewolves
        public bool infected; //if they are infected
        public int infectedTime; //how long they have been infected
        public bool plagued; //if their infected time reaches zero
        public double speed; //how fast the person is moving

        // constructor
        public Person(Rectangle screenSize, Random rand, bool isPlayer) 
        {
            score = 0; //set score to zero
            dead = false; //sets them to being alive
            male = true; //sets person to male
            // Directions run 0 up, then clockwise to 7 up-left; 8 means standing still. Up is
            // negative Y.
            direction = 4; // sets then to fact forward
            oldDirection = 4;
            drawnRectangle.Width = 140; //drawn size of the person, picture size
            drawnRectangle.Height = 159; //drawn size of the person, picture size
            // rand.Next excludes its upper bound. On a screen from 0 to 1280, X falls in
            // -30..1109, so a person can start up to 30 pixels past the left or top edge.
            drawnRectangle.X = rand.Next(screenSize.Left-30, screenSize.Right - (drawnRectangle.Width + 30)); // set a random place x
            drawnRectangle.Y = rand.Next(screenSize.Top - 30, screenSize.Bottom - (drawnRectangle.Height + 30)); // set a random place y
            rectangle = new Rectangle(); //their hit box
            stabBox = new Rectangle();
            // Layout of the 48 textures: up 0-8, right 9-23, down 24-32, left 33-47. Each vertical
            // block is three sets of three (two walking frames, then a stabbed frame) for normal,
            // alternate/infected and plagued skin. Each horizontal block is three sets of five
            // (four walking frames, then a stabbed frame).
            Outfit = new Texture2D[48]; //array for their costume
            // -1 until setOutfit runs; with it setHitBox sets no boxes.
            outfitNumber = -1;
            this.rand = rand;
            shadeNumber = 0;
            movement.X = 0; //velocity x
            movement.Y = 0; // vleocity y
            time_remaining = 0; //how long they will continue to move
            vertStepTime = 14;
            horizStepTime = 12;
            step = 0;
            screamTime = 0; //when they should scream if they need to because they are agitated
            stabTime = 0;
            scared = -1;
            guard = false; //if person is an off duty guard
            isAgressive = false;
            held = false;
            agressive = -1;
            holdingWho = -1;
            latestTalker = false;
            this.isPlayer = isPlayer; //if they are a player
            hitWall = 30; //if they hit a wall, they will stop.
            freePlayer = -1;
            powerTime = 1;
            abilityLength = -1;
            fogRectangle = new Rectangle();
            scaredRun = true;
            isWerewolf = false;
            // 16 werewolf textures: up 0-2, right 3-7, down 8-10, left 11-15. Walking frames come
            // first, then the stabbed frame, with no skin variants.
            WerewolfSkins = new Texture2D[16];
            lookWerewolf = false;
            infected = false;
            // Counted down by one per isInfected call; at 0 the person becomes plagued.
            infectedTime = 600;
            plagued = false;
            speed = 1;
        }

        /// <summary>
        /// myOutfits must have a row for randomizeOutfits with at least 48 textures. Outfits 0-2
        /// are male and 3 and up female. Only 0-5 have hit boxes, so any other value leaves
        /// rectangle and stabBox as they were.
        /// </summary>
        public void setOutfit(int randomizeOutfits, Texture2D[,] myOutfits, bool needShade)
        {
            outfitNumber = randomizeOutfits; //sets what outfit they are wearing
            for (int i = 0; i < 48; i++) //goes thru all the pictures they have in costume and picks the costume based on the one they are using
            {
                Outfit[i] = myOutfits[outfitNumber, i];
            }
            if (outfitNumber >= 3) //if their outfit is not ninja, knight, or king
            {
                male = false; //make the person not male
            }
            else
            {
                male = true; //else they are male
            }
            if (needShade)
            {
                // Outfit 3 keeps its current shadeNumber (0 unless set before), as does everyone
                // when needShade is false.
                if (outfitNumber != 3)
                {
                    shadeNumber = rand.Next(2); //makes random 0 or 1
                }
                //else shade number is 0, for olive tone
            }
            // Hit box offsets depend on the outfit, so they must be recomputed once it changes.
            setHitBox();
        }

        /// <summary>
        /// Order matters. The velocity chosen earlier is applied first, then the hit box is rebuilt
        /// for the new position. Scare and chase requests from this frame then replace the
        /// velocity, which takes effect on the next call.
        /// </summary>
        public void Move(Rectangle screenSize, int borderRegion, SoundBank sound, Person[] all, int playerCount, bool night) //one method to move all the people
        {
            if (!dead)
            {
                drawnRectangle.X += (int)movement.X;//move them
                drawnRectangle.Y += (int)movement.Y;//move them
                setHitBox();
                scaredMove();//move so they run away from stabbed
                // scared and agressive are one-frame requests, cleared after use. The caller must
                // set them again each frame to keep a person fleeing or chasing.
                scared = -1;
                // scaredMove sets screamTime ten below time_remaining, which drops by one per
                // Move. A fleeing person therefore screams at most once, ten calls after the scare
                // (for example, set to 120, scream at 110). Werewolves, chasers and people with
                // scaredRun false stay silent.
                if (speed == 2 && !isWerewolf && !isAgressive && time_remaining == screamTime && scaredRun)
                {
                    scream(sound);
                }
                // Non-guards need isAgressive and an even code, so they only chase in the four
                // straight directions. Guards react to any code 0-7 even while isAgressive is
                // false.
                if ((agressive >= 0 && agressive % 2 == 0 && isAgressive) || (agressive >= 0 && guard)) //if this messenger is chasing the one with the most observations
                {
                    agressiveMove();
                }
                agressive = -1;
            }
            // Runs even for dead guards, so a guard that dies while holding someone lets the
            // hostage go.
            guardHolding(all, playerCount);

            if (!dead)
            {
                if (--time_remaining <= 0) //subtract time remaining, and if they reach the limit they will change their direction and not move anymore
                {
                    // Werewolves at night pick only 0-7, so they never stand still and keep their
                    // current speed. At a wall they wait fewer than 10 frames before turning.
                    if (isWerewolf && night)
                    {
                        hitWall = 10;
                        direction = rand.Next(8);
                    }
                    else
                    {
                        hitWall = 30;
                        speed = 1;
                        // Direction 8 means standing still. Everyone else returns to speed 1 here,
                        // which ends any flee or chase speed before the velocity is set.
                        direction = rand.Next(9);
                    }
                    isAgressive = false;
                    holdingWho = -1;
                    // Between 10 and 299 calls of Move.
                    time_remaining = rand.Next(10, 300);
                    if (direction == 0) // set the velocity for the chosen direction, or stop moving
                    {
                        movement.X = 0;
                        movement.Y = (float)-speed;
                    }
                    else if (direction == 1)
                    {
                        // Diagonals move speed on both axes, so they cover about 1.41 times the
                        // distance per frame.
                        movement.X = (float)speed;
                        movement.Y = (float)-speed;
                    }
                    else if (direction == 2)
                    {
                        movement.X = (float)speed;
                        movement.Y = 0;
                    }
                    else if (direction == 3)
                    {
                        movement.X = (float)speed;
                        movement.Y = (float)speed;
                    }
                    else if (direction == 4)
                    {
                        movement.X = 0;
                        movement.Y = (float)speed;
                    }
                    else if (direction == 5)
                    {
                        movement.X = (float)-speed;
                        movement.Y = (float)speed;
                    }
                    else if (direction == 6)
                    {
                        movement.X = (float)-speed;
                        movement.Y = 0;
                    }
                    else if (direction == 7)
                    {
                        movement.X = (float)-speed;
                        movement.Y = (float)-speed;
                    }
                    else
                    {
                        movement.X = 0;
                        movement.Y = 0;
                    }
                    // oldDirection keeps the last moving direction, so a standing person still
                    // faces and is hit-tested that way. It is never 8.
                    if (direction != 8)
                    {
                        oldDirection = direction;
                    }
                }
                // Runs after the new direction is chosen, because each wall is only checked for
                // directions heading into it.
                edgeDetect(screenSize, borderRegion); //don't go through walls
            }
        }

        /// <summary>
        /// Tests the hit box, not the drawn area, and only when the direction points at that wall,
        /// so a person already turning away is left alone. borderRegion narrows the top and bottom
        /// only.
        /// </summary>
        public void edgeDetect(Rectangle screenSize, int borderRegion) //makes them not go off the place
        {
            if (rectangle.Right > screenSize.Right && direction >= 1 && direction <= 3) //if at right wall, change direction if boolean Is Player is false
            {
                stopRight(screenSize, true);
            }
            if (rectangle.Left < screenSize.Left && direction >= 5 && direction <= 7) //if at left wall, change direction if boolean Is Player is false
            {
                stopLeft(screenSize, true);
            }
            if (rectangle.Bottom > screenSize.Bottom - borderRegion && direction >= 3 && direction <= 5) //if at bottom wall, change direction if boolean Is Player is false
            {
                stopDown(screenSize, true);
            }
            if (rectangle.Top < screenSize.Top + borderRegion && (direction == 7 || direction <= 1)) //if at top wall, change direction if boolean Is Player is false
            {
                stopUp(screenSize, true);
            }
        }

        /// <summary>
        /// With edgeOfMap true, screenSize is the play area. With false, it is an obstacle reached
        /// from below, and the person is placed below it. Non-players are stopped instead of moved.
        /// </summary>
        public void stopUp(Rectangle screenSize, bool edgeOfMap) //stops them from moving toward the wall's direction
        {
            if (isPlayer)
            {
                if (edgeOfMap)
                {
                    // Puts the hit box top 27 pixels below the area's top. The offset between hit
                    // box and drawn area does not change, so only drawnRectangle moves and the hit
                    // box follows at the next setHitBox.
                    drawnRectangle.Y = screenSize.Y + 27 - (rectangle.Y - drawnRectangle.Y);
                }
                else
                {
                    // The hit box bottom ends 15 pixels below the obstacle's bottom edge.
                    drawnRectangle.Y = screenSize.Bottom - (rectangle.Bottom - drawnRectangle.Y) + 15;
                }
            }
            else
            {
                moveAtEdge();//else they become stuck
            }
        }

        public void stopRight(Rectangle screenSize, bool edgeOfMap)
        {
            if (isPlayer)
            {
                if (edgeOfMap)
                {
                    // The hit box right edge ends 2 pixels inside the area's right edge. Example:
                    // a ninja facing right, whose hit box ends 99 into a 140 wide sprite, with the
                    // area ending at 1280, gets X = 1280 - 140 + 41 - 2 = 1179.
                    drawnRectangle.X = screenSize.Right - drawnRectangle.Width + (drawnRectangle.Right - rectangle.Right) - 2;
                }
                else
                {
                    // The hit box right edge lands on the obstacle's left edge.
                    drawnRectangle.X = screenSize.X - drawnRectangle.Width + (drawnRectangle.Right - rectangle.Right);
                }
            }
            else
            {
                moveAtEdge();
            }
        }

        public void stopDown(Rectangle screenSize, bool edgeOfMap)
        {
            if (isPlayer)
            {
                if (edgeOfMap)
                {
                    // The hit box bottom ends 27 pixels above the area's bottom.
                    drawnRectangle.Y = screenSize.Bottom - 27 - drawnRectangle.Height + (drawnRectangle.Bottom - rectangle.Bottom);
                }
                else
                {
                    // The hit box bottom lands on the obstacle's top edge.
                    drawnRectangle.Y = screenSize.Top - drawnRectangle.Height + (drawnRectangle.Bottom - rectangle.Bottom);
                }
            }
            else
            {
                moveAtEdge();
            }
        }

        public void stopLeft(Rectangle screenSize, bool edgeOfMap)
        {
            if (isPlayer)
            {
                if (edgeOfMap)
                {
                    // The hit box left edge lands on the area's left edge.
                    drawnRectangle.X = screenSize.X - (rectangle.X - drawnRectangle.X);
                }
                else
                {
                    // The hit box left edge lands on the obstacle's right edge.
                    drawnRectangle.X = screenSize.Right - (rectangle.X - drawnRectangle.X);
                }
            }
            else
            {
                moveAtEdge();
            }
        }

        /// <summary>
        /// Non-player wall response: stop, then wait fewer than hitWall frames before Move picks a
        /// new random direction. hitWall is only ever 10 or 30, so the modulo never divides by
        /// zero.
        /// </summary>
        void moveAtEdge() // makes their direction random, so no wall situations
        {
            // For example, 250 % 30 leaves 10 frames. A multiple of 30 gives 0, and the next Move
            // picks a new direction at once.
            time_remaining %= hitWall;
            // Direction 8 matches none of the edge tests, so the person is not stopped again while
            // waiting.
            direction = 8;
            movement.X = 0;
            movement.Y = 0;
        }

        /// <summary>
        /// Boxes are offsets from drawnRectangle, chosen by outfit and by oldDirection in pairs:
        /// up/up-right, right/down-right, down/down-left, left/up-left. Call after every change to
        /// drawnRectangle, outfit, look or facing.
        /// </summary>
        public void setHitBox()
        {
            // Looking like a werewolf overrides the outfit's boxes.
            if (!lookWerewolf)
            {
                if (outfitNumber == 0)
                {
                    setNinja();
                }
                else if (outfitNumber == 1)
                {
                    setKnight();
                }
                else if (outfitNumber == 2)
                {
                    setKing();
                }
                else if (outfitNumber == 3)
                {
                    setPeasant();
                }
                else if (outfitNumber == 4)
                {
                    setNoble();
                }
                else if (outfitNumber == 5)
                {
                    setBandit();
                }
            }
            else
            {
                setWerewolf();
            }
        }

        /// <summary>
        /// rectangle is the body box; stabBox is a thin strip reaching out on the facing side.
        /// Facing right it spans X+98 to X+140, the right edge of the 140 wide sprite; facing left
        /// it starts at X+0.
        /// </summary>
        public void setNinja()
        {
            if (oldDirection == 0 || oldDirection == 1) //for ninja up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 57;
                rectangle.Y = drawnRectangle.Y + 40;
                rectangle.Width = 27;
                rectangle.Height = 82;
                stabBox.X = drawnRectangle.X + 63;
                stabBox.Y = drawnRectangle.Y;
                stabBox.Width = 8;
                stabBox.Height = 37;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions
            {
                rectangle.X = drawnRectangle.X + 55;
                rectangle.Y = drawnRectangle.Y + 46;
                rectangle.Width = 44;
                rectangle.Height = 73;
                stabBox.X = drawnRectangle.X + 98;
                stabBox.Y = drawnRectangle.Y + 64;
                stabBox.Width = 42;
                stabBox.Height = 7;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions
            {
                rectangle.X = drawnRectangle.X + 52;
                rectangle.Y = drawnRectangle.Y + 54;
                rectangle.Width = 36;
                rectangle.Height = 69;
                stabBox.X = drawnRectangle.X + 64;
                stabBox.Y = drawnRectangle.Y + 115;
                stabBox.Width = 8;
                stabBox.Height = 43;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions
            {
                rectangle.X = drawnRectangle.X + 41;
                rectangle.Y = drawnRectangle.Y + 47;
                rectangle.Width = 44;
                rectangle.Height = 73;
                stabBox.X = drawnRectangle.X + 0;
                stabBox.Y = drawnRectangle.Y + 64;
                stabBox.Width = 42;
                stabBox.Height = 7;
            }
        }

        public void setKnight()
        {
            if (oldDirection == 0 || oldDirection == 1) //for knight up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 53;
                rectangle.Y = drawnRectangle.Y + 38;
                rectangle.Width = 32;
                rectangle.Height = 85;
                stabBox.X = drawnRectangle.X + 77;
                stabBox.Y = drawnRectangle.Y;
                stabBox.Width = 9;
                stabBox.Height = 56;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions od them
            {
                rectangle.X = drawnRectangle.X + 52;
                rectangle.Y = drawnRectangle.Y + 43;
                rectangle.Width = 37;
                rectangle.Height = 76;
                stabBox.X = drawnRectangle.X + 92;
                stabBox.Y = drawnRectangle.Y + 61;
                stabBox.Width = 47;
                stabBox.Height = 10;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions od them
            {
                rectangle.X = drawnRectangle.X + 57;
                rectangle.Y = drawnRectangle.Y + 44;
                rectangle.Width = 31;
                rectangle.Height = 76;
                stabBox.X = drawnRectangle.X + 53;
                stabBox.Y = drawnRectangle.Y + 88;
                stabBox.Width = 9;
                stabBox.Height = 55;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions od them
            {
                rectangle.X = drawnRectangle.X + 51;
                rectangle.Y = drawnRectangle.Y + 43;
                rectangle.Width = 37;
                rectangle.Height = 76;
                stabBox.X = drawnRectangle.X + 0;
                stabBox.Y = drawnRectangle.Y + 60;
                stabBox.Width = 46;
                stabBox.Height = 11;
            }
        }

        public void setKing()
        {
            if (oldDirection == 0 || oldDirection == 1) //for king up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 48;
                rectangle.Y = drawnRectangle.Y + 39;
                rectangle.Width = 36;
                rectangle.Height = 87;
                stabBox.X = drawnRectangle.X + 60;
                stabBox.Y = drawnRectangle.Y;
                stabBox.Width = 16;
                stabBox.Height = 33;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions of them od them
            {
                rectangle.X = drawnRectangle.X + 54;
                rectangle.Y = drawnRectangle.Y + 37;
                rectangle.Width = 44;
                rectangle.Height = 80;
                stabBox.X = drawnRectangle.X + 97;
                stabBox.Y = drawnRectangle.Y + 54;
                stabBox.Width = 42;
                stabBox.Height = 9;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 54;
                rectangle.Y = drawnRectangle.Y + 50;
                rectangle.Width = 35;
                rectangle.Height = 69;
                stabBox.X = drawnRectangle.X + 71;
                stabBox.Y = drawnRectangle.Y + 114;
                stabBox.Width = 10;
                stabBox.Height = 44;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 43;
                rectangle.Y = drawnRectangle.Y + 37;
                rectangle.Width = 44;
                rectangle.Height = 80;
                stabBox.X = drawnRectangle.X + 0;
                stabBox.Y = drawnRectangle.Y + 54;
                stabBox.Width = 44;
                stabBox.Height = 9;
            }
        }

        public void setPeasant()
        {
            if (oldDirection == 0 || oldDirection == 1) //for peasant up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 57;
                rectangle.Y = drawnRectangle.Y + 35;
                rectangle.Width = 26;
                rectangle.Height = 79;
                stabBox.X = drawnRectangle.X + 70;
                stabBox.Y = drawnRectangle.Y + 11;
                stabBox.Width = 13;
                stabBox.Height = 38;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions of them od them
            {
                rectangle.X = drawnRectangle.X + 54;
                rectangle.Y = drawnRectangle.Y + 39;
                rectangle.Width = 37;
                rectangle.Height = 80;
                stabBox.X = drawnRectangle.X + 89;
                stabBox.Y = drawnRectangle.Y + 58;
                stabBox.Width = 40;
                stabBox.Height = 12;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 54;
                rectangle.Y = drawnRectangle.Y + 56;
                rectangle.Width = 33;
                rectangle.Height = 69;
                stabBox.X = drawnRectangle.X + 61;
                stabBox.Y = drawnRectangle.Y + 116;
                stabBox.Width = 16;
                stabBox.Height = 36;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 48;
                rectangle.Y = drawnRectangle.Y + 39;
                rectangle.Width = 37;
                rectangle.Height = 80;
                stabBox.X = drawnRectangle.X + 7;
                stabBox.Y = drawnRectangle.Y + 58;
                stabBox.Width = 40;
                stabBox.Height = 12;
            }
        }

        public void setNoble()
        {
            if (oldDirection == 0 || oldDirection == 1) //for noble up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 56;
                rectangle.Y = drawnRectangle.Y + 36;
                rectangle.Width = 27;
                rectangle.Height = 77;
                stabBox.X = drawnRectangle.X + 58;
                stabBox.Y = drawnRectangle.Y + 21;
                stabBox.Width = 8;
                stabBox.Height = 29;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions of them od them
            {
                rectangle.X = drawnRectangle.X + 58;
                rectangle.Y = drawnRectangle.Y + 38;
                rectangle.Width = 37;
                rectangle.Height = 81;
                stabBox.X = drawnRectangle.X + 93;
                stabBox.Y = drawnRectangle.Y + 57;
                stabBox.Width = 30;
                stabBox.Height = 8;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions od them
            {
                rectangle.X = drawnRectangle.X + 50;
                rectangle.Y = drawnRectangle.Y + 56;
                rectangle.Width = 33;
                rectangle.Height = 69;
                stabBox.X = drawnRectangle.X + 69;
                stabBox.Y = drawnRectangle.Y + 104;
                stabBox.Width = 7;
                stabBox.Height = 29;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 44;
                rectangle.Y = drawnRectangle.Y + 38;
                rectangle.Width = 37;
                rectangle.Height = 80;
                stabBox.X = drawnRectangle.X + 17;
                stabBox.Y = drawnRectangle.Y + 57;
                stabBox.Width = 30;
                stabBox.Height = 8;
            }
        }

        public void setBandit()
        {
            if (oldDirection == 0 || oldDirection == 1) //for bandit up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 54;
                rectangle.Y = drawnRectangle.Y + 45;
                rectangle.Width = 30;
                rectangle.Height = 79;
                stabBox.X = drawnRectangle.X + 63;
                stabBox.Y = drawnRectangle.Y + 13;
                stabBox.Width = 7;
                stabBox.Height = 37;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions of them od them
            {
                rectangle.X = drawnRectangle.X + 46;
                rectangle.Y = drawnRectangle.Y + 47;
                rectangle.Width = 37;
                rectangle.Height = 78;
                stabBox.X = drawnRectangle.X + 99;
                stabBox.Y = drawnRectangle.Y + 72;
                stabBox.Width = 40;
                stabBox.Height = 8;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions od them
            {
                rectangle.X = drawnRectangle.X + 59;
                rectangle.Y = drawnRectangle.Y + 48;
                rectangle.Width = 38;
                rectangle.Height = 75;
                stabBox.X = drawnRectangle.X + 65;
                stabBox.Y = drawnRectangle.Y + 109;
                stabBox.Width = 6;
                stabBox.Height = 40;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 55;
                rectangle.Y = drawnRectangle.Y + 47;
                rectangle.Width = 37;
                rectangle.Height = 78;
                stabBox.X = drawnRectangle.X + 0;
                stabBox.Y = drawnRectangle.Y + 72;
                stabBox.Width = 40;
                stabBox.Height = 9;
            }
        }

        /// <summary>
        /// Werewolf boxes are much larger. For example, the right-facing stab box is 61 by 73,
        /// against about 42 by 7 for people.
        /// </summary>
        public void setWerewolf()
        {
            if (oldDirection == 0 || oldDirection == 1) //for werewolf up and up-right directions
            {
                rectangle.X = drawnRectangle.X + 44;
                rectangle.Y = drawnRectangle.Y + 28;
                rectangle.Width = 56;
                rectangle.Height = 93;
                stabBox.X = drawnRectangle.X + 26;
                stabBox.Y = drawnRectangle.Y + 19;
                stabBox.Width = 93;
                stabBox.Height = 57;
            }
            if (oldDirection == 2 || oldDirection == 3) //for right and down-right directions of them od them
            {
                rectangle.X = drawnRectangle.X + 13;
                rectangle.Y = drawnRectangle.Y + 27;
                rectangle.Width = 87;
                rectangle.Height = 100;
                stabBox.X = drawnRectangle.X + 77;
                stabBox.Y = drawnRectangle.Y + 52;
                stabBox.Width = 61;
                stabBox.Height = 73;
            }
            if (oldDirection == 4 || oldDirection == 5) //for down and down-left directions od them
            {
                rectangle.X = drawnRectangle.X + 45;
                rectangle.Y = drawnRectangle.Y + 41;
                rectangle.Width = 51;
                rectangle.Height = 82;
                stabBox.X = drawnRectangle.X + 23;
                stabBox.Y = drawnRectangle.Y + 102;
                stabBox.Width = 93;
                stabBox.Height = 56;
            }
            if (oldDirection == 6 || oldDirection == 7) //for left and up-left directions of them od them
            {
                rectangle.X = drawnRectangle.X + 40;
                rectangle.Y = drawnRectangle.Y + 28;
                rectangle.Width = 88;
                rectangle.Height = 98;
                stabBox.X = drawnRectangle.X + 2;
                stabBox.Y = drawnRectangle.Y + 53;
                stabBox.Width = 61;
                stabBox.Height = 73;
            }
        }

        /// <summary>
        /// Starts the outfit's power and its abilityLength frame count. A werewolf at night gets no
        /// power.
        /// </summary>
        public void activatePower(bool night) //power assigned to each person
        {
            if (!isWerewolf || !night)
            {
                if (outfitNumber == 0)
                {
                    // The fog starts as a 70 by 70 square at the hit box's left minus 12 and its
                    // top; growFog widens it from there.
                    fogRectangle.X = rectangle.X - 12;
                    fogRectangle.Y = rectangle.Y;
                    fogRectangle.Width = 70;
                    fogRectangle.Height = 70;
                    abilityLength = 360;
                }
                if (outfitNumber == 1)
                {
                    abilityLength = 160;
                    // The knight's power marks the knight itself as held, which freezes its
                    // walking animation; endPower clears it.
                    held = true;
                }
                if (outfitNumber == 2)
                {
                    abilityLength = 120;
                }
                if (outfitNumber == 3)
                {
                    abilityLength = 180;
                    speed = 2;
                }
                if (outfitNumber == 4)
                {
                    abilityLength = 150;
                }
            }



        }

        /// <summary>
        /// Undoes only the knight's held flag and the peasant's speed. Every power ends with
        /// abilityLength at -1, meaning none is running.
        /// </summary>
        public void endPower() //power assigned to each person
        {
            if (outfitNumber == 1)
            {
                held = false;
            }
            if (outfitNumber == 3)
            {
                speed = 1;
            }
            abilityLength = -1;
        }

        /// <summary>
        /// Growing by 1 on each side keeps the center fixed; after 10 calls the 70 square is 90 by
        /// 90.
        /// </summary>
        public void growFog() //grow the fog
        {
            fogRectangle.X--;
            fogRectangle.Y--;
            fogRectangle.Width += 2;
            fogRectangle.Height += 2;
        }

        /// <summary>
        /// scared is the direction to flee in (0-7), set by the caller for this frame. Each new
        /// scare restarts the run for 60-179 frames at speed 2.
        /// </summary>
        void scaredMove()
        {
            if (scared > -1) //if a nearby person is stabbed, direction changes away from stabbed person and screams
            {
                time_remaining = rand.Next(60, 180);
                // The scream comes ten Move calls later; the check is in Move.
                screamTime = time_remaining - 10;
                speed = 2;
                if (scared == 0)
                {
                    movement.X = 0;
                    movement.Y = (float)-speed;
                    direction = 0;
                }
                if (scared == 1)
                {
                    movement.X = (float)speed;
                    movement.Y = (float)-speed;
                    direction = 1;
                }
                if (scared == 2)
                {
                    movement.X = (float)speed;
                    movement.Y = 0;
                    direction = 2;
                }
                if (scared == 3)
                {
                    movement.X = (float)speed;
                    movement.Y = (float)speed;
                    direction = 3;
                }
                if (scared == 4)
                {
                    movement.X = 0;
                    movement.Y = (float)speed;
                    direction = 4;
                }
                if (scared == 5)
                {
                    movement.X = (float)-speed;
                    movement.Y = (float)speed;
                    direction = 5;
                }
                if (scared == 6)
                {
                    movement.X = (float)-speed;
                    movement.Y = 0;
                    direction = 6;
                }
                if (scared == 7)
                {
                    movement.X = (float)-speed;
                    movement.Y = (float)-speed;
                    direction = 7;
                }
                // Facing follows the flight direction, so the sprite and hit box turn with it.
                oldDirection = direction;
            }
        }

        /// <summary>
        /// A non-guard keeps chasing only while the caller sends a code each frame. Its timer is
        /// held at 30, so it returns to wandering 30 frames after the last code.
        /// </summary>
        void agressiveMove()
        {
            if (!guard)
            {
                time_remaining = 30;
            }
            else if (holdingWho == -1)
            {
                // A guard not holding anyone chases for 80-119 frames at speed 2; a holding guard
                // keeps still.
                isAgressive = true;
                time_remaining = rand.Next(80, 120);
                speed = 2;
            }
            if (isAgressive && holdingWho == -1)
            {
                // Straight chase codes point the opposite way from the same direction number: 0
                // goes down, 2 left, 4 up, 6 right.
                if (agressive == 0)
                {
                    movement.X = 0;
                    movement.Y = (float)speed;
                    direction = 4;
                }
                if (agressive == 2)
                {
                    movement.X = (float)-speed;
                    movement.Y = 0;
                    direction = 6;
                }
                if (agressive == 4)
                {
                    movement.X = 0;
                    movement.Y = (float)-speed;
                    direction = 0;
                }
                if (agressive == 6)
                {
                    movement.X = (float)speed;
                    movement.Y = 0;
                    direction = 2;
                }
                // Only guards use the diagonal codes, mapped the same way: 1 down-left, 3 up-left,
                // 5 up-right, 7 down-right.
                if (guard)
                {
                    if (agressive == 1)
                    {
                        movement.X = (float)-speed;
                        movement.Y = (float)speed;
                        direction = 5;
                    }
                    if (agressive == 3)
                    {
                        movement.X = (float)-speed;
                        movement.Y = (float)-speed;
                        direction = 7;
                    }
                    if (agressive == 5)
                    {
                        movement.X = (float)speed;
                        movement.Y = (float)-speed;
                        direction = 1;
                    }
                    if (agressive == 7)
                    {
                        movement.X = (float)speed;
                        movement.Y = (float)speed;
                        direction = 3;
                    }
                }
                oldDirection = direction;
            }
        }

        /// <summary>
        /// Only the first playerCount entries of all can be taken hostage, and a guard holds at
        /// most one. Nothing happens unless the guard is chasing.
        /// </summary>
        public void guardHolding(Person[] all, int playerCount)
        {
            if (guard && isAgressive)
            {
                for (int i = 0; i < playerCount; i++)
                {
                    // Edges that only touch count as overlapping.
                    if (rectangle.Left <= all[i].rectangle.Right && rectangle.Right >= all[i].rectangle.Left && all[i].rectangle.Top <= rectangle.Bottom && all[i].rectangle.Bottom >= rectangle.Top && !all[i].held && holdingWho == -1 && !dead) //if the people reach them and no one holds them
                    {
                        all[i].held = true;
                        holdingWho = i;
                        movement.X = 0;
                        movement.Y = 0;
                        // The guard stands for 240 frames. The captive's freePlayer, counted down
                        // in draw, clears held on its own if the guard has not let go by then.
                        time_remaining = 240;
                        all[i].freePlayer = 250;
                    }
                    // Releases when the hold time runs out or the guard is dead; only the person
                    // this guard holds is freed.
                    if ((time_remaining <= 1 || dead) && all[i].held && holdingWho == i)
                    {
                        isAgressive = all[i].held = false;
                        holdingWho = -1;
                        // Zero makes the next Move pick a new wandering direction straight away.
                        time_remaining = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Call once per frame. While infected, it counts infectedTime down from 600, then makes
        /// the person plagued and aggressive. stabTime is zeroed on every call in both states.
        /// </summary>
        public void isInfected()
        {
            if (infected && !plagued && infectedTime > 0) //not plagued time passes
            {
                stabTime = 0;
                infectedTime--;
            }
            else if (infected && infectedTime == 0) //if their time spent infected is decreased to 0, they turn into zombies, become infected, and are aggressive
            {
                // Keeps running on every call once plagued, since infectedTime stays at 0.
                stabTime = 0;
                isAgressive = true;
                plagued = true;
            }
        }

        public void scream(SoundBank sound) //random scream from the people
        {
            // Male outfits pick one of two cues, female ones one of three. The names must exist in
            // the sound bank.
            int whichScream;
            if (male)
            {
                whichScream = rand.Next(2);
                if (whichScream == 0)
                    sound.PlayCue("shortScream");
                else
                    sound.PlayCue("guyScream");
            }
            else
            {
                whichScream = rand.Next(3);
                if (whichScream == 0)
                    sound.PlayCue("femaleScream");
                else if (whichScream == 1)
                    sound.PlayCue("Girlscream");
                else
                    sound.PlayCue("girlScream2");
            }
        }

        /// <summary>
        /// knightCrouch holds 12 textures, three per facing (base, alternate skin, plagued),
        /// starting at 0 up, 3 right, 6 down, 9 left.
        /// </summary>
        public void drawKnightCrouch(Texture2D[] knightCrouch, SpriteBatch spriteBatch, int typeOfGame) //draw the knight in crouch for survival
        {
            if (oldDirection == 0 || oldDirection == 1)
            {
                crouch(spriteBatch, knightCrouch, 0, typeOfGame);
            }
            else if (oldDirection == 2 || oldDirection == 3)
            {
                crouch(spriteBatch, knightCrouch, 3, typeOfGame);
            }
            else if (oldDirection == 4 || oldDirection == 5)
            {
                crouch(spriteBatch, knightCrouch, 6, typeOfGame);
            }
            else if (oldDirection == 6 || oldDirection == 7)
            {
                crouch(spriteBatch, knightCrouch, 9, typeOfGame);
            }
        }

        public void crouch(SpriteBatch spriteBatch, Texture2D[] knightCrouch, int dir, int typeOfGame) //picks which crouch to draw
        {
            int draw;
            // && binds tighter than ||, so in game type 0 a shade 1 person gets the alternate
            // frame even when plagued. Plagued wins only otherwise.
            if (infected && !plagued || (typeOfGame == 0 && shadeNumber == 1))
            {
                draw = dir + 1;
            }
            else if (plagued)
            {
                draw = dir + 2;
            }
            else
            {
                draw = dir;
            }
            spriteBatch.Draw(knightCrouch[draw], drawnRectangle, Color.White);
        }

        public void draw(SpriteBatch spriteBatch, bool paused, int typeOfGame, int endScreenTime) //draw the person
        {
            // stabTime counts down once per draw. It stops only while paused with endScreenTime 0
            // or more.
            if (stabTime > 0 && !(paused && endScreenTime >= 0)) //if they are stabbed and not paused or for the end game
            {
                stabTime--;
            }
            // freePlayer ticks only while held and unpaused. At -1 it never clears held, so the
            // knight's own power hold lasts until endPower.
            if (!paused && held) 
            {
                if (freePlayer == 0)
                {
                    held = false;
                }
                if (freePlayer > 0)
                {
                    freePlayer--;
                }
            }
            // Base indexes into Outfit are up 0, right 9, down 24, left 33; werewolf skins use 0,
            // 3, 8, 11.
            if (oldDirection == 0 || oldDirection == 1) //when moving up or diagonal up
            {
                if (!lookWerewolf)
                {
                    vertDrawSkins(spriteBatch, 0, paused, typeOfGame);
                }
                else
                {
                    vertWereDrawSkins(spriteBatch, 0, paused);
                }
            }
            else if (oldDirection == 2 || oldDirection == 3) //when moving right and diagonal right
            {
                if (!lookWerewolf)
                {
                    horizDrawSkins(spriteBatch, 9, paused, typeOfGame);
                }
                else
                {
                    horizWereDrawSkins(spriteBatch, 3, paused);
                }
            }
            else if (oldDirection == 4 || oldDirection == 5) //when moving down and diagonal down
            {
                if (!lookWerewolf)
                {
                    vertDrawSkins(spriteBatch, 24, paused, typeOfGame);
                }
                else
                {
                    vertWereDrawSkins(spriteBatch, 8, paused);
                }
            }
            else if (oldDirection == 6 || oldDirection == 7) //when moving left and diagonal left
            {
                if (!lookWerewolf)
                {
                    horizDrawSkins(spriteBatch, 33, paused, typeOfGame);
                }
                else
                {
                    horizWereDrawSkins(spriteBatch, 11, paused);
                }
            }
        }

        public void vertDrawSkins(SpriteBatch spriteBatch, int dir, bool paused, int typeOfGame) //vertical drawing - up and down
        {
            int draw;
            // Legs move only while walking, unpaused, not held and not holding someone. A standing
            // or captive person freezes on the current frame.
            if ((direction != 8 && !paused && !held) && holdingWho == -1)
            {
                if (--vertStepTime <= 0) //counter until its time to change steps - this makes the walking look good
                {
                    // step is shared with horizontal drawing, which counts 0-3. Any value but 0
                    // shows the second frame here and is reset to 0 on the next change.
                    if (step == 0)
                    {
                        step = 1;
                    }
                    else
                    {
                        step = 0;
                    }
                    // Faster people step more often: every 14 draws at speed 1, every 10 at speed
                    // 2.
                    if (speed == 1)
                    {
                        vertStepTime = 14;
                    }
                    else if (speed == 2)
                    {
                        vertStepTime = 10;
                    }
                }
            }
            // Example facing down (base 24): normal 24-26, infected or game type 0 shade 1 at
            // 27-29, plagued at 30-32.
            if (infected && !plagued || ((typeOfGame == 0) && shadeNumber == 1))
            {
                draw = dir + 3; //infected people draw infected skin - for abilities ONLY in tutorial and survival
            }
            else if (plagued)
            {
                draw = dir + 6;
            }
            else
            {
                draw = dir;
            }
            // The stabbed frame shows until stabTime falls to 10.
            if (stabTime > 10)
            {
                spriteBatch.Draw(Outfit[draw + 2], drawnRectangle, Color.White); //sample person z looking up or down when stabbed
            }
            else if (step == 0)
            {
                spriteBatch.Draw(Outfit[draw], drawnRectangle, Color.White); //sample person A looking up or down
            }
            else
            {
                spriteBatch.Draw(Outfit[draw + 1], drawnRectangle, Color.White); //sample person B looking up or down
            }
        }

        public void horizDrawSkins(SpriteBatch spriteBatch, int dir, bool paused, int typeOfGame) //horizontal drawing - right and left
        {
            int draw;
            if ((direction != 8 && !paused && !held) && holdingWho == -1)
            {
                if (--horizStepTime <= 0) //counter until its time to change steps - this makes the walking look good
                {
                    // Four walking frames cycle 0, 1, 2, 3, 0, changing every 12 draws at speed 1
                    // and every 10 at speed 2.
                    if (step < 3)
                    {
                        step++;
                    }
                    else
                    {
                        step = 0;
                    }
                    if (speed == 1)
                    {
                        horizStepTime = 12;
                    }
                    else if (speed == 2)
                    {
                        horizStepTime = 10;
                    }
                }
            }
            // Example facing right (base 9): normal 9-13, alternate 14-18, plagued 19-23. The
            // fifth of each set is the stabbed frame.
            if (infected && !plagued || ((typeOfGame == 0) && shadeNumber == 1))
            {
                draw = dir + 5; //infected people draw infected skin - for abilities ONLY in tutorial and survival
            }
            else if (plagued)
            {
                draw = dir + 10;
            }
            else
            {
                draw = dir;
            }
            if (stabTime > 10)
            {
                spriteBatch.Draw(Outfit[draw + 4], drawnRectangle, Color.White); //sample person E looking right or left
            }
            else if (step == 0)
            {
                spriteBatch.Draw(Outfit[draw], drawnRectangle, Color.White); //sample person A looking right or left
            }
            else if (step == 1)
            {
                spriteBatch.Draw(Outfit[draw + 1], drawnRectangle, Color.White); //sample person B looking right or left
            }
            else if (step == 2)
            {
                spriteBatch.Draw(Outfit[draw + 2], drawnRectangle, Color.White); //sample person C looking right or left
            }
            else
            {
                spriteBatch.Draw(Outfit[draw + 3], drawnRectangle, Color.White); //sample person D looking right or left
            }
        }

        public void vertWereDrawSkins(SpriteBatch spriteBatch, int dir, bool paused) //vertical drawing for werewolves - up and down
        {
            // Werewolves keep walking even while held, and have no skin variants.
            if (direction != 8 && !paused)
            {
                if (--vertStepTime <= 0) //counter until its time to change steps - this makes the walking look good
                {
                    if (step == 0)
                    {
                        step = 1;
                    }
                    else
                    {
                        step = 0;
                    }
                    if (speed == 1)
                    {
                        vertStepTime = 14;
                    }
                    else if (speed == 2)
                    {
                        vertStepTime = 10;
                    }
                }
            }
            // The werewolf stabbed frame shows only while stabTime is over 5.
            if (stabTime > 5)
            {
                spriteBatch.Draw(WerewolfSkins[dir + 2], drawnRectangle, Color.White); //sample person z looking up or down when stabbed
            }
            else if (step == 0)
            {
                spriteBatch.Draw(WerewolfSkins[dir], drawnRectangle, Color.White); //sample person A looking up or down
            }
            else
            {
                spriteBatch.Draw(WerewolfSkins[dir + 1], drawnRectangle, Color.White); //sample person B looking up or down
            }
        }

        public void horizWereDrawSkins(SpriteBatch spriteBatch, int dir, bool paused) //horizontal drawing for werewolves - right and left
        {
            if (direction != 8 && !paused)
            {
                if (--horizStepTime <= 0) //counter until its time to change steps - this makes the walking look good
                {
                    if (step < 3)
                    {
                        step++;
                    }
                    else
                    {
                        step = 0;
                    }
                    if (speed == 1)
                    {
                        horizStepTime = 12;
                    }
                    else if (speed == 2)
                    {
                        horizStepTime = 10;
                    }
                }
            }
            if (stabTime > 5)
            {
                spriteBatch.Draw(WerewolfSkins[dir + 4], drawnRectangle, Color.White); //sample person E looking right or left
            }
            else if (step == 0)
            {
                spriteBatch.Draw(WerewolfSkins[dir], drawnRectangle, Color.White); //sample person A looking right or left
            }
            else if (step == 1)
            {
                spriteBatch.Draw(WerewolfSkins[dir + 1], drawnRectangle, Color.White); //sample person B looking right or left
            }
            else if (step == 2)
            {
                spriteBatch.Draw(WerewolfSkins[dir + 2], drawnRectangle, Color.White); //sample person C looking right or left
            }
            else
            {
                spriteBatch.Draw(WerewolfSkins[dir + 3], drawnRectangle, Color.White); //sample person D looking right or left
            }
        }

    }
}
