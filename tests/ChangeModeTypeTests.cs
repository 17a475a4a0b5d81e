/*
 * Tests the change of mode end to end on devices built by the example's CreateDevice and read back
 * through its Mode helper. Answering stands in for the user: an Application.Idle handler finds the
 * open ATV71ChangeModeType dialog, notes whether Standard was checked, checks the chosen radio
 * button and presses OK or Cancel. Each test then checks the temporary and current
 * Drive_IsStandardMode, the mode-changing flag, the calls kept by the stub ServicesManager and the
 * function states.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DD.SysDev.Device;
using Xunit;
using static ATV71ChangeModeType.Example.Program;

// WinForms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ATV71ChangeModeType.Tests
{
    public class ChangeModeTypeTests
    {
        // Runs job while a user checks the radio button named choice and presses OK (Cancel
        // where choice is null). True where Standard was checked when the dialog came up.
        private static bool Answering(string choice, Action job)
        {
            bool standardShown = false;
            EventHandler user = (sender, e) =>
            {
                // Only a shown dialog whose DialogResult is still None is answered, so Idle firing
                // again before the answered box has closed does not click a second time.
                Form dialog = Application.OpenForms.OfType<ATV71ChangeModeType>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                if (dialog == null) return;
                standardShown = ((RadioButton)dialog.Controls["radioBtnStandard"]).Checked;
                if (choice != null) ((RadioButton)dialog.Controls[choice]).Checked = true;
                (choice == null ? dialog.CancelButton : dialog.AcceptButton).PerformClick();
            };
            // Idle is raised inside the modal loop that ShowDialog runs, so the handler must be
            // attached before job blocks; the finally detaches it so handlers do not pile up
            // across tests.
            Application.Idle += user;
            try { job(); }
            finally { Application.Idle -= user; }
            return standardShown;
        }

        [Fact]
        public void DialogShowsTheModeAndHandsBackTheChoice()
        {
            var functionManager = CreateDevice("YES").functionManager;
            object[] result = null;

            Assert.True(Answering("radioBtnExpert", () => result = functionManager.DisplayComplexDialogBox("ChangeModeType", new object[] { true })));
            Assert.Equal(false, result[0]);
            // The assertion expects a string in place of the bool user data to make the call throw
            // InvalidCastException.
            Assert.Throws<InvalidCastException>(() => functionManager.DisplayComplexDialogBox("ChangeModeType", new object[] { "YES" }));
        }

        [Fact]
        public void StandardToExpertWritesNoAndKeepsTheScope()
        {
            SystemDeviceBrick device = CreateDevice("YES");

            Answering("radioBtnExpert", () => new ChangeModeType(device).Run());

            Assert.Equal("NO", Mode(device, "Temp").AsString());
            Assert.True(device.ModeChangingBetweenStandardAndExpert);
            // Leaving Standard for Expert records no service call and leaves the current
            // configuration at "YES", so only Temp is written.
            Assert.Empty(device.Kernel.ServicesManager.Executed);
            Assert.Equal("YES", Mode(device, "Current").AsString());
        }

        [Fact]
        public void ExpertToStandardWritesYesAndHidesTheScope()
        {
            SystemDeviceBrick device = CreateDevice("NO");

            // False because with mode "NO" the dialog came up with Standard unchecked.
            Assert.False(Answering("radioBtnStandard", () => new ChangeModeType(device).Run()));

            Assert.Equal("YES", Mode(device, "Temp").AsString());
            // The stub records each call as "name(arguments)", and the bool argument is written as
            // "False".
            Assert.Equal(new[] { "DeviceView.TabsPanel.ChangeVisibilityOfTab(System, ScopeTabPage, False)" }, device.Kernel.ServicesManager.Executed);
            Assert.Equal("true", device.functionManager.FunctionStates["SystemFunctions/Oscilloscope/Status.hidden"]);
        }

        // "Yes" counts as Standard, so choosing Standard keeps the mode; Cancel keeps any.
        [Theory]
        [InlineData("Yes", "radioBtnStandard")]
        [InlineData("NO", null)]
        public void KeptModeWritesNothing(string mode, string choice)
        {
            SystemDeviceBrick device = CreateDevice(mode);

            Answering(choice, () => new ChangeModeType(device).Run());

            Assert.Equal(mode, Mode(device, "Temp").AsString());
            Assert.False(device.ModeChangingBetweenStandardAndExpert);
        }

        [Fact]
        public void MissingAttributeDoesNothing()
        {
            SystemDeviceBrick device = new SystemDeviceBrick();
            device.ParametersManager.Add("Topology").Add("System_Current").Add("Drive_Current").Add("Drive_Identification");

            // No Answering wrapper here: if Run showed the dialog, nothing would close it and the
            // test would block, so this also checks that a missing attribute opens no dialog.
            new ChangeModeType(device).Run();

            Assert.False(device.ModeChangingBetweenStandardAndExpert);
        }
    }
}
