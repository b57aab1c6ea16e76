/*
 * Declares a wizard event delegate and a combinable enum of wizard buttons.
 */
using System.Windows.Forms;

namespace zennono {
    public delegate void WizardEventHandler(object sender, WizardEventArgs wizEventArgs);
    /// <summary>
    /// Each button is a distinct power of two, so Back | Next gives 3, and None (0) means no
    /// buttons.
    /// </summary>
    [System.Flags]
    public enum WizardButtons { None = 0, Back = 1, Next = 2, Finish = 4, Commit = 8, Restart = 16, Cancel = 32 }
}
