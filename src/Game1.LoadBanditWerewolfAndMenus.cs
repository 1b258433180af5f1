/*
 * Loads textures into fixed slots of Game1's shared arrays and builds the menu buttons and
 * customize sliders, placing them from screenSize. The methods only assign elements, so every
 * target array must already be allocated with enough slots. loadButtons rebuilds the pause and
 * score buttons on every call, but builds the main-menu chain only while firstTimeThrough is true.
 * Each later menu column takes its X from an earlier column's location, so the construction order
 * inside that block matters. loadCustomizePage creates the sliders with empty option lists and
 * then calls loadcustomizeOptions to fill them, so the sliders must exist before their options are
 * added.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Murderous_Market
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Fills row 5 of Outfits in four direction groups: up in 0-7, right in 9-22, down in 24-31
        /// and left in 33-46. Slots 8, 23 and 32 are not written here and keep whatever they held
        /// before.
        /// </summary>
        private void loadBandit()
        {
            // In the up group each suffix letter has its L, R and S frames in that order (0-2 and
            // 3-5), and the third suffix has only L and R (6-7).
            Outfits[5, 0] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditULN");
            Outfits[5, 1] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditURN");
            Outfits[5, 2] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditUSN");
            Outfits[5, 3] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditULI");
            Outfits[5, 4] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditURI");
            Outfits[5, 5] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditUSI");
            Outfits[5, 6] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditULP");
            Outfits[5, 7] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditURP");
            // Right frames run 1, 2, 3, 2 and then S for each of the first two suffixes (9-13,
            // 14-18), so frame 2 is stored twice in a cycle. ContentManager caches assets by name,
            // so the repeated load returns the texture already loaded. The last suffix has only
            // the four walk frames (19-22).
            Outfits[5, 9] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR1N");
            Outfits[5, 10] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR2N");
            Outfits[5, 11] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR3N");
            Outfits[5, 12] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR2N");
            Outfits[5, 13] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditRSN");
            Outfits[5, 14] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR1I");
            Outfits[5, 15] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR2I");
            Outfits[5, 16] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR3I");
            Outfits[5, 17] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR2I");
            Outfits[5, 18] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditRSI");
            Outfits[5, 19] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR1P");
            Outfits[5, 20] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR2P");
            Outfits[5, 21] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR3P");
            Outfits[5, 22] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditR2P");
            // The down group repeats the up layout: L, R, S for the first two suffixes and L, R
            // for the last, in 24-31.
            Outfits[5, 24] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDLN");
            Outfits[5, 25] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDRN");
            Outfits[5, 26] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDSN");
            Outfits[5, 27] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDLI");
            Outfits[5, 28] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDRI");
            Outfits[5, 29] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDSI");
            Outfits[5, 30] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDLP");
            Outfits[5, 31] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditDRP");
            // The left group repeats the right layout exactly, offset to 33-46.
            Outfits[5, 33] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL1N");
            Outfits[5, 34] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL2N");
            Outfits[5, 35] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL3N");
            Outfits[5, 36] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL2N");
            Outfits[5, 37] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditLSN");
            Outfits[5, 38] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL1I");
            Outfits[5, 39] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL2I");
            Outfits[5, 40] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL3I");
            Outfits[5, 41] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL2I");
            Outfits[5, 42] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditLSI");
            Outfits[5, 43] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL1P");
            Outfits[5, 44] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL2P");
            Outfits[5, 45] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL3P");
            Outfits[5, 46] = Content.Load<Texture2D>("Graphics/Characters/Bandit/BanditL2P");
        }

        /// <summary>
        /// Slot index is direction * 3 + suffix position, with directions in the order U, R, D, L
        /// and suffixes in the order N, I, P. For example, the right-facing P texture is at 1 * 3 +
        /// 2 = 5.
        /// </summary>
        private void loadKnightCrouch()
        {
            knightCrouch[0] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightUCN");
            knightCrouch[1] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightUCI");
            knightCrouch[2] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightUCP");
            knightCrouch[3] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightRCN");
            knightCrouch[4] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightRCI");
            knightCrouch[5] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightRCP");
            knightCrouch[6] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightDCN");
            knightCrouch[7] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightDCI");
            knightCrouch[8] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightDCP");
            knightCrouch[9] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightLCN");
            knightCrouch[10] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightLCI");
            knightCrouch[11] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightCrouch/KnightLCP");
        }

        /// <summary>
        /// Vertical directions get three skins (L, R, S) and horizontal ones get five (1-4 and S).
        /// This gives up 0-2, right 3-7, down 8-10 and left 11-15, which is 16 slots in all.
        /// </summary>
        private void loadwereWolf()
        {
            werewolfSkins[0] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfUL");
            werewolfSkins[1] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfUR");
            werewolfSkins[2] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfUS");
            werewolfSkins[3] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfR1");
            werewolfSkins[4] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfR2");
            werewolfSkins[5] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfR3");
            werewolfSkins[6] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfR4");
            werewolfSkins[7] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfRS");
            werewolfSkins[8] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfDL");
            werewolfSkins[9] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfDR");
            werewolfSkins[10] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfDS");
            werewolfSkins[11] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfL1");
            werewolfSkins[12] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfL2");
            werewolfSkins[13] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfL3");
            werewolfSkins[14] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfL4");
            werewolfSkins[15] = Content.Load<Texture2D>("Graphics/Werewolf/WerewolfSkins/WerewolfLS");
        }

        public void loadButtons()
        {
            // The four pause buttons form a column 38 px apart, starting 80 px left of and above
            // the screen centre. With a 1280x720 screen, X is 560 and the Y values are 280, 318,
            // 356 and 394.
            int index = 0;
            while (index < 4)
            {
                pauseButtons[index] = new Button(gameSounds, Color.White,
                    Color.Red, new Vector2((int)(screenSize.Right / 2) - 80, (int)(screenSize.Bottom / 2 - 80 + 38 * index)),
                                  Color.Gray, fontCredits, null, 0);

                index++;
            }
            // The spaces inside these labels are part of the drawn text and shift where each word
            // appears.
            pauseButtons[0].word = "   Resume";
            pauseButtons[1].word = "  Controls";
            pauseButtons[2].word = "Quit to Menu";
            pauseButtons[3].word = " Quit Game  ";
            // Only Resume starts selected, so the pause menu opens with the cursor on the first
            // entry.
            pauseButtons[0].selected = true;

            index = 0;
            while (index < 2)
            {
                // The two score-screen buttons sit 215 px in from the right edge, at bottom-110
                // and bottom-60.
                scoreButtons[index] = new Button(gameSounds, new Color(60, 60, 60), Color.Red,
                                new Vector2(screenSize.Right - 215, screenSize.Bottom - 110 + (index * 50)),
                                Color.Gray, fontCredits, daggerR, 1);

                index++;
            }

            scoreButtons[0].word = "Main Menu";
            scoreButtons[1].word = "Play again";

            // The main-menu chain is built only on the first pass. Later calls leave those buttons
            // and their selection state untouched, while the pause and score buttons above are
            // replaced on every call.
            if (firstTimeThrough)
            {
                Color background = new Color(60, 60, 60);
                Color character = Color.Red;
                Color unselectedText = Color.Gray;
                // Each submenu column is placed this many pixels to the right of the column it
                // opens from.
                int xAxisOptionChange = 200;
                SpriteFont bigFont = fontTitle;

                int index2 = 0;
                while (index2 < frontButtons.Length)
                {
                    // The front column sits 30 px from the left edge, with rows 50 px apart
                    // starting at bottom-250. Labels are set only for indices 0-3.
                    frontButtons[index2] = new Button(gameSounds, background, character, new Vector2(screenSize.Left + 30, screenSize.Bottom - 250 + 50 * index2),
                                                    unselectedText, bigFont, daggerL, 2);

                    index2++;
                }
                frontButtons[0].selected = true;
                frontButtons[0].word = "Play Game";
                frontButtons[1].word = "Options";
                frontButtons[2].word = "Credits";
                frontButtons[3].word = "Quit Game";

                index2 = 0;
                while (index2 < optionsButtons.Length)
                {
                    // The options column starts at the front column's X + 200, so it sits at
                    // left+230, with rows from bottom-200.
                    optionsButtons[index2] = new Button(gameSounds, background, character, new Vector2(frontButtons[0].location.X + xAxisOptionChange, screenSize.Bottom - 200 + 50 * index2),
                                                    unselectedText, bigFont, daggerR, 1);

                    index2++;
                }

                optionsButtons[0].selected = true;
                optionsButtons[0].word = "How to Play";
                optionsButtons[1].word = "Options";
                optionsButtons[2].word = "Back";

                // The How to Play back button sits alone at the bottom-left and starts unselected.
                howToPlayButton = new Button(gameSounds, background, character, new Vector2(screenSize.Left + 30, screenSize.Bottom - 50), unselectedText, bigFont, null, 0);
                howToPlayButton.selected = false;
                howToPlayButton.word = "Back";

                index2 = 0;
                while (index2 < changeOptionButtons.Length)
                {
                    // This column's X is taken from optionsButtons[0], so it lands at left+430.
                    // optionsButtons must therefore be built before this loop.
                    changeOptionButtons[index2] = new Button(gameSounds, background, character, new Vector2(optionsButtons[0].location.X + xAxisOptionChange, screenSize.Bottom - 200 + 50 * index2),
                                                unselectedText, bigFont, daggerR, 1);

                    index2++;
                }
                changeOptionButtons[0].selected = true;
                changeOptionButtons[0].word = "Display size";
                changeOptionButtons[1].word = "Blood";
                changeOptionButtons[2].word = "Back";

                // Continue and Back share the options column's X (left+230). They sit at
                // bottom-250 and bottom-50, leaving a gap between them.
                playerCountButtons[0] = new Button(gameSounds, background, character, new Vector2(frontButtons[0].location.X + xAxisOptionChange, screenSize.Bottom - 250),
                                                 unselectedText, bigFont, daggerR, 1);

                playerCountButtons[1] = new Button(gameSounds, background, character, new Vector2(frontButtons[0].location.X + xAxisOptionChange, screenSize.Bottom - 50),
                                                 unselectedText, bigFont, daggerR, 1);

                playerCountButtons[0].word = "Continue";
                playerCountButtons[1].word = "Back";
                playerCountButtons[0].selected = true;

                index2 = 0;
                while (index2 < gameButtons.Length)
                {
                    // The game-type column is 200 px right of the player-count column (left+430)
                    // and starts at the same row as Continue.
                    gameButtons[index2] = new Button(gameSounds, background, character, new Vector2(playerCountButtons[0].location.X + xAxisOptionChange, screenSize.Bottom - 250 + 50 * index2),
                                                    unselectedText, bigFont, daggerR, 1);

                    index2++;
                }
                gameButtons[0].selected = true;
                gameButtons[0].word = "Choose Gametype";
                gameButtons[1].word = "Quickplay";
                gameButtons[2].word = "Back";

                index2 = 0;
                while (index2 < modeButtons.Length)
                {
                    // The mode column is shifted an extra 10 px left: 430 + 200 - 10 gives
                    // left+620. It holds five entries, with Back last at index 4.
                    modeButtons[index2] = new Button(gameSounds, background, character, new Vector2(gameButtons[0].location.X + xAxisOptionChange - 10, screenSize.Bottom - 250 + 50 * index2),
                                                    unselectedText, bigFont, daggerR, 1);

                    index2++;
                }
                modeButtons[0].selected = true;
                modeButtons[0].word = "Murderous Market";
                modeButtons[1].word = "Festival of Slaughter";
                modeButtons[2].word = "Black Plague Day";
                modeButtons[3].word = "Nights of Darkness";
                modeButtons[4].word = "Back";

                index2 = 0;
                while (index2 < customizeButton.Length)
                {
                    // The +10 cancels the mode column's -10, so this column sits at 620 + 200 + 10
                    // = left+830, with rows from bottom-200.
                    customizeButton[index2] = new Button(gameSounds, background, character, new Vector2(modeButtons[0].location.X + xAxisOptionChange + 10, screenSize.Bottom - 200 + 50 * index2),
                                                        unselectedText, bigFont, daggerR, 1);

                    index2++;
                }
                customizeButton[0].selected = true;
                customizeButton[0].word = "Play";
                customizeButton[1].word = "Customize";
                customizeButton[2].word = "Back";
            }
        }

        /// <summary>
        /// Fills eight how-to-play pages in the order shown: controls, basics, the four game-mode
        /// pages, one-player and customize.
        /// </summary>
        public void loadHowToPlayScreens()
        {
            GuideHTP[0] = Content.Load<Texture2D>("Graphics/descriptions/controls");
            GuideHTP[1] = Content.Load<Texture2D>("Graphics/descriptions/Basics");
            GuideHTP[2] = Content.Load<Texture2D>("Graphics/descriptions/FullMurderousMarket");
            GuideHTP[3] = Content.Load<Texture2D>("Graphics/descriptions/FullFestivalOfSlaughter");
            GuideHTP[4] = Content.Load<Texture2D>("Graphics/descriptions/FullBlackPlagueDay");
            GuideHTP[5] = Content.Load<Texture2D>("Graphics/descriptions/FullNightsOfDarkness");
            GuideHTP[6] = Content.Load<Texture2D>("Graphics/descriptions/OnePlayer");
            GuideHTP[7] = Content.Load<Texture2D>("Graphics/descriptions/Customize");
        }

        public void loadCustomizePage()
        {
            // These are the same colours as the menu buttons, so the customize page matches the
            // menus.
            Color background = new Color(60, 60, 60);
            Color character = Color.Red;
            Color unselectedText = Color.Gray;
            SpriteFont sliderFont = fontGame;

            int index = 0;
            while (index < customizeSliders.Length)
            {
                // Each slider starts with an empty option list that loadcustomizeOptions fills
                // later. Rows are spaced by screenSize.Height / 9.8, starting 70 px below
                // screenSize.Y. At a height of 720 the step is about 73.47, so slider 7 lands near
                // Y + 584.3. The bracket textures are requested on every pass, but ContentManager
                // returns its cached copy after the first load.
                customizeSliders[index] = new Slider(new List<string>(), gameSounds, sliderFont, Content.Load<Texture2D>("Graphics/leftBracket"),
                                                     Content.Load<Texture2D>("Graphics/rightBracket"),
                                                     background, character, unselectedText, (float)(screenSize.Height / 9.8) * index + 70f + screenSize.Y);

                index++;
            }
            // The leading spaces are part of each drawn name and set how far it is indented.
            customizeSliders[0].name = "   Rounds:";
            customizeSliders[1].name = "   Timer:";
            customizeSliders[2].name = "    Map:";
            customizeSliders[3].name = "    Song:";
            customizeSliders[4].name = " Npc Count:";
            customizeSliders[5].name = "   Powers:";
            customizeSliders[6].name = "     Fog:";
            customizeSliders[7].name = "Costume Shops:";

            // The first slider (Rounds) starts selected, with sliderChoice 0.
            customizeSliders[0].selected = true;
            customizeSliders[0].sliderChoice = 0;

            // This must run after the loop above, because it adds options to sliders that the loop
            // creates.
            loadcustomizeOptions();

            index = 0;
            while (index < 2)
            {
                // Accept and Restore Defaults sit side by side on the bottom row at right/2.5 +
                // 110 * index. With a right edge of 1280, that is 512 and 622. Both are flagged
                // horizontal.
                customChoiceButton[index] = new Button(gameSounds, background, character, new Vector2((float)(screenSize.Right / 2.5 + index * 110), screenSize.Bottom - 50),
                                                     unselectedText, fontTitle, null, 0);
                customChoiceButton[index].horizontal = true;

                index++;
            }
            customChoiceButton[0].word = "Accept";
            customChoiceButton[1].word = "Restore Defaults";
            // Accept starts unselected, because the selection begins on the first slider.
            customChoiceButton[0].selected = false;
        }

        /// <summary>
        /// Every list is appended to with Add, so calling this again on the same sliders duplicates
        /// each option. The position of each entry is the option index the slider uses.
        /// </summary>
        public void loadcustomizeOptions()
        {
            // Rounds gets "1" to "5" at indices 0-4, with "Each Game Mode" at index 5.
            int index = 1;
            while (index < 6)
            {
                customizeSliders[0].options.Add("" + index);
                index++;
            }
            customizeSliders[0].options.Add("Each Game Mode");

            // Timer gets "Off" at 0, then 1 to 4 minutes at 1-4, with the singular word used only
            // for 1, and "Random" at 5.
            customizeSliders[1].options.Add("Off");
            index = 1;
            while (index < 5)
            {
                if (index == 1) customizeSliders[1].options.Add(index + " Minute");
                else customizeSliders[1].options.Add(index + " Minutes");

                index++;
            }
            customizeSliders[1].options.Add("Random");

            customizeSliders[2].options.Add("Simple");
            customizeSliders[2].options.Add("The River");
            customizeSliders[2].options.Add("Alleyway");
            customizeSliders[2].options.Add("Town Walls");
            customizeSliders[2].options.Add("Dark Planters");
            customizeSliders[2].options.Add("Random");
            // Index 5 is "Random", the sixth map entry, so the map slider both starts on and keeps
            // Random as its chosen option. The other sliders keep whatever defaults Slider gives
            // them.
            customizeSliders[2].preChosenOption = 5;
            customizeSliders[2].chosenOption = 5;

            // The song list has 12 entries, with "Default" at 0 and "Random" at 11.
            customizeSliders[3].options.Add("Default");
            customizeSliders[3].options.Add("Arcadia");
            customizeSliders[3].options.Add("Dama May");
            customizeSliders[3].options.Add("Impending Boom");
            customizeSliders[3].options.Add("The Pyre");
            customizeSliders[3].options.Add("The Descent");
            customizeSliders[3].options.Add("Folk Round");
            customizeSliders[3].options.Add("Oriental Drift");
            customizeSliders[3].options.Add("Spring Winds");
            customizeSliders[3].options.Add("Mysterium Stealther");
            customizeSliders[3].options.Add("Death of Kings");
            customizeSliders[3].options.Add("Random");

            // The NPC count list runs from "Default" at 0 to "Outrageous" at 5, with "Random" at
            // 6.
            customizeSliders[4].options.Add("Default");
            customizeSliders[4].options.Add("Almost None");
            customizeSliders[4].options.Add("Few");
            customizeSliders[4].options.Add("Medium");
            customizeSliders[4].options.Add("Lots");
            customizeSliders[4].options.Add("Outrageous");
            customizeSliders[4].options.Add("Random");

            // For Powers, "On" is index 0 and "Off" is index 1.
            customizeSliders[5].options.Add("On");
            customizeSliders[5].options.Add("Off");

            // Fog gets the counts "0" to "4" at indices 0-4, so each index equals its value,
            // followed by "Random" at 5.
            index = 0;
            while (index < 5)
            {
                customizeSliders[6].options.Add("" + index);
                index++;
            }
            customizeSliders[6].options.Add("Random");

            // Costume Shops uses the same 0-4 plus Random layout as Fog.
            index = 0;
            while (index < 5)
            {
                customizeSliders[7].options.Add("" + index);
                index++;
            }
            customizeSliders[7].options.Add("Random");
        }

        /// <summary>
        /// This adds nothing to the base Game behaviour, and no content is released here.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
