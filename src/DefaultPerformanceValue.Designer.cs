using System.Drawing;
using System.Windows.Forms;

namespace Intel.Network
{
    public partial class DefaultPerformanceValue
    {
        private MultiRowLabel DPVMessage;
        private Button DPVDeviceDefault;
        private Button DPVProfileValue;
        private Button DPVCancel;

        private void InitializeComponent()
        {
            this.DPVMessage = new MultiRowLabel();
            this.DPVDeviceDefault = new Button();
            this.DPVProfileValue = new Button();
            this.DPVCancel = new Button();
            this.SuspendLayout();
            // 
            // DPVMessage
            // 
            this.DPVMessage.AutoSize = true;
            this.DPVMessage.Location = new Point(12, 12);
            this.DPVMessage.Name = "DPVMessage";
            this.DPVMessage.RowCount = 2;
            // 
            // DPVDeviceDefault
            // 
            this.DPVDeviceDefault.Location = new Point(12, 56);
            this.DPVDeviceDefault.Name = "DPVDeviceDefault";
            this.DPVDeviceDefault.Size = new Size(376, 28);
            this.DPVDeviceDefault.TabIndex = 0;
            this.DPVDeviceDefault.Click += new System.EventHandler(this.DPVDeviceDefault_Click);
            // 
            // DPVProfileValue
            // 
            this.DPVProfileValue.Location = new Point(12, 90);
            this.DPVProfileValue.Name = "DPVProfileValue";
            this.DPVProfileValue.Size = new Size(376, 28);
            this.DPVProfileValue.TabIndex = 1;
            this.DPVProfileValue.Click += new System.EventHandler(this.DPVProfileValue_Click);
            // 
            // DPVCancel
            // 
            this.DPVCancel.DialogResult = DialogResult.Cancel;
            this.DPVCancel.Location = new Point(288, 130);
            this.DPVCancel.Name = "DPVCancel";
            this.DPVCancel.Size = new Size(100, 28);
            this.DPVCancel.TabIndex = 2;
            // 
            // DefaultPerformanceValue
            // 
            this.CancelButton = this.DPVCancel;
            this.ClientSize = new Size(400, 170);
            this.Controls.Add(this.DPVMessage);
            this.Controls.Add(this.DPVDeviceDefault);
            this.Controls.Add(this.DPVProfileValue);
            this.Controls.Add(this.DPVCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultPerformanceValue";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
