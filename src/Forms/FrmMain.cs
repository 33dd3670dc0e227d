/*
 * Creates empty game folders from the database game list and copies files from one folder tree to
 * another, all driven by the form's checkboxes. On load the form sets its title and runs a table
 * check against a resource XML. BtnCreate_Click asks for a parent folder and fetches games,
 * filtered by the hardware boxes when any is ticked. It then builds either a flat layout or one
 * folder per machine, optionally grouped by the letter folders in mCategories. BtnCopy_Click asks
 * for a source and a destination and works out which of three layouts the source uses. It then
 * copies the files found one level inside each game folder. The two layout checkboxes handle each
 * other's change events so that exactly one of them stays ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlneNex.Controls;
using System.Windows.Forms;
using System.IO;
using Databases;
using Shared;
using System.Diagnostics;

namespace Forms
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Parent folder chosen in BtnCreate_Click; every created path starts with it, and so do
        /// the Explorer call and the result message.
        /// </summary>
        private string mFolderPath;

        /// <summary>
        /// Twenty-seven entries, "#" then A to Z; BtnCreate_Click matches GameItem.Category against
        /// them ignoring case, and both buttons use them as subfolder names, so a game whose
        /// category is none of these gets no folder in a letter-grouped layout.
        /// </summary>
        private string[] mCategories = new string[] { "#", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        public FrmMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the caption, then hands the table definitions from the Resources.tables.xml
        /// resource to Tables.Check; the using block disposes the SQL object once the check
        /// returns.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} {1}", Global.AppName, Global.AppVersion);
            
            using(Databases.SQL.SQLLite sql = SQLLite_GameDirectoryCreator.Instance.SQLLite())
            {
                sql.Tables.Check(Resources.XML(@"Resources.tables.xml"));
            }
        }
        private void FrmMain_Shown(object sender, EventArgs e)
        {
                       
        }

        #region Event Handlers
        /// <summary>
        /// Each handler sets the other box to the opposite state, which fires the other handler; it
        /// writes back a value this box already has, so no further event follows and the chain
        /// stops. After any toggle exactly one of the two is checked, which makes BtnCreate_Click
        /// build exactly one of its two layouts.
        /// </summary>
        private void ChkSingleFolder_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkSingleFolder.CheckState == CheckState.Checked)
                ChkMachineNames.Checked = false;
            else
                ChkMachineNames.Checked = true;
        }
        /// <summary>
        /// Mirror of the handler above. The designer sets this box Checked before attaching the
        /// event, so the form starts with machine names on and single folder off.
        /// </summary>
        private void ChkMachineNames_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkMachineNames.CheckState == CheckState.Checked)
                ChkSingleFolder.Checked = false;
            else
                ChkSingleFolder.Checked = true;
        }
        /// <summary>
        /// Uses all five machines regardless of the hardware checkboxes, because it only probes the
        /// source for folder names.
        /// </summary>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            List<HardwareItem> HardwareItems = new List<HardwareItem>() { 
                {new HardwareItem(){ChipSet = "OCS", MachineName = "A500"}}, 
                {new HardwareItem(){ChipSet = "ECS", MachineName = "A600"}}, 
                {new HardwareItem(){ChipSet = "CDTV", MachineName = "CDTV"}}, 
                {new HardwareItem(){ChipSet = "AGA", MachineName = "A1200"}}, 
                {new HardwareItem(){ChipSet = "CD32", MachineName = "CD32"}} 
            };

            string SourcePath;
            string DestPath;
            bool MachineFolder = false;
            bool LetterFolder = false;
            string[] subDirs = null;

            // One dialog object is reused for both prompts; cancelling either returns before
            // anything is read or copied.
            Dialogs.FolderSelectDialog fsd = new Dialogs.FolderSelectDialog();
            fsd.Title = "Select Source folder";
            if (fsd.ShowDialog())
                SourcePath = fsd.FileName;
            else
                return;

            fsd.Title = "Select Destination folder";
            if (fsd.ShowDialog())
                DestPath = fsd.FileName;
            else
                return;

            // Picks the source layout: machine folders if any Source\MachineName exists (for
            // example C:\Src\A1200), else letter folders if any Source\Letter exists, else a flat
            // list of game folders. The first match ends each probe loop.
            foreach(HardwareItem Hardware in HardwareItems)
            {
                string HardwareFolder = string.Format("{0}\\{1}", SourcePath, Hardware.MachineName);
                if(Directory.Exists(HardwareFolder))
                {
                    MachineFolder = true;
                    break;
                }
            }

            // The letter probe runs only when no machine folder was found, so a source holding
            // both kinds is treated as machine folders.
            if(!MachineFolder)
            {
                foreach(string category in mCategories)
                {
                    string CategoryFolder = string.Format("{0}\\{1}", SourcePath, category);
                    if (Directory.Exists(CategoryFolder))
                    {
                        LetterFolder = true;
                        break;
                    }
                }

            }

            //machine folders
            if (MachineFolder)
            {
                // Walks Source\Machine\Letter\Game and copies only the files directly inside each
                // game folder; deeper subfolders are not entered, and neither are files lying in a
                // machine or letter folder itself.
                foreach (HardwareItem Hardware in HardwareItems)
                {
                    string HardwareFolder = string.Format("{0}\\{1}", SourcePath, Hardware.MachineName);
                    if (Directory.Exists(HardwareFolder))
                    {
                        foreach (string category in mCategories)
                        {
                            string CategoryFolder = string.Format("{0}\\{1}", HardwareFolder, category);
                            if (Directory.Exists(CategoryFolder))
                            {
                                subDirs = Directory.GetDirectories(CategoryFolder);
                                if (subDirs != null && subDirs.Length > 0)
                                {
                                    foreach (string subDir in subDirs)
                                    {
                                        string[] files = Directory.GetFiles(subDir);
                                        if (files != null && files.Length > 0)
                                        {
                                            foreach (string file in files)
                                            {
                                                // Maps a source path to the destination by text
                                                // replacement, for example C:\Src\A1200\B\Game\x.lha
                                                // with destination D:\Out becomes
                                                // D:\Out\A1200\B\Game\x.lha. string.Replace is
                                                // case-sensitive and replaces every occurrence of
                                                // SourcePath in the path.
                                                string destFile = file.Replace(SourcePath, DestPath);
                                                string destSubDir = Path.GetDirectoryName(destFile);
                                                // Directory.CreateDirectory also builds any missing
                                                // parents, so machine and letter folders appear at
                                                // the destination as needed.
                                                if (!Directory.Exists(destSubDir))
                                                    Directory.CreateDirectory(destSubDir);

                                                // Existing destination files are left as they are,
                                                // so running the copy again only adds files that are
                                                // missing.
                                                if (!File.Exists(destFile))
                                                    File.Copy(file, destFile);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (LetterFolder)
            {
                // Letter layout: Source\Letter\Game; as above, only files directly inside each
                // game folder are copied.
                foreach (string category in mCategories)
                {
                    string CategoryFolder = string.Format("{0}\\{1}", SourcePath, category);
                    if (Directory.Exists(CategoryFolder))
                    {
                        subDirs = Directory.GetDirectories(CategoryFolder);
                        if (subDirs != null && subDirs.Length > 0)
                        {
                            foreach (string subDir in subDirs)
                            {
                                string[] files = Directory.GetFiles(subDir);
                                if (files != null && files.Length > 0)
                                {
                                    foreach (string file in files)
                                    {
                                        string destFile = file.Replace(SourcePath, DestPath);

                                        string destSubDir = Path.GetDirectoryName(destFile);
                                        if (!Directory.Exists(destSubDir))
                                            Directory.CreateDirectory(destSubDir);

                                        if (!File.Exists(destFile))
                                            File.Copy(file, destFile);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Flat layout: every immediate subfolder of the source is treated as a game
                // folder; files lying directly in the source folder are not copied.
                subDirs = Directory.GetDirectories(SourcePath);
                if (subDirs != null && subDirs.Length > 0)
                {
                    foreach (string subDir in subDirs)
                    {
                        string[] files = Directory.GetFiles(subDir);
                        if (files != null && files.Length > 0)
                        {
                            foreach (string file in files)
                            {
                                string destFile = file.Replace(SourcePath, DestPath);
                                string destSubDir = Path.GetDirectoryName(destFile);
                                if (!Directory.Exists(destSubDir))
                                    Directory.CreateDirectory(destSubDir);

                                if (!File.Exists(destFile))
                                    File.Copy(file, destFile);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The only method that sets mFolderPath; the whole build and the Explorer launch sit
        /// inside one try, so a failure stops folder creation midway and shows the exception text
        /// in the same message box.
        /// </summary>
        private void BtnCreate_Click(object sender, EventArgs e)
        {
            string Message = "";

            Dialogs.FolderSelectDialog fsd = new Dialogs.FolderSelectDialog();
            fsd.Title = "Select Parent folder to place the Game Folders";
            if (fsd.ShowDialog())
                mFolderPath = fsd.FileName;
            else
                return;

            try
            {                
                // When any hardware box is ticked, the five flags go to the filtering overload in
                // OCS, ECS, AGA, CDTV, CD32 order; when none is ticked, the overload without
                // arguments is used.
                List<Database.GameDirectoryCreator.GameItem> Games = IsHardwareChecked ? Database.GameDirectoryCreator.Games.ToList(ChkOCS.Checked,ChkECS.Checked, ChkAGA.Checked, ChkCDTV.Checked, ChkCD32.Checked) : Database.GameDirectoryCreator.Games.ToList();
                if (Games != null && Games.Count > 0)
                {
                    // Single-folder layout: each game folder goes directly under the parent, or
                    // under Parent\Letter when folder structure is on. Newlines are stripped from
                    // Game.Folder before it becomes a path segment.
                    if (ChkSingleFolder.Checked)
                    {
                        if (ChkFolderStructure.Checked)
                        {
                            foreach (string category in mCategories)
                            {
                                List<Database.GameDirectoryCreator.GameItem> CategoryGames = (from F in Games where string.Compare(F.Category, category, true) == 0 select F).ToList();
                                if (CategoryGames != null && CategoryGames.Count > 0)
                                {
                                    foreach (Database.GameDirectoryCreator.GameItem Game in CategoryGames)
                                    {
                                        string GameFolder = string.Format("{0}\\{1}\\{2}",mFolderPath, category, Game.Folder.Replace("\n",""));
                                        if (!Directory.Exists(GameFolder))
                                            Directory.CreateDirectory(GameFolder);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (Database.GameDirectoryCreator.GameItem Game in Games)
                            {
                                string GameFolder = string.Format("{0}\\{1}", mFolderPath, Game.Folder.Replace("\n",""));
                                if (!Directory.Exists(GameFolder))
                                    Directory.CreateDirectory(GameFolder);
                            }
                        }
                    }

                    // Machine layout: builds Parent\MachineName[\Letter]\Game for each machine
                    // whose chipset the game's Hardware contains. A game listing several chipsets
                    // gets a folder under each matching machine, for example an AGA game under
                    // Parent\A1200\B\GameFolder.
                    if (ChkMachineNames.Checked)
                    {
                        // Contains only the ticked machines, or all five when none is ticked,
                        // matching the filter applied to Games above.
                        List<HardwareItem> HardwareItems = this.HardwareItems();

                        foreach (HardwareItem Hardware in HardwareItems)
                        {
                            if (ChkFolderStructure.Checked)
                            {
                                foreach (string category in mCategories)
                                {
                                    List<Database.GameDirectoryCreator.GameItem> CategoryGames = (from F in Games where F.Hardware.Contains(Hardware.ChipSet) && string.Compare(F.Category, category, true) == 0 select F).ToList();
                                    if (CategoryGames != null && CategoryGames.Count > 0)
                                    {
                                        foreach (Database.GameDirectoryCreator.GameItem Game in CategoryGames)
                                        {
                                            string GameFolder = string.Format("{0}\\{1}\\{2}\\{3}", mFolderPath,Hardware.MachineName, category, Game.Folder.Replace("\n", ""));
                                            if (!Directory.Exists(GameFolder))
                                                Directory.CreateDirectory(GameFolder);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                List<Database.GameDirectoryCreator.GameItem> HardwareGames = (from F in Games where F.Hardware.Contains(Hardware.ChipSet) select F).ToList();
                                if (HardwareGames != null && HardwareGames.Count > 0)
                                {
                                    foreach (Database.GameDirectoryCreator.GameItem Game in HardwareGames)
                                    {
                                        string GameFolder = string.Format("{0}\\{1}\\{2}", mFolderPath, Hardware.MachineName, Game.Folder.Replace("\n", ""));
                                        if (!Directory.Exists(GameFolder))
                                            Directory.CreateDirectory(GameFolder);
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached even when Games is empty, so Explorer still opens and the success text
                // is set although no folder was made.
                if (ChkOpenFolder.Checked)
                    Process.Start("explorer.exe", "\"" + mFolderPath + "\"");

                Message = "Folders have been successfully created in: " + mFolderPath;
            }
            catch (Exception ex)
            {
                // Falls back to the inner exception only when the outer message is empty; the
                // message box below then shows the error in place of the success message.
                Message = !string.IsNullOrEmpty(ex.Message) ? ex.Message : ex.InnerException.Message;
            }
            // Shown after either path, carrying the success text or the exception message.
            using (Dialogs.MessageBox MyMB = new Dialogs.MessageBox())
            {
                MyMB.Show(Message, this.Text, MessageBoxButtons.OK);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// True as soon as any one of the five hardware boxes is ticked; this decides both the game
        /// filter and which machines HardwareItems returns.
        /// </summary>
        private bool IsHardwareChecked
        {
            get
            {
                List<CheckBox> HardwareChecks = new List<CheckBox>() { ChkOCS, ChkECS, ChkAGA, ChkCDTV, ChkCD32 };
                foreach (CheckBox box in HardwareChecks)
                    if (box.Checked)
                        return true;

                return false;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Adds a null for each unticked box and then removes the nulls, keeping the fixed order
        /// OCS, ECS, CDTV, AGA, CD32. For example, with only AGA and CD32 ticked it returns
        /// [AGA/A1200, CD32/CD32]. With no box ticked it returns all five, the same list
        /// BtnCopy_Click builds.
        /// </summary>
        private List<HardwareItem> HardwareItems()
        {
            if (IsHardwareChecked)
            {
                List<HardwareItem> Hardware = new List<HardwareItem>();

                Hardware.Add(!ChkOCS.Checked ? null : new HardwareItem() { ChipSet = "OCS", MachineName = "A500" });
                Hardware.Add(!ChkECS.Checked ? null : new HardwareItem() { ChipSet = "ECS", MachineName = "A600" });
                Hardware.Add(!ChkCDTV.Checked ? null : new HardwareItem() { ChipSet = "CDTV", MachineName = "CDTV" });
                Hardware.Add(!ChkAGA.Checked ? null : new HardwareItem() { ChipSet = "AGA", MachineName = "A1200" });
                Hardware.Add(!ChkCD32.Checked ? null : new HardwareItem() { ChipSet = "CD32", MachineName = "CD32" });

                return (from F in Hardware where F != null select F).ToList();
            }
            else
                return new List<HardwareItem>()
                { 
                    {new HardwareItem(){ChipSet = "OCS", MachineName = "A500"}}, 
                    {new HardwareItem(){ChipSet = "ECS", MachineName = "A600"}}, 
                    {new HardwareItem(){ChipSet = "CDTV", MachineName = "CDTV"}}, 
                    {new HardwareItem(){ChipSet = "AGA", MachineName = "A1200"}}, 
                    {new HardwareItem(){ChipSet = "CD32", MachineName = "CD32"}} 
                };
        }

        #endregion                   
    }
}
