/*
 * Shows an error panel; the constructor builds the designer layout, then adds the system warning
 * icon and message background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Network
{
    public partial class ErrorAdapter : UserControl
    {
        public ErrorAdapter()
        {
            // Must run first, since it creates the picture box and label assigned below.
            InitializeComponent();

            // assign the icon
            ErrorAdapterWarningImage.Image = SystemIcons.Warning.ToBitmap();
            ErrorAdapterLabelText.BackColor = Color.WhiteSmoke;
        }
    }
}
