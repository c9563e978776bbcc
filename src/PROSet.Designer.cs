using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Network
{
    public partial class PROSet
    {
        private IContainer components = null;
        private CustomTreeView AdapterTree;
        private Panel RightPanel;
        private AdapterSettings m_AdapterSettings;
        private ErrorAdapter m_ErrorAdapter;
        private Panel HelpPanel;
        private Panel HelpHeader;
        private Label HelpTitleLabel;
        private PictureButton HelpArrow;
        public WebBrowser HelpWebBrowser;
        private Panel ButtonPanel;
        private Label ProgressLabel;
        private ProgressBar ApplyProgressBar;
        public Button ApplyChanges;
        public Button DiscardChanges;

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
            this.AdapterTree = new CustomTreeView();
            this.RightPanel = new Panel();
            this.m_AdapterSettings = new AdapterSettings();
            this.m_ErrorAdapter = new ErrorAdapter();
            this.HelpPanel = new Panel();
            this.HelpHeader = new Panel();
            this.HelpTitleLabel = new Label();
            this.HelpArrow = new PictureButton();
            this.HelpWebBrowser = new WebBrowser();
            this.ButtonPanel = new Panel();
            this.ProgressLabel = new Label();
            this.ApplyProgressBar = new ProgressBar();
            this.ApplyChanges = new Button();
            this.DiscardChanges = new Button();
            this.RightPanel.SuspendLayout();
            this.HelpPanel.SuspendLayout();
            this.HelpHeader.SuspendLayout();
            ((ISupportInitialize)this.HelpArrow).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AdapterTree
            // 
            this.AdapterTree.Dock = DockStyle.Left;
            this.AdapterTree.HideSelection = false;
            this.AdapterTree.Name = "AdapterTree";
            this.AdapterTree.Size = new Size(250, 546);
            this.AdapterTree.TabIndex = 0;
            this.AdapterTree.AfterSelect += new TreeViewEventHandler(this.AdapterTree_AfterSelect);
            // 
            // RightPanel
            // 
            this.RightPanel.Controls.Add(this.HelpPanel);
            this.RightPanel.Controls.Add(this.m_ErrorAdapter);
            this.RightPanel.Controls.Add(this.m_AdapterSettings);
            this.RightPanel.Dock = DockStyle.Fill;
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Padding = new Padding(4);
            // 
            // m_AdapterSettings
            // 
            this.m_AdapterSettings.Dock = DockStyle.Top;
            this.m_AdapterSettings.Name = "m_AdapterSettings";
            // 
            // m_ErrorAdapter
            // 
            this.m_ErrorAdapter.AutoSize = false;
            this.m_ErrorAdapter.Dock = DockStyle.Top;
            this.m_ErrorAdapter.Name = "m_ErrorAdapter";
            this.m_ErrorAdapter.Visible = false;
            // 
            // HelpPanel
            // 
            this.HelpPanel.BorderStyle = BorderStyle.FixedSingle;
            this.HelpPanel.Controls.Add(this.HelpWebBrowser);
            this.HelpPanel.Controls.Add(this.HelpHeader);
            this.HelpPanel.Dock = DockStyle.Bottom;
            this.HelpPanel.Name = "HelpPanel";
            this.HelpPanel.Size = new Size(414, 140);
            // 
            // HelpHeader
            // 
            this.HelpHeader.BackColor = Color.LightGray;
            this.HelpHeader.Controls.Add(this.HelpTitleLabel);
            this.HelpHeader.Controls.Add(this.HelpArrow);
            this.HelpHeader.Dock = DockStyle.Top;
            this.HelpHeader.Name = "HelpHeader";
            this.HelpHeader.Size = new Size(414, 34);
            // 
            // HelpTitleLabel
            // 
            this.HelpTitleLabel.AutoSize = true;
            this.HelpTitleLabel.Font = new Font("Intel Clear", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.HelpTitleLabel.Location = new Point(4, 4);
            this.HelpTitleLabel.Name = "HelpTitleLabel";
            // 
            // HelpArrow
            // 
            this.HelpArrow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.HelpArrow.Location = new Point(388, 9);
            this.HelpArrow.Name = "HelpArrow";
            this.HelpArrow.Size = new Size(20, 12);
            this.HelpArrow.SizeMode = PictureBoxSizeMode.StretchImage;
            this.HelpArrow.Click += new System.EventHandler(this.HelpArrow_Click);
            // 
            // HelpWebBrowser
            // 
            this.HelpWebBrowser.Dock = DockStyle.Fill;
            this.HelpWebBrowser.Name = "HelpWebBrowser";
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.ProgressLabel);
            this.ButtonPanel.Controls.Add(this.ApplyProgressBar);
            this.ButtonPanel.Controls.Add(this.ApplyChanges);
            this.ButtonPanel.Controls.Add(this.DiscardChanges);
            this.ButtonPanel.Dock = DockStyle.Bottom;
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new Size(760, 44);
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.AutoSize = true;
            this.ProgressLabel.Location = new Point(8, 14);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Visible = false;
            // 
            // ApplyProgressBar
            // 
            this.ApplyProgressBar.Location = new Point(160, 10);
            this.ApplyProgressBar.Name = "ApplyProgressBar";
            this.ApplyProgressBar.Size = new Size(250, 24);
            this.ApplyProgressBar.Visible = false;
            // 
            // ApplyChanges
            // 
            this.ApplyChanges.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ApplyChanges.Enabled = false;
            this.ApplyChanges.Location = new Point(464, 8);
            this.ApplyChanges.Name = "ApplyChanges";
            this.ApplyChanges.Size = new Size(100, 28);
            this.ApplyChanges.TabIndex = 1;
            this.ApplyChanges.Click += new System.EventHandler(this.ApplyChanges_Click);
            // 
            // DiscardChanges
            // 
            this.DiscardChanges.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.DiscardChanges.Enabled = false;
            this.DiscardChanges.Location = new Point(572, 8);
            this.DiscardChanges.Name = "DiscardChanges";
            this.DiscardChanges.Size = new Size(100, 28);
            this.DiscardChanges.TabIndex = 2;
            this.DiscardChanges.Click += new System.EventHandler(this.DiscardChanges_Click);
            // 
            // PROSet
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(760, 590);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.AdapterTree);
            this.Controls.Add(this.ButtonPanel);
            this.Font = new Font("Intel Clear", 8.249999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "PROSet";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PROSet_Load);
            this.RightPanel.ResumeLayout(false);
            this.HelpPanel.ResumeLayout(false);
            this.HelpHeader.ResumeLayout(false);
            this.HelpHeader.PerformLayout();
            ((ISupportInitialize)this.HelpArrow).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ButtonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
