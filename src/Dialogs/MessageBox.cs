/*
 * Wraps the standard message box in an instance that can sit in a using block. Dispose has nothing
 * to release.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Shows the standard message box.
    /// </summary>
    public class MessageBox : IDisposable
    {
        public DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons);
        }

        public void Dispose()
        {
        }
    }
}
