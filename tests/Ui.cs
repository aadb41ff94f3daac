using System.Linq;
using System.Windows.Forms;

namespace NotepadSharp.Tests
{
    /// <summary>
    /// Drives the windows as a user would, without waiting on them.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// A main window whose current tab holds text.
        /// </summary>
        public static Notepad Open(string text)
        {
            Notepad notepad = new Notepad();
            notepad.Show();
            notepad.CurrentTextBox.Text = text;
            return notepad;
        }

        /// <summary>
        /// Shows the dialog, sets its controls by name, clicks the button and returns its Tag.
        /// </summary>
        public static ActionOptions Accept(Form dialog, string button, params (string name, object value)[] settings)
        {
            dialog.Show();
            foreach (var (name, value) in settings)
            {
                Control control = dialog.Controls.Find(name, true).Single();
                if (control is CheckBox box) box.Checked = (bool)value;
                else if (control is RadioButton radio) radio.Checked = (bool)value;
                else if (control is NumericUpDown number) number.Value = (int)value;
                else control.Text = (string)value;
            }
            ((Button)dialog.Controls.Find(button, true).Single()).PerformClick();
            return (ActionOptions)dialog.Tag;
        }
    }
}
