/*
 * Fills rows 1 to 4 of the two-dimensional Outfits texture table by loading sprite assets through
 * the game's ContentManager. Each of the four methods fills one row. Each method writes the same
 * 44 columns in the same layout, so code that draws characters can use one column formula for any
 * row. Row 0 and columns 8, 23 and 32 are never written here. The methods touch only Outfits and
 * Content, and each writes its own row, so their order among themselves doesn't matter. Each one
 * must run only after Content can load textures and after Outfits exists with at least 5 rows and
 * 47 columns.
 */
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
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
           /// <summary>
           /// Fills row 1 with a distinct asset in every slot. The column layout is shared by all
           /// four loaders: 0-7 hold the U names, 9-22 the R names, 24-31 the D names and 33-46 the
           /// L names. A D or L column is therefore always its U or R counterpart plus 24, so ULN
           /// at 0 pairs with DLN at 24, and R3I at 16 pairs with L3I at 40.
           /// </summary>
           private void loadKnight() {
            // If an asset can't be found, Content.Load throws ContentLoadException and the rest of
            // the method doesn't run. Slots before the failure keep their new textures, and later
            // slots keep whatever they held before.
            Outfits[1, 0] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightULN");
            Outfits[1, 1] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightURN");
            Outfits[1, 2] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightUSN");
            Outfits[1, 3] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightULI");
            Outfits[1, 4] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightURI");
            Outfits[1, 5] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightUSI");
            // The P group stops after L and R, so there is no USP entry, and the block ends at 7.
            // Column 8 is skipped.
            Outfits[1, 6] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightULP");
            Outfits[1, 7] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightURP");

            // The R block starts at 9 and holds five entries per suffix (1, 2, 3, 4, S), so a
            // column is 9 + 5 × suffix index + frame offset. R3I, for example, is 9 + 5 + 2 = 16.
            Outfits[1, 9] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR1N");
            Outfits[1, 10] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR2N");
            Outfits[1, 11] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR3N");
            Outfits[1, 12] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR4N");
            Outfits[1, 13] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightRSN");
            Outfits[1, 14] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR1I");
            Outfits[1, 15] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR2I");
            Outfits[1, 16] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR3I");
            Outfits[1, 17] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR4I");
            Outfits[1, 18] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightRSI");
            // The P group has only frames 1 to 4 (19 to 22) and no S entry. Column 23 is skipped,
            // so the D block starts at 24, exactly 24 above the U block.
            Outfits[1, 19] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR1P");
            Outfits[1, 20] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR2P");
            Outfits[1, 21] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR3P");
            Outfits[1, 22] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightR4P");

            // Same offsets as the U block shifted by 24, so DRI lands at 24 + 3 + 1 = 28.
            Outfits[1, 24] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDLN");
            Outfits[1, 25] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDRN");
            Outfits[1, 26] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDSN");
            Outfits[1, 27] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDLI");
            Outfits[1, 28] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDRI");
            Outfits[1, 29] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDSI");
            // As in the U block, the P group has only L and R; column 32 is left unwritten.
            Outfits[1, 30] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDLP");
            Outfits[1, 31] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightDRP");

            // The L block mirrors the R block at +24: L1N at 33 matches R1N at 9, and LSI at 42
            // matches RSI at 18.
            Outfits[1, 33] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL1N");
            Outfits[1, 34] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL2N");
            Outfits[1, 35] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL3N");
            Outfits[1, 36] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL4N");
            Outfits[1, 37] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightLSN");
            Outfits[1, 38] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL1I");
            Outfits[1, 39] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL2I");
            Outfits[1, 40] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL3I");
            Outfits[1, 41] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL4I");
            Outfits[1, 42] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightLSI");
            // Column 46 is the highest any loader writes, which is why Outfits needs at least 47
            // columns.
            Outfits[1, 43] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL1P");
            Outfits[1, 44] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL2P");
            Outfits[1, 45] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL3P");
            Outfits[1, 46] = Content.Load<Texture2D>("Graphics/Characters/Knight/KnightL4P");
        }

        /// <summary>
        /// Writes row 2 with the same column layout as loadKnight and a distinct asset in every
        /// slot.
        /// </summary>
        private void loadKing() {
            // The paths differ from the Knight ones only in folder and prefix, so a given suffix
            // lands in the same column in every row; KingR3I also goes to 16.
            Outfits[2, 0] = Content.Load<Texture2D>("Graphics/Characters/King/KingULN");
            Outfits[2, 1] = Content.Load<Texture2D>("Graphics/Characters/King/KingURN");
            Outfits[2, 2] = Content.Load<Texture2D>("Graphics/Characters/King/KingUSN");
            Outfits[2, 3] = Content.Load<Texture2D>("Graphics/Characters/King/KingULI");
            Outfits[2, 4] = Content.Load<Texture2D>("Graphics/Characters/King/KingURI");
            Outfits[2, 5] = Content.Load<Texture2D>("Graphics/Characters/King/KingUSI");
            Outfits[2, 6] = Content.Load<Texture2D>("Graphics/Characters/King/KingULP");
            Outfits[2, 7] = Content.Load<Texture2D>("Graphics/Characters/King/KingURP");

            Outfits[2, 9] = Content.Load<Texture2D>("Graphics/Characters/King/KingR1N");
            Outfits[2, 10] = Content.Load<Texture2D>("Graphics/Characters/King/KingR2N");
            Outfits[2, 11] = Content.Load<Texture2D>("Graphics/Characters/King/KingR3N");
            Outfits[2, 12] = Content.Load<Texture2D>("Graphics/Characters/King/KingR4N");
            Outfits[2, 13] = Content.Load<Texture2D>("Graphics/Characters/King/KingRSN");
            Outfits[2, 14] = Content.Load<Texture2D>("Graphics/Characters/King/KingR1I");
            Outfits[2, 15] = Content.Load<Texture2D>("Graphics/Characters/King/KingR2I");
            Outfits[2, 16] = Content.Load<Texture2D>("Graphics/Characters/King/KingR3I");
            Outfits[2, 17] = Content.Load<Texture2D>("Graphics/Characters/King/KingR4I");
            Outfits[2, 18] = Content.Load<Texture2D>("Graphics/Characters/King/KingRSI");
            Outfits[2, 19] = Content.Load<Texture2D>("Graphics/Characters/King/KingR1P");
            Outfits[2, 20] = Content.Load<Texture2D>("Graphics/Characters/King/KingR2P");
            Outfits[2, 21] = Content.Load<Texture2D>("Graphics/Characters/King/KingR3P");
            Outfits[2, 22] = Content.Load<Texture2D>("Graphics/Characters/King/KingR4P");

            // The D block is the U block plus 24, as in row 1.
            Outfits[2, 24] = Content.Load<Texture2D>("Graphics/Characters/King/KingDLN");
            Outfits[2, 25] = Content.Load<Texture2D>("Graphics/Characters/King/KingDRN");
            Outfits[2, 26] = Content.Load<Texture2D>("Graphics/Characters/King/KingDSN");
            Outfits[2, 27] = Content.Load<Texture2D>("Graphics/Characters/King/KingDLI");
            Outfits[2, 28] = Content.Load<Texture2D>("Graphics/Characters/King/KingDRI");
            Outfits[2, 29] = Content.Load<Texture2D>("Graphics/Characters/King/KingDSI");
            Outfits[2, 30] = Content.Load<Texture2D>("Graphics/Characters/King/KingDLP");
            Outfits[2, 31] = Content.Load<Texture2D>("Graphics/Characters/King/KingDRP");

            // The L block is the R block plus 24, ending at 46.
            Outfits[2, 33] = Content.Load<Texture2D>("Graphics/Characters/King/KingL1N");
            Outfits[2, 34] = Content.Load<Texture2D>("Graphics/Characters/King/KingL2N");
            Outfits[2, 35] = Content.Load<Texture2D>("Graphics/Characters/King/KingL3N");
            Outfits[2, 36] = Content.Load<Texture2D>("Graphics/Characters/King/KingL4N");
            Outfits[2, 37] = Content.Load<Texture2D>("Graphics/Characters/King/KingLSN");
            Outfits[2, 38] = Content.Load<Texture2D>("Graphics/Characters/King/KingL1I");
            Outfits[2, 39] = Content.Load<Texture2D>("Graphics/Characters/King/KingL2I");
            Outfits[2, 40] = Content.Load<Texture2D>("Graphics/Characters/King/KingL3I");
            Outfits[2, 41] = Content.Load<Texture2D>("Graphics/Characters/King/KingL4I");
            Outfits[2, 42] = Content.Load<Texture2D>("Graphics/Characters/King/KingLSI");
            Outfits[2, 43] = Content.Load<Texture2D>("Graphics/Characters/King/KingL1P");
            Outfits[2, 44] = Content.Load<Texture2D>("Graphics/Characters/King/KingL2P");
            Outfits[2, 45] = Content.Load<Texture2D>("Graphics/Characters/King/KingL3P");
            Outfits[2, 46] = Content.Load<Texture2D>("Graphics/Characters/King/KingL4P");
        }

        /// <summary>
        /// Writes row 3 with the same column layout, but the fourth frame of each R and L group
        /// reuses that group's frame-2 asset. As a result, 44 slots are filled from 38 distinct
        /// asset names. The paths use a lowercase prefix, unlike the other three rows.
        /// </summary>
        private void loadPeasant() {
            // The U block has no repeats: eight distinct assets in columns 0-7.
            Outfits[3, 0] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantULN");
            Outfits[3, 1] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantURN");
            Outfits[3, 2] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantUSN");
            Outfits[3, 3] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantULI");
            Outfits[3, 4] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantURI");
            Outfits[3, 5] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantUSI");
            Outfits[3, 6] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantULP");
            Outfits[3, 7] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantURP");

            Outfits[3, 9] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR1N");
            Outfits[3, 10] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR2N");
            Outfits[3, 11] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR3N");
            // Column 12 loads R2N again in place of a fourth frame, so stepping through columns 9
            // to 12 shows frames 1, 2, 3, 2. ContentManager caches assets by name, so this call
            // returns the same Texture2D instance already stored in column 10 rather than a new
            // copy.
            Outfits[3, 12] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR2N");
            Outfits[3, 13] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantRSN");
            Outfits[3, 14] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR1I");
            Outfits[3, 15] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR2I");
            Outfits[3, 16] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR3I");
            Outfits[3, 17] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR2I");
            Outfits[3, 18] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantRSI");
            Outfits[3, 19] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR1P");
            Outfits[3, 20] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR2P");
            Outfits[3, 21] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR3P");
            // Column 22 repeats R2P from column 20, completing the 1, 2, 3, 2 pattern for P.
            Outfits[3, 22] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantR2P"); 

            // The D block has no repeats and follows the U block plus 24.
            Outfits[3, 24] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDLN");
            Outfits[3, 25] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDRN");
            Outfits[3, 26] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDSN");
            Outfits[3, 27] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDLI");
            Outfits[3, 28] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDRI");
            Outfits[3, 29] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDSI");
            Outfits[3, 30] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDLP");
            Outfits[3, 31] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantDRP");

            Outfits[3, 33] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL1N");
            Outfits[3, 34] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL2N");
            Outfits[3, 35] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL3N");
            // The L block repeats the same reuse at +24: column 36 repeats L2N from 34, column 41
            // repeats L2I from 39, and column 46 repeats L2P from 44.
            Outfits[3, 36] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL2N");
            Outfits[3, 37] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantLSN");
            Outfits[3, 38] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL1I");
            Outfits[3, 39] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL2I");
            Outfits[3, 40] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL3I");
            // Column 41 shares its texture instance with column 39 through the content cache.
            Outfits[3, 41] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL2I");
            Outfits[3, 42] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantLSI");
            Outfits[3, 43] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL1P");
            Outfits[3, 44] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL2P");
            Outfits[3, 45] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL3P");
            // The last write of the peasant row. Column 46 holds the same texture as column 44.
            Outfits[3, 46] = Content.Load<Texture2D>("Graphics/Characters/Peasant/peasantL2P");
        }

        /// <summary>
        /// Writes row 4 using the peasant pattern rather than the knight and king one. Columns 12,
        /// 17, 22, 36, 41 and 46 reuse the frame-2 asset of their group, so only 38 distinct assets
        /// are loaded.
        /// </summary>
        private void loadNoble() {
            Outfits[4, 0] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleULN");
            Outfits[4, 1] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleURN");
            Outfits[4, 2] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleUSN");
            Outfits[4, 3] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleULI");
            Outfits[4, 4] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleURI");
            Outfits[4, 5] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleUSI");
            Outfits[4, 6] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleULP");
            Outfits[4, 7] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleURP");

            // Columns 9 to 12 cycle through frames 1, 2, 3, 2 here, as in row 3.
            Outfits[4, 9] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR1N");
            Outfits[4, 10] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR2N");
            Outfits[4, 11] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR3N");
            // Column 12 repeats R2N from column 10 and receives the same cached texture instance.
            Outfits[4, 12] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR2N");
            Outfits[4, 13] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleRSN");
            Outfits[4, 14] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR1I");
            Outfits[4, 15] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR2I");
            Outfits[4, 16] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR3I");
            // Column 17 repeats R2I from column 15.
            Outfits[4, 17] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR2I");
            Outfits[4, 18] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleRSI");
            Outfits[4, 19] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR1P");
            Outfits[4, 20] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR2P");
            Outfits[4, 21] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR3P");
            // Column 22 repeats R2P from column 20.
            Outfits[4, 22] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleR2P");

            // The D block is the U block plus 24, with eight distinct assets.
            Outfits[4, 24] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDLN");
            Outfits[4, 25] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDRN");
            Outfits[4, 26] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDSN");
            Outfits[4, 27] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDLI");
            Outfits[4, 28] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDRI");
            Outfits[4, 29] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDSI");
            Outfits[4, 30] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDLP");
            Outfits[4, 31] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleDRP");

            // The L block starts at 33, the R block plus 24.
            Outfits[4, 33] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL1N");
            Outfits[4, 34] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL2N");
            Outfits[4, 35] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL3N");
            // Column 36 repeats L2N from column 34.
            Outfits[4, 36] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL2N");
            Outfits[4, 37] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleLSN");
            Outfits[4, 38] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL1I");
            Outfits[4, 39] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL2I");
            Outfits[4, 40] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL3I");
            // Column 41 repeats L2I from column 39.
            Outfits[4, 41] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL2I");
            Outfits[4, 42] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleLSI");
            Outfits[4, 43] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL1P");
            Outfits[4, 44] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL2P");
            Outfits[4, 45] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL3P");
            // Column 46 repeats L2P from column 44. This is the final slot the method writes.
            Outfits[4, 46] = Content.Load<Texture2D>("Graphics/Characters/Noble/NobleL2P");
        }
    }
}
