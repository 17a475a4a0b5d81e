using System.Drawing;
using System.Windows.Forms;
using DD.SysDev.Device;

namespace ATV71FunctionsTools
{
    /// <summary>Small modeless box that asks the user to wait while the system device is busy.</summary>
    public class PleaseDialogBoxManager
    {
        private Form waitBox;

        public PleaseDialogBoxManager(SystemDeviceBrick systemDevice)
        {
        }

        /// <summary>Lets the box paint at once: the caller blocks its thread afterwards.</summary>
        public void LaunchWaitDialogBox()
        {
            waitBox = new Form { Text = "Please wait", ClientSize = new Size(260, 60), FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, StartPosition = FormStartPosition.CenterScreen };
            waitBox.Controls.Add(new Label { Text = "Please wait while the drive is updated...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            waitBox.Show();
            Application.DoEvents();
        }

        public void CloseWaitDialogBox()
        {
            waitBox.Close();
        }
    }
}
