/*
 * Saves a single GameData record as XML in the user's personal folder. Load reads that file if it
 * exists and otherwise returns defaults starting at level 1 and worksheet 1. Save rewrites the
 * file from the manager's current GameData, and both methods use the same fixed file name.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Ganitha_Podda_2D.Managers
{
    public class GameDataManager
    {
        private static string fileName = "gamedata.xml";
        public Models.GameData GameData { get; private set; }

        public GameDataManager()
            : this(new Models.GameData())
        {

        }

        public GameDataManager(Models.GameData gameData)
        {
            GameData = gameData;
        }

        public static GameDataManager Load()
        {
            string currentPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            currentPath = Path.Combine(currentPath, fileName);
            if (!File.Exists(currentPath))
                return new GameDataManager(new Models.GameData
                {
                    Active = 0,
                    CurrentWorkSheet = 1,
                    Completed = 0,
                    Level = 1,
                    Score = 0

                });
            

            // If the file exists but holds invalid XML, Deserialize throws and the exception
            // passes up to the caller.
            using (var read = new StreamReader(new FileStream(currentPath, FileMode.Open)))
            {
                var serializer = new XmlSerializer(typeof(Models.GameData));
                return new GameDataManager((Models.GameData)serializer.Deserialize(read));

            }
        }

        public static void Save(GameDataManager manager)
        {
            // FileMode.Create replaces any existing file, so each save writes the whole record
            // instead of appending to it.
            using (var stream = new StreamWriter(new FileStream(Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal), fileName), FileMode.Create)))
            {
                var serializer = new XmlSerializer(typeof(Models.GameData));
                serializer.Serialize(stream, manager.GameData);
            }
        }
    }
}
