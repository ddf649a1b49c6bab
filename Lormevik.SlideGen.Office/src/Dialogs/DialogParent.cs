using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

#if SLIDEGEN
namespace Lormevik.SlideGen.Dialogs
#else
namespace Lormevik.DocGen.Dialogs
#endif
{
    /// <summary>
    /// Base of the add-in's dialogs: a banner with header picture and label above the content,
    /// and an OK/Cancel strip at the bottom. OK closes the dialog with DialogResult.OK only when
    /// Okay() returns true.
    /// </summary>
    public class DialogParent : Form
    {
        protected Panel ContentPanel;
        protected PictureBox BannerPictureBox;
        protected PictureBox HeaderPictureBox;
        protected Label HeaderLabel;
        protected Panel panel5;
        protected Panel panel3;
        protected ButtonX OKButton;
        protected new ButtonX CancelButton;

        // Older designer files name the two buttons btnOk and btnCancel.
        protected ButtonX btnOk { get { return this.OKButton; } }
        protected ButtonX btnCancel { get { return this.CancelButton; } }

        public DialogParent()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Validates and applies the dialog's input; false keeps the dialog open.
        /// </summary>
        public virtual bool Okay()
        {
            return true;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (this.Okay())
                this.DialogResult = DialogResult.OK;
        }

        private bool _closedModal;

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _closedModal = this.Modal;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Callers read a dialog's controls after ShowDialog returns (a tree's selected node is
        /// kept only while the tree has its window). Mono destroys the window there; like Windows,
        /// the dialog keeps it until it is disposed.
        /// </summary>
        protected override void DestroyHandle()
        {
            if (_closedModal)
                _closedModal = false;
            else
                base.DestroyHandle();
        }

        private void InitializeComponent()
        {
            this.ContentPanel = new Panel();
            this.BannerPictureBox = new PictureBox();
            this.HeaderPictureBox = new PictureBox();
            this.HeaderLabel = new Label();
            this.panel5 = new Panel();
            this.panel3 = new Panel();
            this.OKButton = new ButtonX();
            this.CancelButton = new ButtonX();
            this.ContentPanel.SuspendLayout();
            ((ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.BackColor = Color.White;
            this.ContentPanel.Controls.Add(this.HeaderLabel);
            this.ContentPanel.Controls.Add(this.HeaderPictureBox);
            this.ContentPanel.Controls.Add(this.BannerPictureBox);
            this.ContentPanel.Dock = DockStyle.Fill;
            this.ContentPanel.Name = "ContentPanel";
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.BannerPictureBox.Location = new Point(0, 0);
            this.BannerPictureBox.Name = "BannerPictureBox";
            this.BannerPictureBox.Size = new Size(395, 57);
            this.BannerPictureBox.TabStop = false;
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.BackColor = Color.Transparent;
            this.HeaderPictureBox.Location = new Point(3, 0);
            this.HeaderPictureBox.Name = "HeaderPictureBox";
            this.HeaderPictureBox.Size = new Size(64, 64);
            this.HeaderPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.HeaderPictureBox.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.BackColor = Color.Transparent;
            this.HeaderLabel.Font = new Font(SystemFonts.DialogFont.FontFamily, 11F, FontStyle.Bold);
            this.HeaderLabel.Location = new Point(75, 20);
            this.HeaderLabel.Name = "HeaderLabel";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel3);
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(400, 31);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.OKButton);
            this.panel3.Controls.Add(this.CancelButton);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(168, 31);
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(6, 4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton.Location = new Point(87, 4);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            // 
            // DialogParent
            // 
            base.CancelButton = this.CancelButton;
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogParent";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
