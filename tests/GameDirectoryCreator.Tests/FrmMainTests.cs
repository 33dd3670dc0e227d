/*
 * Drives the main window end to end: each test shows a fresh FrmMain, sets its check boxes by
 * simulated clicks, presses a button and lets DialogAnswers answer the folder dialogs and message
 * boxes that follow. Each test then checks the folders and files left on disk. Create tests first
 * reset the Games table and insert three games whose hardware lists decide the machine folders.
 * Copy tests build a source tree in one HomeFolder and compare another against it, and each
 * HomeFolder is deleted when its using block ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Database.GameDirectoryCreator;
using Forms;
using Xunit;

namespace GameDirectoryCreator.Tests
{
    /// <summary>
    /// The main window as Program starts it, driven through its own buttons and dialogs.
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Show is called, not only the constructor, so the form's load handling runs; the load
        /// test depends on showing the form to bring the Games table back.
        /// </summary>
        static FrmMain ShowMain()
        {
            FrmMain form = new FrmMain();
            form.Show();
            return form;
        }

        /// <summary>
        /// Clicks the box, as a user does, when it is not already as wanted.
        /// </summary>
        static void Tick(FrmMain form, string name, bool check)
        {
            // The Controls indexer searches only the form's direct children, so each named box is
            // expected to sit on the form itself and not inside a container.
            CheckBox box = (CheckBox)form.Controls[name];
            if (box.Checked != check)
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { System.EventArgs.Empty });
            Assert.Equal(check, box.Checked);
        }

        /// <summary>
        /// The answerer's timer is started before the click, so it is already running when the
        /// click blocks inside a modal dialog; folders are handed out one per folder dialog in
        /// order, and null means Cancel.
        /// </summary>
        static List<string> Click(FrmMain form, string button, params string[] folders)
        {
            using (DialogAnswers answers = new DialogAnswers(folders))
            {
                ((Button)form.Controls[button]).PerformClick();
                // Pumps messages still pending after the click returns, before the answerer is
                // disposed, stops its timer and asserts every folder was used.
                Application.DoEvents();
                return answers.Messages;
            }
        }

        /// <summary>
        /// The three games cover one machine (OCS), two machines on one game (AGA, CD32) and the
        /// '#' category; the create tests expect OCS under A500, AGA under A1200, ECS under A600
        /// and CD32 under CD32.
        /// </summary>
        static void InsertGames()
        {
            Catalogue.Clear();
            Assert.True(Games.Insert(Catalogue.Game(1, "A", "Alpha", "OCS")));
            Assert.True(Games.Insert(Catalogue.Game(2, "B", "Beta", "AGA, CD32")));
            Assert.True(Games.Insert(Catalogue.Game(3, "#", "1943", "ECS")));
        }

        [Fact]
        public void Load_TitlesTheWindowAndMakesTheGamesTableOfTheLayout()
        {
            // Dropping the table first makes the check below meaningful: the Games columns can
            // exist afterwards only if showing the form created them.
            SQLLite_GameDirectoryCreator.Instance.SQLLite().ExecuteNonQuery("DROP TABLE IF EXISTS Games");
            Assert.Null(SQLLite_GameDirectoryCreator.Instance.SQLLite().Tables.Columns("Games"));
            using (FrmMain form = ShowMain())
            {
                Assert.Equal("Game Directory Creator v1.0", form.Text);
                XmlDocument layout = Shared.Resources.XML("Resources.tables.xml");
                // Every child element of the Games fields node names one column, in layout order;
                // Assert.Equal on the arrays checks the order as well as the names.
                string[] expected = layout.SelectNodes("tables/table[@name='Games']/fields/*").Cast<XmlNode>().Select(n => n.Name).ToArray();
                string[] columns = SQLLite_GameDirectoryCreator.Instance.SQLLite().Tables.Columns("Games").Select(c => c.Name).ToArray();
                Assert.Equal(24, expected.Length);
                Assert.Equal(expected, columns);
            }
        }

        [Fact]
        public void Create_DefaultOptions_MakesMachineLetterGameFoldersAndReports()
        {
            InsertGames();
            using (HomeFolder parent = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                List<string> messages = Click(form, "BtnCreate", parent.Name);

                // The default layout is machine, then category, then game; Beta lists AGA and
                // CD32, so it appears under both A1200 and CD32.
                Assert.Equal(new[] { "A1200", "A1200/B", "A1200/B/Beta", "A500", "A500/A", "A500/A/Alpha", "A600", "A600/#", "A600/#/1943", "CD32", "CD32/B", "CD32/B/Beta" }, parent.Folders());
                Assert.Equal(new[] { "Game Directory Creator v1.0: Folders have been successfully created in: " + parent.FullPath }, messages);
            }
        }

        [Fact]
        public void Create_FolderCannotBeMade_ShowsTheErrorInsteadOfSuccess()
        {
            InsertGames();
            using (HomeFolder parent = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                // A plain file named A500 stands where the machine folder must be created, so
                // creating that folder fails.
                parent.Put("A500", "a file where the machine folder goes");

                // Single asserts that the failure produced exactly one message box, the error,
                // with no success report after it.
                string message = Assert.Single(Click(form, "BtnCreate", parent.Name));

                Assert.Contains("A500", message);
                Assert.DoesNotContain("successfully", message);
            }
        }

        [Theory]
        [InlineData(true, new[] { "#", "#/1943", "A", "A/Alpha", "B", "B/Beta" })]
        [InlineData(false, new[] { "1943", "Alpha", "Beta" })]
        public void Create_SingleFolder_LaysOutByLetterOrFlat(bool folderStructure, string[] expected)
        {
            InsertGames();
            using (HomeFolder parent = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                // Ticking single folder also clears machine names, so there are no machine
                // folders: category then game when folder structure is ticked, game folders alone
                // when it is not.
                Tick(form, "ChkSingleFolder", true);
                Assert.False(((CheckBox)form.Controls["ChkMachineNames"]).Checked);
                Tick(form, "ChkFolderStructure", folderStructure);

                Click(form, "BtnCreate", parent.Name);

                Assert.Equal(expected, parent.Folders());
            }
        }

        [Fact]
        public void Create_HardwareTicked_TakesOnlyThoseGamesAndMachines()
        {
            InsertGames();
            using (HomeFolder parent = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                // With AGA and OCS ticked, only Alpha and Beta qualify, and Beta goes to A1200 but
                // not to CD32, which stays unticked.
                Tick(form, "ChkAGA", true);
                Tick(form, "ChkOCS", true);

                Click(form, "BtnCreate", parent.Name);

                Assert.Equal(new[] { "A1200", "A1200/B", "A1200/B/Beta", "A500", "A500/A", "A500/A/Alpha" }, parent.Folders());
            }
        }

        [Fact]
        public void Copy_MachineLetterGameSource_MirrorsIntoDestination()
        {
            using (HomeFolder source = new HomeFolder())
            using (HomeFolder destination = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                source.Put("A500/A/Alpha/alpha.adf", "alpha");
                source.Put("A1200/B/Beta/beta.adf", "beta");

                // The first folder answers the source dialog and the second answers the
                // destination dialog.
                Click(form, "BtnCopy", source.Name, destination.Name);

                Assert.Equal(new[] { "A1200/B/Beta/beta.adf", "A500/A/Alpha/alpha.adf" }, destination.Files());
                Assert.Equal("beta", File.ReadAllText(Path.Combine(destination.FullPath, "A1200/B/Beta/beta.adf")));
            }
        }

        [Theory]
        [InlineData("A/Alpha/alpha.adf")]
        [InlineData("Alpha/alpha.adf")]
        public void Copy_LetterOrGameOnlySource_MirrorsIntoDestination(string file)
        {
            using (HomeFolder source = new HomeFolder())
            using (HomeFolder destination = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                source.Put(file, "alpha");

                Click(form, "BtnCopy", source.Name, destination.Name);

                Assert.Equal(new[] { file }, destination.Files());
            }
        }

        [Fact]
        public void Copy_NeverOverwritesAndCancelCopiesNothing()
        {
            using (HomeFolder source = new HomeFolder())
            using (HomeFolder destination = new HomeFolder())
            using (FrmMain form = ShowMain())
            {
                source.Put("Alpha/alpha.adf", "new");
                source.Put("Alpha/alpha.txt", "text");
                destination.Put("Alpha/alpha.adf", "old");

                // The source is chosen and the destination dialog is cancelled, so nothing may be
                // copied.
                Click(form, "BtnCopy", source.Name, null);
                Assert.Equal(new[] { "Alpha/alpha.adf" }, destination.Files());

                // The existing alpha.adf keeps its old text, while alpha.txt, which the
                // destination lacked, is added.
                Click(form, "BtnCopy", source.Name, destination.Name);
                Assert.Equal(new[] { "Alpha/alpha.adf", "Alpha/alpha.txt" }, destination.Files());
                Assert.Equal("old", File.ReadAllText(Path.Combine(destination.FullPath, "Alpha/alpha.adf")));
            }
        }
    }
}
