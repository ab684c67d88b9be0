/*
 * Wizard page kinds numbered 0 to 3, with Standard as the zero default.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LanmeVia.Controls
{
    public enum WizardPageStyle
    {
        Standard = 0,
        Welcome = 1,
        Finish = 2,
        Custom = 3,
    }
}
