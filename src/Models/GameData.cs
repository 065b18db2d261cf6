/*
 * Plain holder of a player's progress values (score, worksheet, level and others), read by the
 * states through GameDataManager.
 */
namespace Ganitha_Podda_2D.Models
{
    public class GameData
    {
        public int Score { get; set; }
        public int CurrentWorkSheet { get; set; }
        public int Level { get; set; }
        public int Completed { get; set; }
        public int Active { get; set; }
        public int Medal { get; set; }
    }
}
