/*
 * Shared static settings: paper and level counts, and the 1920×1080 layout space that screen
 * positions are computed in.
 */
namespace Ganitha_Podda_2D.Models
{
    public class Constants
    {
        #region Fields
        public static int TotalPapers = 60, TotalLevels = 3, FreePapers = 10;
        public static int Width = 1920, Height = 1080;
        #endregion




    }
}
