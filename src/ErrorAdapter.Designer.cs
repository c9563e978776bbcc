using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Network
{
    public partial class ErrorAdapter
    {
        private IContainer components;
        private Panel ErrorAdapterHeader;
        private PictureBox ErrorAdapterWarningImage;
        public Label ErrorAdapterLabel;
        public Label ErrorAdapterLabelText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ErrorAdapterHeader = new Panel();
            this.ErrorAdapterLabel = new Label();
            this.ErrorAdapterWarningImage = new PictureBox();
            this.ErrorAdapterLabelText = new Label();
            this.ErrorAdapterHeader.SuspendLayout();
            ((ISupportInitialize)this.ErrorAdapterWarningImage).BeginInit();
            this.SuspendLayout();
            // 
            // ErrorAdapterHeader
            // 
            this.ErrorAdapterHeader.BackColor = Color.LightGray;
            this.ErrorAdapterHeader.Controls.Add(this.ErrorAdapterLabel);
            this.ErrorAdapterHeader.Dock = DockStyle.Top;
            this.ErrorAdapterHeader.Location = new Point(0, 0);
            this.ErrorAdapterHeader.Margin = new Padding(0);
            this.ErrorAdapterHeader.Name = "ErrorAdapterHeader";
            this.ErrorAdapterHeader.Size = new Size(400, 34);
            this.ErrorAdapterHeader.TabIndex = 1;
            // 
            // ErrorAdapterLabel
            // 
            this.ErrorAdapterLabel.AutoSize = true;
            this.ErrorAdapterLabel.Font = new Font("Intel Clear", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ErrorAdapterLabel.Location = new Point(4, 6);
            this.ErrorAdapterLabel.Name = "ErrorAdapterLabel";
            this.ErrorAdapterLabel.Size = new Size(118, 23);
            this.ErrorAdapterLabel.TabIndex = 0;
            this.ErrorAdapterLabel.Text = "Error Detected";
            // 
            // ErrorAdapterWarningImage
            // 
            this.ErrorAdapterWarningImage.Location = new Point(20, 49);
            this.ErrorAdapterWarningImage.Name = "ErrorAdapterWarningImage";
            this.ErrorAdapterWarningImage.Size = new Size(44, 46);
            this.ErrorAdapterWarningImage.TabIndex = 4;
            this.ErrorAdapterWarningImage.TabStop = false;
            // 
            // ErrorAdapterLabelText
            // 
            this.ErrorAdapterLabelText.AutoSize = true;
            this.ErrorAdapterLabelText.Font = new Font("Intel Clear", 9.5F);
            this.ErrorAdapterLabelText.Location = new Point(67, 51);
            this.ErrorAdapterLabelText.Margin = new Padding(3, 0, 3, 17);
            this.ErrorAdapterLabelText.MaximumSize = new Size(327, 0);
            this.ErrorAdapterLabelText.MinimumSize = new Size(327, 0);
            this.ErrorAdapterLabelText.Name = "ErrorAdapterLabelText";
            this.ErrorAdapterLabelText.Size = new Size(327, 20);
            this.ErrorAdapterLabelText.TabIndex = 5;
            this.ErrorAdapterLabelText.Text = "ErrorText";
            this.ErrorAdapterLabelText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ErrorAdapter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.ErrorAdapterWarningImage);
            this.Controls.Add(this.ErrorAdapterHeader);
            this.Controls.Add(this.ErrorAdapterLabelText);
            this.Font = new Font("Intel Clear", 8.249999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ErrorAdapter";
            this.Size = new Size(400, 135);
            this.ErrorAdapterHeader.ResumeLayout(false);
            this.ErrorAdapterHeader.PerformLayout();
            ((ISupportInitialize)this.ErrorAdapterWarningImage).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
