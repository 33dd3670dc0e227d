using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Asks the user for a folder. Title shows as the dialog's description; after OK, FileName
    /// holds the chosen folder.
    /// </summary>
    public class FolderSelectDialog
    {
        string mTitle;
        string mFileName;

        public string Title
        {
            get
            {
                return mTitle;
            }
            set
            {
                mTitle = value;
            }
        }

        public string FileName
        {
            get
            {
                return mFileName;
            }
        }

        /// <summary>
        /// Returns true when the user chose a folder with OK, false on Cancel.
        /// </summary>
        public bool ShowDialog()
        {
            bool retVal = false;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = mTitle;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    mFileName = dialog.SelectedPath;
                    retVal = true;
                }
            }
            return retVal;
        }
    }
}
