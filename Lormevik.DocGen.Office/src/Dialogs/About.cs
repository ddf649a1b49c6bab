using System.Reflection;
using System.Windows.Forms;
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    /// <summary>
    /// Shows the add-in's name and version.
    /// </summary>
    public class About : DialogParent
    {
        private Label VersionLabel;

        public About()
        {
            InitializeComponent();
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            this.VersionLabel.Text = assembly.Name + System.Environment.NewLine + "Version " + assembly.Version;
        }

        private void InitializeComponent()
        {
            this.VersionLabel = new Label();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.VersionLabel);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = Properties.Resources.About_32;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "About";
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(20, 80);
            this.VersionLabel.Name = "VersionLabel";
            // 
            // CancelButton
            // 
            this.CancelButton.Visible = false;
            // 
            // About
            // 
            this.ClientSize = new System.Drawing.Size(400, 170);
            this.Name = "About";
            this.Text = "About";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
