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
    /// Running totals across rounds. scoreAdded and winAdded are only ever set here, so whatever
    /// starts a new round must clear them.
    /// </summary>
    class ScoreHolder
    {
        public int score;      
        public int roundsWon;
        public bool scoreAdded;
        public bool winAdded;

        public ScoreHolder()
        {
            score = 0;
            roundsWon = 0;
            scoreAdded = false;
            winAdded = false;
        }

        /// <summary>
        /// Adds the time determined for survaval to the players previous surviving time
        /// </summary>
        /// <param name="temporaryScore">Time survived during the current round played</param>
        public void addScore(int temporaryScore)
        {
            // The total has no floor, so a negative round time lowers it.
            score = score + temporaryScore;
            scoreAdded = true; //so points are only added once per round
        }

        /// <summary>
        /// Increaments number of rounds won by the player
        /// </summary>
        public void addWin()
        {
            roundsWon++;
            winAdded = true; //so that wins are only added once per round
        }        
    }
}
