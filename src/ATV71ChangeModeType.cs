/*
 * Shows a small dialog with two radio buttons, Standard and Expert, whose layout and text come
 * from resources. SetUserData reads a bool from userData[0] and checks the matching button before
 * passing the data on to the base class. ValidateDialog then writes the choice back as a bool in
 * Result[0].
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.LocalizationModelManagement;

namespace ATV71ChangeModeType
{
    public class ATV71ChangeModeType : PSDialogBoxStandard
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioBtnStandard;
        private System.Windows.Forms.RadioButton radioBtnExpert;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ATV71ChangeModeType));
            this.radioBtnStandard = new System.Windows.Forms.RadioButton();
            this.radioBtnExpert = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioBtnStandard
            // 
            resources.ApplyResources(this.radioBtnStandard, "radioBtnStandard");
            this.radioBtnStandard.Name = "radioBtnStandard";
            this.radioBtnStandard.TabStop = true;
            this.radioBtnStandard.UseVisualStyleBackColor = true;
            // 
            // radioBtnExpert
            // 
            resources.ApplyResources(this.radioBtnExpert, "radioBtnExpert");
            this.radioBtnExpert.Name = "radioBtnExpert";
            this.radioBtnExpert.TabStop = true;
            this.radioBtnExpert.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioBtnExpert);
            this.Controls.Add(this.radioBtnStandard);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.Small;
            this.Name = "ChangeModeType";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.equal;
            this.Controls.SetChildIndex(this.radioBtnStandard, 0);
            this.Controls.SetChildIndex(this.radioBtnExpert, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ATV71ChangeModeType()
        {
            InitializeComponent();
        }

        public override void SetUserData(params object[] userData)
        {

            // The first element must be a boxed bool, or the cast throws; an empty array also
            // throws.
            bool isStandard = (bool)userData[0];
            if (isStandard)
                radioBtnStandard.Checked = true;
            else
                radioBtnExpert.Checked = true;

            base.SetUserData(userData);
        }

        protected override bool ValidateDialog()
        {
            bool res = false;

            // True means Standard was chosen; with Expert checked, both Result[0] and the return
            // value are false.
            if (radioBtnStandard.Checked && !radioBtnExpert.Checked)
                res = true;

            ((object[])this.Result)[0] = res;
            return res;
        }
    }
}
