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
            CheckBox box = (CheckBox)form.Controls[name];
            if (box.Checked != check)
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { System.EventArgs.Empty });
            Assert.Equal(check, box.Checked);
        }

        static List<string> Click(FrmMain form, string button, params string[] folders)
        {
            using (DialogAnswers answers = new DialogAnswers(folders))
            {
                ((Button)form.Controls[button]).PerformClick();
                Application.DoEvents();
                return answers.Messages;
            }
        }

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
            SQLLite_GameDirectoryCreator.Instance.SQLLite().ExecuteNonQuery("DROP TABLE IF EXISTS Games");
            Assert.Null(SQLLite_GameDirectoryCreator.Instance.SQLLite().Tables.Columns("Games"));
            using (FrmMain form = ShowMain())
            {
                Assert.Equal("Game Directory Creator v1.0", form.Text);
                XmlDocument layout = Shared.Resources.XML("Resources.tables.xml");
                string[] expected = layout.SelectNodes("tables/table[@name='Games']/fields/*").Cast<XmlNode>().Select(n => n.Name).ToArray();
                string[] columns = SQLLite_GameDirectoryCreator.Instance.SQLLite().Tables.Columns("Games").Select(c => c.Name).ToArray();
                Assert.Equal(24, expected.Length);
                Assert.Equal(expected, columns);
            }
        }
    }
}
