/*
 * Tests the game catalogue against the program's shared database and against a file database
 * placed in a temporary folder by Path and Name keys. The catalogue tests begin with
 * Catalogue.Clear because they share one database. They cover inserting, finding and listing
 * games, mapping rows onto a class by column name, and updating and deleting by combined
 * conditions. The last test runs Tables.Check twice, once to create a table and once to add a
 * column, then checks that a disallowed column makes it throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Database.GameDirectoryCreator;
using Databases.SQL;
using Xunit;

namespace GameDirectoryCreator.Tests
{
    /// <summary>
    /// The catalogue's data layer, on the program's own database and on a file placed by keys.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// A class that Item and Items fill by column name; it has no property for most columns.
        /// </summary>
        public class TitleRow
        {
            /// <summary>
            /// Only LAID, Title, Year and Listed are filled in. Listed has no column in Games and
            /// is supplied by the query's "1 AS Listed".
            /// </summary>
            public int LAID { get; set; }
            public string Title { get; set; }
            public int? Year { get; set; }
            public bool? Listed { get; set; }
        }

        /// <summary>
        /// Every call returns the program's single database, so all these tests share one set of
        /// tables.
        /// </summary>
        static SQLLite Program()
        {
            return SQLLite_GameDirectoryCreator.Instance.SQLLite();
        }

        [Fact]
        public void Insert_StoresEveryFieldAndTheDatabaseAssignsGameID()
        {
            Catalogue.Clear();
            GameItem game = new GameItem()
            {
                LAID = 7, Category = "S", Title = "Speedball", Folder = "Speedball", Year = 1988, PublisherID = 2, Publisher = "Mirrorsoft",
                DeveloperID = 3, Developer = "Bitmap", Concept = "c", Coder = "d", Hardware = "OCS", Disks = 1, CodeLanguage = "asm",
                License = "l", Language = "en", Players = 2, Notes = "n", GenreID = 4, Genre = "Sport", SubGenreID = 5, SubGenre = "Future", Tags = "t"
            };

            Assert.True(Games.Insert(game));

            GameItem stored = Assert.Single(Games.ToList());
            Assert.True(stored.GameID > 0);
            // Reflection compares every property except GameID, so any property later added to
            // GameItem is checked as well.
            foreach (System.Reflection.PropertyInfo property in typeof(GameItem).GetProperties().Where(p => p.Name != "GameID"))
                Assert.Equal(property.GetValue(game), property.GetValue(stored));
        }

        [Fact]
        public void Insert_DoublesQuotesAndStoresEmptyTextAsNull()
        {
            Catalogue.Clear();
            GameItem game = Catalogue.Game(1, "O", "O'Brien's Quest", "OCS");
            game.Notes = "";

            Assert.True(Games.Insert(game));

            // Finding the row through Notes IS NULL shows that "" was stored as NULL. The next
            // asserts show that the quote in the title survives and that NULL reads back as "".
            GameItem stored = (GameItem)Program().Item("SELECT * FROM Games WHERE Notes IS NULL", typeof(GameItem));
            Assert.Equal("O'Brien's Quest", stored.Title);
            Assert.Equal("", stored.Notes);
        }

        [Fact]
        public void Exists_MatchesLaidAndHardwareTextInAnyCase()
        {
            Catalogue.Clear();
            Games.Insert(Catalogue.Game(5, "B", "Beta", "AGA, CD32"));

            // "cd32" matches the stored "AGA, CD32", so the hardware text is matched inside the
            // list and without regard to case. The LAID must match too.
            Assert.True(Games.Exists(5, "cd32"));
            Assert.False(Games.Exists(6, "CD32"));
            Assert.False(Games.Exists(5, "OCS"));
        }

        [Fact]
        public void ToList_ReturnsEveryRowAndTheFlagsTakeAnyTickedChipset()
        {
            Catalogue.Clear();
            Games.Insert(Catalogue.Game(1, "A", "Alpha", "OCS"));
            Games.Insert(Catalogue.Game(2, "B", "Beta", "AGA, CD32"));
            Games.Insert(Catalogue.Game(3, "C", "Carrier", "CDTV"));

            Assert.Equal(new[] { "Alpha", "Beta", "Carrier" }, Games.ToList().Select(g => g.Folder).OrderBy(f => f));
            // These flags pick Alpha's OCS and Beta's AGA, CD32 but not Carrier's CDTV.
            Assert.Equal(new[] { "Alpha", "Beta" }, Games.ToList(true, false, false, false, true).Select(g => g.Folder).OrderBy(f => f));
        }

        [Fact]
        public void ItemAndItems_MapRowsOntoAClassByColumnName()
        {
            Catalogue.Clear();
            Games.Insert(Catalogue.Game(1, "A", "Alpha", "OCS"));
            Games.Insert(Catalogue.Game(2, "B", "Beta", "AGA"));

            // Columns with no matching property are skipped, and the extra Listed column is set on
            // the bool? property.
            TitleRow first = (TitleRow)Program().Item("SELECT *, 1 AS Listed FROM Games WHERE LAID=2", typeof(TitleRow));
            Assert.Equal(2, first.LAID);
            Assert.Equal("Beta", first.Title);
            Assert.Equal(0, first.Year);
            Assert.True(first.Listed);
            Assert.Equal(new[] { "1 Alpha", "2 Beta" }, Program().Items("SELECT * FROM Games ORDER BY LAID", typeof(TitleRow)).Cast<TitleRow>().Select(r => r.LAID + " " + r.Title));
            // A query that returns no row gives null rather than an empty object.
            Assert.Null(Program().Item("SELECT * FROM Games WHERE LAID=3", typeof(TitleRow)));
        }

        [Fact]
        public void UpdateAndDelete_TouchOnlyTheRowsOfTheirWhereAndAnd()
        {
            Catalogue.Clear();
            Games.Insert(Catalogue.Game(1, "A", "Alpha", "OCS"));
            Games.Insert(Catalogue.Game(1, "A", "Alpha", "AGA"));
            Games.Insert(Catalogue.Game(2, "B", "Beta", "AGA"));
            SQLLite sqllite = Program();

            // Both conditions must hold. Only the LAID 1 row with AGA hardware changes, so one row
            // is reported, and the quote in "It's new" is kept.
            Assert.Equal(1, sqllite.Update("Games", new List<Field>() { new Field("Title", "It's new", DataTypes.TEXT), new Field("Year", 1990, DataTypes.INTEGER) }, "LAID=1", "Hardware='AGA'"));
            Assert.Equal(new[] { "1 Alpha", "1 It's new", "2 Beta" }, sqllite.Items("SELECT * FROM Games ORDER BY LAID, Title", typeof(TitleRow)).Cast<TitleRow>().Select(r => r.LAID + " " + r.Title));
            Assert.Equal(1, sqllite.ExecuteScaler("SELECT Title FROM Games WHERE Year=1990"));
            // Passing null sets Year to NULL, so the row no longer matches Year=1990.
            Assert.Equal(1, sqllite.Update("Games", new List<Field>() { new Field("Year", null, DataTypes.INTEGER) }, "LAID=1", "Hardware='AGA'"));
            Assert.Equal(0, sqllite.ExecuteScaler("SELECT Title FROM Games WHERE Year=1990"));
            // The misspelt table name Game makes both calls throw SQLiteException rather than
            // return 0.
            Assert.Throws<System.Data.SQLite.SQLiteException>(() => sqllite.ExecuteScaler("SELECT Title FROM Game"));
            Assert.Throws<System.Data.SQLite.SQLiteException>(() => sqllite.ExecuteNonQuery("DELETE FROM Game"));

            Assert.Equal(1, sqllite.Delete("Games", "LAID=1", "Hardware='OCS'"));
            Assert.Equal(0, sqllite.ExecuteScaler("SELECT Title FROM Games WHERE Hardware='OCS'"));
            // Two rows are left after the earlier delete, and ExecuteNonQuery reports both as
            // removed.
            Assert.Equal(2, sqllite.ExecuteNonQuery("DELETE FROM Games"));
        }

        [Fact]
        public void Keys_PlaceTheFileAndCheckCreatesATableThenAddsMissingColumns()
        {
            // The GUID gives each run its own folder, so runs do not share a database file.
            string folder = Path.Combine(Path.GetTempPath(), "GdcTest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                SQLLite sqllite = new SQLLite();
                sqllite.Keys.Add(new Key(KeyOptionTypes.Path, folder));
                sqllite.Keys.Add(new Key(KeyOptionTypes.Name, "keys.db"));
                // Before Create, the file named by the two keys does not exist.
                Assert.False(sqllite.Exists());
                sqllite.Create();
                Assert.True(File.Exists(Path.Combine(folder, "keys.db")));

                XmlDocument layout = new XmlDocument();
                // Table U has no fields element, so Check skips it and creates only T.
                layout.LoadXml("<tables><table name=\"U\"><note /></table><table name=\"T\"><fields><Id primarykey=\"\">INTEGER</Id><Name>TEXT</Name></fields></table></tables>");
                sqllite.Tables.Check(layout);
                Assert.True(sqllite.Tables.Exists("T"));
                // Id is an INTEGER PRIMARY KEY, so SQLite fills it in when the insert leaves it
                // out.
                sqllite.ExecuteNonQuery("INSERT INTO T (Name) VALUES ('kept')");

                // Adding Score sends the second Check down the Update path. The new column is
                // added and the row inserted earlier stays.
                layout.SelectSingleNode("tables/table/fields").InnerXml += "<Score>REAL</Score>";
                sqllite.Tables.Check(layout);
                Assert.Equal(new[] { "Id INTEGER", "Name TEXT", "Score REAL" }, sqllite.Tables.Columns("T").Select(c => c.Name + " " + c.DataType));
                Assert.Equal(1, sqllite.ExecuteScaler("SELECT Name FROM T WHERE Name='kept'"));
                // Exists looks only in this file, so the program's Games table is not seen here.
                Assert.False(sqllite.Tables.Exists("Games"));

                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // German formatting writes 1.5 as "1,5". The insert must still store 1.5, which
                // the query after the culture is restored confirms.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    Assert.Equal(1, sqllite.Insert("T", new List<Field>() { new Field("Name", "comma", DataTypes.TEXT), new Field("Score", 1.5, DataTypes.REAL) }));
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.Equal(1, sqllite.ExecuteScaler("SELECT Name FROM T WHERE Score=1.5"));

                layout.SelectSingleNode("tables/table/fields").InnerXml += "<Rank notnull=\"\">INTEGER</Rank>";
                // SQLite cannot add a NOT NULL column without a default to an existing table, so
                // Check throws.
                Assert.Throws<System.Data.SQLite.SQLiteException>(() => sqllite.Tables.Check(layout));

                // The database is disposed before Delete removes the file, and the test then
                // checks that the file is gone.
                sqllite.Dispose();
                sqllite.Delete();
                Assert.False(File.Exists(Path.Combine(folder, "keys.db")));
            }
            finally
            {
                // The folder and anything left in it are removed even when an assert fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
