using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace Murderous_Market
{
    public class Button //button to choose in menu
    {
        public Boolean horizontal;
        public SoundBank buttonSounds;
        private Texture2D dagger;
        private int useOfDagger;
        public String word;
        public Boolean selected;
        
        public Color unselectedColor;
        public Color selectedColor;
        public Color backgroundColor;
        public Vector2 location;
        
        public SpriteFont font;
        public int choice;
        public int[] buttonTime;
        public Boolean enoughPlayers;

        public Button(SoundBank sound, Color unselectedColor, Color selectedColor, Vector2 location, Color backgroundColor, 
            SpriteFont font, Texture2D dagger, int useOfDagger)
        {
            horizontal = false;

            buttonSounds = sound;
            this.dagger = dagger;
            this.useOfDagger = useOfDagger; //set where dagger should be drawn next to the button, if at all. 0 for no dagger. 1 for left
            word = "";                      //2 for right
            selected = false;
            enoughPlayers = true;

            this.unselectedColor = unselectedColor; //unselected text color
            this.selectedColor = selectedColor; //selected text color
            this.backgroundColor = backgroundColor; //shadow color
            this.location = location; //location
            
            this.font = font;
            choice = 0;
            buttonTime = new int[4];
            for (int a = 0; a < 4; a++) //sets button jitter delay for all four players
                buttonTime[a] = 0;
        }

        public void switchButtons(Button[] all, PlayerIndex player, int playerNumber) //switches buttons for all four players
        {
            GamePadDPad dDir = GamePad.GetState(player).DPad;
            bool up, down, right, left;
            up = (GamePad.GetState(player).ThumbSticks.Left.Y > .5f);
            right = (dDir.Up == ButtonState.Pressed);
            down = (GamePad.GetState(player).ThumbSticks.Left.Y < -.5f);
            left = (dDir.Down == ButtonState.Pressed);

            if (horizontal) //for horizontal button arrangments
            {
                up = (GamePad.GetState(player).ThumbSticks.Left.X < -.5f);
                right = (dDir.Left == ButtonState.Pressed);
                down = (GamePad.GetState(player).ThumbSticks.Left.X > .5f);
                left = (dDir.Right == ButtonState.Pressed);
            }

            all[choice].selected = true;
            if (!up && !down && !right && !left)
                buttonTime[playerNumber] = 0;

            if (--buttonTime[playerNumber] <= 0) //if there is a delay, must decrement the delay.
            {
                if (down == true || left == true) //give selected characte to the lower choice if right or down
                {
                    buttonSounds.PlayCue("buttonMove");
                    all[choice].selected = false;
                    if (choice == all.Length - 1)
                        choice = 0;
                    else
                        choice++;
                    all[choice].selected = true;
                    all[choice].selected = true;
                    buttonTime[playerNumber] = 16;

                }
                if (up == true || right == true) //give selected character to the higher choice if left or up
                {
                    buttonSounds.PlayCue("buttonMove");
                    all[choice].selected = false;
                    if (choice == 0)
                        choice = all.Length - 1;
                    else
                        choice--;
                    all[choice].selected = true;
                    buttonTime[playerNumber] = 16;
                }
            }
        }

        public void drawButtons(SpriteBatch spriteBatch, Button[] theseButtons) //draws all buttons, with correct shadow and color choices and correct location.
        {                                                                       //Checks if on screen in case menu is too tall.
            for (int b = 0; b < theseButtons.Length; b++)
            {
                Vector2 shadow = new Vector2(theseButtons[b].location.X, theseButtons[b].location.Y);
                for (int a = 0; a < 2; a++)
                {
                    spriteBatch.DrawString(font, theseButtons[b].word, shadow, backgroundColor);
                    shadow.X += 1;
                    shadow.Y += 1;
                }

                if (theseButtons[b].selected == true) //draws with proper color depending om selected or unselected
                {
                    if (theseButtons[b].enoughPlayers)
                        spriteBatch.DrawString(font, theseButtons[b].word, shadow, selectedColor);
                    else
                        spriteBatch.DrawString(font, theseButtons[b].word, shadow, unselectedColor);
                    if (useOfDagger == 1)
                        spriteBatch.Draw(dagger, new Rectangle((int)(theseButtons[b].location.X - 70), (int)theseButtons[b].location.Y + 4, 65, 27), Color.White);
                    else if (useOfDagger == 2)
                        spriteBatch.Draw(dagger, new Rectangle((int)(theseButtons[b].location.X + 115), (int)theseButtons[b].location.Y + 4, 65, 27), Color.White);
                }
                    
                else
                    spriteBatch.DrawString(font, theseButtons[b].word, shadow, unselectedColor);

                if (!theseButtons[b].enoughPlayers)
                {
                    for (int a = 0; a < 2; a++)
                    {
                        spriteBatch.DrawString(font, "Press X", new Vector2(shadow.X + 125, shadow.Y - 2), backgroundColor);
                        shadow.X += 1;
                        shadow.Y += 1;
                    }
                    spriteBatch.DrawString(font, "Press X", new Vector2(shadow.X + 125, shadow.Y - 2), Color.Red);
                }
            }
        }

        public void drawButton(SpriteBatch spriteBatch, Button thisButton) //Draws only one button (used for X button by player icons)
        {
            Vector2 shadow = new Vector2(thisButton.location.X, thisButton.location.Y);
            if (thisButton.enoughPlayers == true) //if there's enough player (there's always enough in options, but there may not be when you join with X)
            {
                for (int a = 0; a < 2; a++)
                {
                    spriteBatch.DrawString(font, thisButton.word, shadow, backgroundColor);
                    shadow.X += 1;
                    shadow.Y += 1;
                }

                if (thisButton.selected == true) //draws proper color, depending on status. (should always be selected. used to be used)
                    spriteBatch.DrawString(font, thisButton.word, shadow, selectedColor);
                else
                    spriteBatch.DrawString(font, thisButton.word, shadow, unselectedColor);
            }
            else
            {
                for (int a = 0; a < 2; a++) 
                {
                    spriteBatch.DrawString(font, "turn on controller", shadow, backgroundColor);
                    shadow.X += 1;
                    shadow.Y += 1;
                }
                spriteBatch.DrawString(font, "turn on controller", shadow, Color.Red);
            }
        }
    }
}
