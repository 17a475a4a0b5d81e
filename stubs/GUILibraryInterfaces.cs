// Stand-in for the host program's dialog library: only what src/ calls.
using System.Windows.Forms;
using GUILibraryInterfaces.Common.PropertyModel;

namespace GUILibraryInterfaces.Common.PropertyModel
{
    public enum OperationValue { equal }

    public class PropertyModel
    {
        public string AttributeName, AttributeType;
        public OperationValue Operation;
    }
}

// No called type belongs here: this only makes the namespace that src/ names exist.
namespace GUILibraryInterfaces.LocalizationModelManagement { internal static class NamespacePlaceholder { } }

namespace GUILibraryInterfaces.DialogBox
{
    public enum DialogBoxStyle { Small }

    public class PSDialogBoxStandard : Form
    {
        public PSDialogBoxStandard()
        {
            Button ok = new Button { Text = "OK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // ValidateDialog's answer does not keep the box open: the project's dialog returns
            // false for a valid Expert choice.
            ok.Click += (sender, e) => { ValidateDialog(); DialogResult = DialogResult.OK; };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public DialogBoxStyle DialogBoxStyle { get; set; }
        public PropertyModel PSBackColor { get; } = new PropertyModel();
        public PropertyModel PSVisible { get; } = new PropertyModel();
        public PropertyModel PSWidgetIdentifer { get; } = new PropertyModel();
        public object Result { get; private set; }

        public virtual void SetUserData(params object[] userData) => Result = new object[userData.Length];

        protected virtual bool ValidateDialog() => true;
    }
}
