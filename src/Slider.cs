using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Murderous_Market
{
    /// <summary>
    /// One row of the options menu: a name, two brackets, and the chosen option with its
    /// neighbours. The sliderChoice, sliderTime and settingTime of the instance these methods run
    /// on track the cursor for every slider passed in.
    /// </summary>
    class Slider //slider to use for options menu
    {
        public String name;
        public List<String> options;
        public int chosenOption;
        public int preChosenOption;
        private SoundBank sliderSounds;
        private SpriteFont font;
        private Texture2D leftBracket;
        private Texture2D rightBracket;
        public Color unselectedColor;
        public Color selectedColor;
        public Color backColor;
        public float Y;
        public bool selected;
        public int sliderChoice;
        public bool disabled;
        private int[] sliderTime;
        private int[] settingTime;

        public Slider(List<String> options, SoundBank sliderSounds, SpriteFont font, Texture2D leftTexture, Texture2D rightTexture, Color unselectedColor, Color selectedColor, Color backColor, float Y)
        {
            name = "";
            this.options = options; //options user chooses between
            chosenOption = 0; 
            preChosenOption = 0; //previously selected option if this slider was disabled
            this.sliderSounds = sliderSounds;
            this.font = font;
            leftBracket = leftTexture; //left bracket to show size of slider
            rightBracket = rightTexture;
            this.unselectedColor = unselectedColor;
            this.selectedColor = selectedColor;
            this.backColor = backColor;
            this.Y = Y;
            selected = false;
            sliderChoice = -1;
            disabled = false;

            // There is one delay counter per gamepad, so playerNumber must be 0 to 3.
            sliderTime = new int[4];
            settingTime = new int[4];
            for (int a = 0; a < 4; a++) //sets delays for all players
                sliderTime[a] = settingTime[a] = 0;
        }

        public void drawLine(SpriteBatch spriteBatch, Rectangle screenSize, int screenAdjust) //draw a slider
        {
            drawText(spriteBatch, screenSize.Left + 20, name, true);
            spriteBatch.Draw(leftBracket, new Vector2(screenSize.Left + 178, Y + 5), Color.White);
            if (!disabled)
            { //draws proper options if options are not disabled
                // options must not be empty and chosenOption must lie within it. Each neighbour is
                // drawn only when it exists.
                if (chosenOption > 0)
                {
                    // With a right edge of 1280, the chosen option sits at X 609 and each
                    // neighbour sits 295 plus half of screenAdjust to either side.
                    drawText(spriteBatch, (int)(screenSize.Right / 2.1) - 295 - screenAdjust / 2, options[chosenOption - 1],false);
                }
                // Only this entry and the name pass true, so only they take selectedColor.
                drawText(spriteBatch, (int)(screenSize.Right / 2.1), options[chosenOption], true);
                if ((chosenOption + 1) < options.Count)
                {
                    drawText(spriteBatch, (int)(screenSize.Right / 2.1) + 295 + screenAdjust / 2, options[chosenOption + 1],false);
                }
            }
            else //if disabled, draw word disabled
            {
                drawText(spriteBatch, (int)(screenSize.Right / 2.1), "Disabled", true);
            }
            spriteBatch.Draw(rightBracket, new Vector2(screenSize.Right - 125, Y + 5), Color.White);
        }

        private void drawText(SpriteBatch spriteBatch, int xPos, String text, bool selectedSection)
        {
            Vector2 shadow = new Vector2(xPos, Y); //sets up shadow of text
            // Two shadow copies are drawn at offsets 0 and 1, so the main text lands 2 pixels
            // right of and below xPos.
            for (int a = 0; a < 2; a++)
            {
                spriteBatch.DrawString(font, text, shadow, backColor); //draw shadow text
                shadow.X += 1;
                shadow.Y += 1;
            }

            if (selected == true && selectedSection == true)//draws selected and unselected text accordingly
                spriteBatch.DrawString(font, text, shadow, selectedColor);
            else
                spriteBatch.DrawString(font, text, shadow, unselectedColor);
        }

        public void switchSliders(Slider[] all, PlayerIndex player, int playerNumber)  //switch sliders for all four players
        {
            bool up, down;
            // Both thresholds are exclusive, so up and down are never true together.
            up = ((GamePad.GetState(player).ThumbSticks.Left.Y > .5f));
            down = ((GamePad.GetState(player).ThumbSticks.Left.Y < -.5f));
            if (!up && !down)
                sliderTime[playerNumber] = 0; //resets delay on sliders
            if (--sliderTime[playerNumber] <= 0) //if there is a delay, you need to decrement it
            {
                if (down == true) //changes selected slider and plays sound
                {
                    sliderSounds.PlayCue("buttonMove");
                    // A value of -1 means no slider is highlighted. Moving cycles through Length +
                    // 1 positions and wraps through -1, so all must not be empty.
                    if (sliderChoice == -1)
                    {
                        sliderChoice = 0;
                        all[sliderChoice].selected = true;
                    }
                    else if (sliderChoice == all.Length - 1) //goes back to top if you're on the bottom
                    {
                        all[sliderChoice].selected = false;
                        sliderChoice = -1;
                    }
                    else //regular slider swtich
                    {
                        all[sliderChoice].selected = false;
                        sliderChoice++;
                        all[sliderChoice].selected = true;
                    }
                    // Holding the stick repeats the move every 16 calls.
                    sliderTime[playerNumber] = 16;
                }
                if (up) //changes selected slider and plays sound
                {
                    sliderSounds.PlayCue("buttonMove");
                    if (sliderChoice == -1)
                    {
                        sliderChoice = all.Length - 1;
                        all[sliderChoice].selected = true;
                    }
                    else if (sliderChoice == 0)//goes to bottom if you're on top
                    {
                        all[sliderChoice].selected = false;
                        sliderChoice = -1;
                    }
                    else //regular slider switch
                    {
                        all[sliderChoice].selected = false;
                        sliderChoice--;
                        all[sliderChoice].selected = true;
                    }
                    sliderTime[playerNumber] = 16;
                }
            }
        }

        public void chooseSettings(Slider[] all, PlayerIndex player, int playerNumber) //changes the slider bars for all menus and players
        {
            bool left, right;
            left = ((GamePad.GetState(player).ThumbSticks.Left.X < -.5f));
            right = ((GamePad.GetState(player).ThumbSticks.Left.X > .5f));

            if (!left && !right)
                settingTime[playerNumber] = 0;
            // Once the delay has run out, sliderChoice indexes all, so it must be 0 or more
            // whenever the stick is moved.
            if (--settingTime[playerNumber] <= 0 && all[sliderChoice].disabled == false) //if there is a delay, must decrment.
            {
                if (right == true) //makes slider bar longer if you move right
                {
                    // Options stop at either end without wrapping, and the 14-call delay is set
                    // even when nothing changes.
                    if (all[sliderChoice].chosenOption < all[sliderChoice].options.Count - 1)
                    {
                        sliderSounds.PlayCue("buttonMove");
                        all[sliderChoice].chosenOption++;
                    }
                    settingTime[playerNumber] = 14;
                }
                if (left == true) //makes slider bar shorter if you move left
                {
                    if (all[sliderChoice].chosenOption > 0)
                    {
                        sliderSounds.PlayCue("buttonMove");
                        all[sliderChoice].chosenOption--;
                    }
                    settingTime[playerNumber] = 14;
                }
            }
        }

        public void restoreDefaults(Slider[] all) //resets all sliders to default settings
        {
            for (int a = 0; a < all.Length; a++)
            {
                if (!all[a].disabled)
                {
                    // The slider at index 2 defaults to option 5, so it needs at least six
                    // options. Disabled sliders keep their forced option.
                    if (a == 2)
                        all[a].chosenOption = 5;
                    else
                        all[a].chosenOption = 0;
                }
            }
        }

        public void disableBar(bool condition, int disabledOption)
        {
            // Saving only while enabled keeps repeated disable calls from overwriting the saved
            // choice with disabledOption. A call with false while enabled leaves chosenOption
            // unchanged.
            if (!disabled)
                preChosenOption = chosenOption; //stores the currently selected option
            if (condition) //disables the bar if need be, sets to a certain chosen option
            {
                disabled = true;
                chosenOption = disabledOption;
            }
            else //if you don't disable the sldier, choose the previous sldier
            {
                disabled = false;
                chosenOption = preChosenOption;
            }
        }
    }
}
