/*
 * Reads and writes rows of the Games table through SQLLite. GameItem is the row shape: on read,
 * query columns are copied onto its properties by name, and on write it is flattened into a list
 * of Field values. Each Games method gets its own SQLLite from the shared instance inside a using
 * block, so the connection is closed when the call returns and no state is kept between calls.
 * Reads go through Items or Item, and writes go through SQLLite.Insert, which quotes each value
 * according to the table's live column types.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;

using Databases;
using Databases.SQL;

namespace Database.GameDirectoryCreator
{
    /// <summary>
    /// Property names must match the Games column names, because Item and Items set a property only
    /// when a result column has exactly that name. A column with no matching property is ignored.
    /// </summary>
    public class GameItem : IFields
    {
        public int GameID { get; set; }
        public int LAID { get; set; }
        public string Category { get; set; }
        public string Title { get; set; }
        public string Folder { get; set; }
        public int Year { get; set; }
        public int PublisherID { get; set; }
        public string Publisher { get; set; }
        public int DeveloperID { get; set; }
        public string Developer { get; set; }
        public string Concept { get; set; }
        public string Coder { get; set; }
        public string Hardware { get; set; }
        public int Disks { get; set; }
        public string CodeLanguage { get; set; }
        public string License { get; set; }
        public string Language { get; set; }
        public int Players { get; set; }
        public string Notes { get; set; }
        public int GenreID { get; set; }
        public string Genre { get; set; }
        public int SubGenreID { get; set; }
        public string SubGenre { get; set; }
        public string Tags { get; set; }
        /// <summary>
        /// Lists every column except GameID, so Insert never writes it; reads still fill GameID
        /// when the result has that column. The order here sets the order of both the column list
        /// and the VALUES list in the built INSERT.
        /// </summary>
        public List<Field> ToFields()
        {
            List<Field> retVal = new List<Field>()
            {
                new Field("LAID", LAID, DataTypes.INTEGER),
                new Field("Category", Category, DataTypes.TEXT),
                new Field("Title", Title, DataTypes.TEXT),
                new Field("Folder", Folder, DataTypes.TEXT),
                new Field("Year", Year, DataTypes.INTEGER),
                new Field("PublisherID", PublisherID, DataTypes.INTEGER),
                new Field("Publisher", Publisher, DataTypes.TEXT),
                new Field("DeveloperID", DeveloperID, DataTypes.INTEGER),
                new Field("Developer", Developer, DataTypes.TEXT),
                new Field("Concept", Concept, DataTypes.TEXT),
                new Field("Coder", Coder, DataTypes.TEXT),
                new Field("Hardware", Hardware, DataTypes.TEXT),
                new Field("Disks", Disks, DataTypes.INTEGER),
                new Field("CodeLanguage", CodeLanguage, DataTypes.TEXT),
                new Field("License", License, DataTypes.TEXT),
                new Field("Language", Language, DataTypes.TEXT),
                new Field("Players", Players, DataTypes.INTEGER),
                new Field("Notes", Notes, DataTypes.TEXT),
                new Field("GenreID", GenreID, DataTypes.INTEGER),
                new Field("Genre", Genre, DataTypes.TEXT),
                new Field("SubGenreID", SubGenreID, DataTypes.INTEGER),
                new Field("SubGenre", SubGenre, DataTypes.TEXT),
                new Field("Tags", Tags, DataTypes.TEXT),
            };
            return retVal;
        }
    }
    
    public class Games
    {
        public static List<GameItem> ToList()
        {
            using (SQLLite sqllite = SQLLite_GameDirectoryCreator.Instance.SQLLite())
            {
                List<GameItem> retVal = sqllite.Items("SELECT * FROM Games", typeof(GameItem)).Cast<GameItem>().ToList<GameItem>();
                return retVal;
            }
        }

        /// <summary>
        /// Each flag that is set adds one Hardware LIKE test, and the tests are joined with OR, so
        /// a game matches when its Hardware text contains any chosen tag. For example, ocs and aga
        /// give SELECT * FROM Games WHERE Hardware LIKE '%OCS%' OR Hardware LIKE '%AGA%'. SQLite's
        /// LIKE ignores ASCII case, and each pattern matches its tag anywhere in the text.
        /// </summary>
        public static List<GameItem> ToList(bool ocs, bool ecs, bool aga, bool cdtv, bool cd32)
        {
            using (SQLLite sqllite = SQLLite_GameDirectoryCreator.Instance.SQLLite())
            {
                string query = "SELECT * FROM Games WHERE";
                // Starts empty so that the first condition added gets no leading OR; every later
                // one checks WHERE.Length and adds it.
                string WHERE = "";
                if (ocs)
                    WHERE += WHERE.Length > 0 ? " OR Hardware LIKE '%OCS%'" : " Hardware LIKE '%OCS%'";
                if (ecs)
                    WHERE += WHERE.Length > 0 ? " OR Hardware LIKE '%ECS%' " : " Hardware LIKE '%ECS%'";
                if (aga)
                    WHERE += WHERE.Length > 0 ? " OR Hardware LIKE '%AGA%' " : " Hardware LIKE '%AGA%'";
                if (cdtv)
                    WHERE += WHERE.Length > 0 ? " OR Hardware LIKE '%CDTV%' " : " Hardware LIKE '%CDTV%'";
                if (cd32)
                    WHERE += WHERE.Length > 0 ? " OR Hardware LIKE '%CD32%' " : " Hardware LIKE '%CD32%'";

                List<GameItem> retVal = sqllite.Items(query + WHERE, typeof(GameItem)).Cast<GameItem>().ToList<GameItem>();
                return retVal;
            }
        }

        /// <summary>
        /// Returns true when the built INSERT affected at least one row.
        /// </summary>
        public static bool Insert(GameItem game)
        {
            using (SQLLite sqllite = SQLLite_GameDirectoryCreator.Instance.SQLLite())
            {
                // Insert returns rows affected, so false means an empty field list; a failed
                // statement throws.
                return sqllite.Insert("Games", game.ToFields()) != 0;
            }
        }

        public static bool Exists(int laid, string hardware)
        {
            using (SQLLite sqllite = SQLLite_GameDirectoryCreator.Instance.SQLLite())
            {
                // True when some row has this LAID and its Hardware contains the given text,
                // upper-cased on both sides. Single quotes in hardware are doubled so the text
                // stays one literal. A null hardware counts as empty, which makes the pattern '%%'
                // and matches any row with a non-null Hardware.
                return sqllite.Item("SELECT * FROM Games WHERE LAID=" + laid.ToString() + " AND UPPER(hardware) LIKE UPPER('%" + (hardware ?? "").Replace("'", "''") + "%')", typeof(GameItem)) != null;
            }
        }
    }
    
}
