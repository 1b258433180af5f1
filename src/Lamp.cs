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
    /// One lamp fixture. drawLight reads the on and broken flags of every lamp, and turnOff resets
    /// them.
    /// </summary>
    class Lamp
    {
        public Texture2D unlitLamp; //texture of unlit lamp
        public Texture2D light; //texture of lit lamp
        public bool on; //whether or not the lamp is on
        public bool broken; //whether or not the lamp is broken
        public Rectangle location; //position of the whole lamp
        public Rectangle lightLocation; //position of the light coming from the lamp
        
        /// <summary>
        /// Constructor for the lamp
        /// </summary>
        /// <param name="X">The x position of the lamp</param>
        /// <param name="Y">The y position of the lamp</param>
        public Lamp(int X, int Y)
        {
            unlitLamp = null;
            light = null;
            on = false;
            broken = false;
            location = new Rectangle(X, Y, 25, 171);
            // The glow box is 190 square and starts 85 left of and 40 above the lamp, so a lamp at
            // (100, 200) lights 15..205 across and 160..350 down.
            lightLocation = new Rectangle(X - 85, Y - 40, 190, 190);
        }

        /// <summary>
        /// Draws the light coming from all the lamps, but only if they're lit and not broken
        /// </summary>
        /// <param name="spriteBatch">Being used for drawing</param>
        /// <param name="all">All of the lamps together</param>
        public void drawLight(SpriteBatch spriteBatch, Lamp[] all)
        {
            // Every lit lamp is drawn with this instance's light texture, so only the lamp
            // drawLight is called on needs light set. An empty array draws nothing.
            for (int i = 0; i < all.Length; i++)
            {
                if (!(all[i].broken || !all[i].on))
                    spriteBatch.Draw(light, all[i].lightLocation, Color.White); //draws if the lamp is lit and not broken
            }
        }
        
        /// <summary>
        /// Turns off the lamps (used for the darkrun levels)
        /// </summary>
        /// <param name="all">All of the Lamps together</param>
        public void turnOff(Lamp[] all)
        {
            for (int i = 0; i < all.Length; i++)
            {
                all[i].on = false; //sets the lamp to off
                // Clearing broken too means any lamp switched back on shows its glow again.
                all[i].broken = false; //resests the broken status
            }
        }
    }
}
