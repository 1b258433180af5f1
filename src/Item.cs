/*
 * Scatters costume shops, or fog patches, over random screen positions and swaps a person's outfit
 * when they stand fully inside a shop. The per-shop lists are parallel by index, and placeShops
 * appends location and, through costumeShopHitBox, hitBox in index order. stacked then flags shops
 * that share an identical tile, so that changeOutfit lets only one of them act.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Murderous_Market
{
    //items that are passed through without effect
    class Item
    {
        public bool isFog;
        public int count;
        public List<Rectangle> location,hitBox;
        public List<Texture2D> appearance;
        /// <summary>
        /// Shade is 0 whenever costume is 3, otherwise 0 or 1.
        /// </summary>
        public List<int> costume;
        public List<int> shade;
        public bool closed;
        /// <summary>
        /// True marks a shop lying under an identical rectangle with a higher index.
        /// </summary>
        List<bool> dogPiledShops;

        public Item(bool fog, int count, Random rand, Rectangle screenSize, int mapType, int overscan, int SkinCount)
        {
            isFog = fog;
            this.count = count;
            location = new List<Rectangle>(count);
            hitBox = new List<Rectangle>(count);
            appearance = new List<Texture2D>(count);
            costume = new List<int>(count);
            shade = new List<int>(count);
            dogPiledShops = new List<bool>(count);
            closed = false;
            if (isFog)
            {
                for (int i = 0; i < count; i++)
                {
                    // Fog patches are 230 px squares with Y from 27 to Bottom-257; fog gets no
                    // costumes, shades, flags or hitboxes.
                    location.Add( new Rectangle(rand.Next(screenSize.Right - 230),
                                      rand.Next(27, screenSize.Bottom - 27 - 230),
                                      230, 230));
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    dogPiledShops.Add(false);
                    // Passing true appends to the lists, so these calls must run in index order.
                    placeShops(screenSize, rand, true, i, mapType, overscan);
                    costume.Add(rand.Next(SkinCount));
                    if (costume[i] != 3)
                        shade.Add(rand.Next(2));
                    else
                        shade.Add(0);
                }
            }
            stacked();
        }
        /// <summary>
        /// Each ordered pair of identical rectangles sets the lower index true and the higher
        /// false; since both orders are visited, shops stacked at 0, 1 and 2 end with 0 and 1
        /// flagged and 2 active.
        /// </summary>
        public void stacked()
        {
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < count; j++)
                {
                    if (i != j && location[i] == location[j])
                    {
                        dogPiledShops[i] = (i < j);
                        dogPiledShops[j] = (i > j);
                    }
                }
            }
        }
        /// <summary>
        /// A 100x109 tile gets a 76x85 box at (X+12, Y+12); newlyCalled appends, so i must equal
        /// hitBox.Count, otherwise index i is replaced.
        /// </summary>
        public void costumeShopHitBox(int i,bool newlyCalled)
        {
            if (newlyCalled)
            {
                hitBox.Add(new Rectangle(location[i].X + 12,
                                        location[i].Y + 12,
                                        location[i].Width - 24, location[i].Height - 24));
            }
            else
                hitBox[i] = new Rectangle(location[i].X + 12,
                                        location[i].Y + 12,
                                        location[i].Width - 24, location[i].Height - 24);
        }
        /// <summary>
        /// With newlyCalled false, index current is overwritten, so one shop can be re-rolled
        /// without shifting the other indexes.
        /// </summary>
        public void placeShops(Rectangle screenSize, Random rand, bool newlyCalled, int current, int mapType, int overscan)
        {
            int tileWidth = 100;
            int tileHeight = 109;
            // For a 1280x720 screen at the origin, rowAcross is 11 and columnDown is 5, so X runs
            // 0..1000 in steps of 100 and Y runs 27..463 in steps of 109.
            int rowAcross = (screenSize.Right - tileWidth) / tileWidth;
            int columnDown = (screenSize.Bottom - tileHeight - 40) / tileHeight;
            int XgridSpot = (rand.Next(rowAcross) * tileWidth) + screenSize.Left;
            int YgridSpot = (rand.Next(columnDown) * tileHeight) + screenSize.Top + 27;
            if (newlyCalled)
            {
                // On map type 1, a tile crossing the band from 256 - overscan/3 to 439 +
                // overscan/6 moves one tile up if Y is below 320, else one tile down; with
                // overscan 0, Y 245 goes to 136 and Y 354 goes to 463.
                if (mapType == 1 && YgridSpot + tileWidth - 5 > 256 - overscan / 3
                   && YgridSpot < 439 + overscan/6)
                { 
                    if (YgridSpot + tileWidth - 5 > 256 - overscan / 3
                    && YgridSpot < 320)
                        location.Add(new Rectangle(XgridSpot, YgridSpot - tileHeight, tileWidth, tileHeight));
                    else
                        location.Add(new Rectangle(XgridSpot, YgridSpot + tileHeight, tileWidth, tileHeight));
                }
                else
                    location.Add(new Rectangle(XgridSpot, YgridSpot, tileWidth, tileHeight));
                costumeShopHitBox(current, true);
            }
            else
            {
                if (mapType == 1 && YgridSpot + tileWidth - 5 > 256 - overscan / 3
                   && YgridSpot < 439 + overscan/6)
                {
                    if (YgridSpot + tileWidth - 5 > 256 - overscan / 3
                    && YgridSpot < 320)
                        location[current] = new Rectangle(XgridSpot, YgridSpot - tileHeight, tileWidth, tileHeight);
                    else 
                        location[current] = new Rectangle(XgridSpot, YgridSpot + tileHeight, tileWidth, tileHeight);
                }
                else
                    location[current] = new Rectangle(XgridSpot, YgridSpot, tileWidth, tileHeight);
                costumeShopHitBox(current, false);
            }
        }

        /// <summary>
        /// Only a person strictly inside all four shop edges changes outfit; the loop never breaks,
        /// so among overlapping unflagged shops the highest matching index wins.
        /// </summary>
        public void changeOutfit(Person human, Texture2D[,] myOutfits)
        {
            if (!closed)
            {
                for(int i = 0; i < count; i++)
                {
                    Rectangle guy = human.rectangle, shop = location[i];
                    if (guy.Left > shop.Left && guy.Right < shop.Right
                        && guy.Top > shop.Top && guy.Bottom < shop.Bottom
                        && !dogPiledShops[i])
                    {
                        // Entering a shop cancels a running ability and resets speed to 1.
                        if (human.abilityLength > 0)
                        {
                            human.speed = 1;
                            human.abilityLength = 0;
                        }
                        human.outfitNumber = costume[i];
                        human.shadeNumber = shade[i];
                        human.setOutfit(human.outfitNumber, myOutfits, false);
                    }
                }
            }
        }
    }
}
