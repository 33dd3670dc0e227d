/*
 * Supplies the fixtures the window tests share. Catalogue resets the program's Games table and
 * builds rows for it. HomeFolder makes a uniquely named scratch folder under the home folder and
 * lists its contents as sorted relative paths. DialogAnswers answers the modal dialogs a button
 * click opens; it and HomeFolder are meant for using blocks, and DialogAnswers must exist before
 * the click that opens its dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Database.GameDirectoryCreator;
using Databases.SQL;
using Xunit;

// The program's database and its windows are shared by the whole process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameDirectoryCreator.Tests
{
    /// <summary>
    /// The program's own database, emptied, and a game row to put in it.
    /// </summary>
    internal static class Catalogue
    {
        public static void Clear()
        {
            SQLLite sqllite = SQLLite_GameDirectoryCreator.Instance.SQLLite();
            // The check runs before the delete because an earlier test in the same process may
            // have dropped the Games table.
            sqllite.Tables.Check(Shared.Resources.XML("Resources.tables.xml"));
            sqllite.Delete("Games", null, null);
        }

        public static GameItem Game(int laid, string category, string folder, string hardware)
        {
            // Title and Folder both take the given name, so the expected game folder names in the
            // tests match the titles.
            return new GameItem() { LAID = laid, Category = category, Title = folder, Folder = folder, Hardware = hardware };
        }
    }

    /// <summary>
    /// A folder right under the home folder, where the folder dialog's "Personal" node shows it;
    /// deleted again on Dispose.
    /// </summary>
    internal sealed class HomeFolder : IDisposable
    {
        /// <summary>
        /// Eight hex digits of a new GUID give each instance its own name, which the folder dialog
        /// later matches exactly under Personal.
        /// </summary>
        public readonly string Name = "GdcTest-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly string FullPath;

        public HomeFolder()
        {
            FullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Name);
            Directory.CreateDirectory(FullPath);
        }

        public string Put(string relativePath, string text)
        {
            string file = Path.Combine(FullPath, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        public string[] Files()
        {
            // Substring drops the folder's own path and the separator after it; sorting makes the
            // result comparable with a fixed expected array.
            return Directory.GetFiles(FullPath, "*", SearchOption.AllDirectories).Select(f => f.Substring(FullPath.Length + 1)).OrderBy(f => f).ToArray();
        }

        public string[] Folders()
        {
            return Directory.GetDirectories(FullPath, "*", SearchOption.AllDirectories).Select(f => f.Substring(FullPath.Length + 1)).OrderBy(f => f).ToArray();
        }

        public void Dispose()
        {
            // The delete is recursive, so everything a test created under the folder goes with it.
            Directory.Delete(FullPath, true);
        }
    }

    /// <summary>
    /// Answers the program's modal windows as a user would, from a timer started before the click:
    /// the folder dialog with the next folder of the list (null for Cancel), a message box with OK.
    /// </summary>
    internal sealed class DialogAnswers : IDisposable
    {
        readonly Queue<string> mFolders;
        readonly List<Form> mAnswered = new List<Form>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread and keeps ticking while a modal dialog runs
        /// its own message loop, which is how answers reach dialogs that block the click.
        /// </summary>
        readonly Timer mTimer = new Timer() { Interval = 100 };
        public readonly List<string> Messages = new List<string>();

        public DialogAnswers(params string[] folders)
        {
            mFolders = new Queue<string>(folders);
            mTimer.Tick += Timer_Tick;
            mTimer.Start();
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            // ToArray takes a snapshot, because clicking a button can close forms and change
            // OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Remembering answered forms keeps a dialog that is still open from the last tick
                // from being answered twice and taking a second folder.
                if (form is Forms.FrmMain || mAnswered.Contains(form))
                    continue;
                mAnswered.Add(form);
                TreeView tree = Find<TreeView>(form).FirstOrDefault();
                // A window without a tree is taken for a message box, and its text is read from
                // the private msgbox_text field.
                if (tree == null)
                {
                    Messages.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
                    Click(form, "OK");
                    continue;
                }
                // Dequeue throws when more folder dialogs appear than folders were given.
                string folder = mFolders.Dequeue();
                if (folder == null)
                {
                    Click(form, "Cancel");
                    continue;
                }
                // The tree's first root holds a Personal node, and the target must be a direct
                // child of it, which is where HomeFolder places its folders.
                TreeNode personal = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                personal.Expand();
                tree.SelectedNode = personal.Nodes.Cast<TreeNode>().First(n => n.Text == folder);
                Click(form, "OK");
            }
        }

        static void Click(Form form, string text)
        {
            Find<Button>(form).First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// The search is depth-first: each control is yielded before its descendants.
        /// </summary>
        static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in Find<T>(control))
                    yield return child;
            }
        }

        public void Dispose()
        {
            mTimer.Dispose();
            // Fails the test when fewer folder dialogs opened than folders were given.
            Assert.Empty(mFolders);
        }
    }
}
