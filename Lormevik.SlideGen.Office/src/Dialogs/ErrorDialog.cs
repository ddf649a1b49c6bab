/*
 * Shows an error message in a read-only text box under a header looked up from global resources
 * for the current culture. The Cancel button is hidden, so OK is the only choice. The message
 * constructor uses the warning caption. The two-argument constructor maps an error type string to
 * both the window title and the header. Each constructor calls InitializeComponent first, because
 * the controls it sets are created there.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.Properties;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public class ErrorDialog : DialogParent
    {
        private IContainer components;
        /// <summary>
        /// Created with the components container, so disposing components also disposes this list.
        /// </summary>
        private ImageList imageList1;
        private Panel panel4;
        private DevComponents.DotNetBar.Controls.TextBoxX ErrorTextBox;

        public ErrorDialog()
        {
            this.InitializeComponent();
            this.HideCancelButton();
        }

        public ErrorDialog(string errorMessage)
        {
            this.InitializeComponent();

            this.HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("Caption_Warning", CultureInfo.CurrentCulture);

            ErrorTextBox.Text = errorMessage;

            // Puts the caret at the start with nothing selected, so the message does not appear
            // highlighted.
            ErrorTextBox.Select(0, 0);

            this.HideCancelButton();
        }

        public ErrorDialog(string errorType, string errorMessage)
        {
            this.InitializeComponent();

            // Matches errorType exactly and with case sensitivity. Any other value, null included,
            // falls through to the system exception text.
            if (errorType == "LormevikAssemblyLoadException")
            {
                // Both the window title and the header label get the same resource text.
                Text = ResourceManager.GetGlobalResourceObject("LormevikAssemblyLoadException", CultureInfo.CurrentCulture);
                HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("LormevikAssemblyLoadException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikAssemblyInvokeException")
            {
                Text = ResourceManager.GetGlobalResourceObject("LormevikAssemblyInvokeException", CultureInfo.CurrentCulture);
                HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("LormevikAssemblyInvokeException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikExternalWebServiceException")
            {
                // The only branch whose resource key differs from the type string it matches.
                Text = ResourceManager.GetGlobalResourceObject("WebServiceInvokeException", CultureInfo.CurrentCulture);
                HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("WebServiceInvokeException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikValidationException")
            {
                Text = ResourceManager.GetGlobalResourceObject("LormevikValidationException", CultureInfo.CurrentCulture);
                HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("LormevikValidationException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikBusinessException")
            {
                Text = ResourceManager.GetGlobalResourceObject("LormevikBusinessException", CultureInfo.CurrentCulture);
                HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("LormevikBusinessException", CultureInfo.CurrentCulture);
            }
            else
            {
                Text = ResourceManager.GetGlobalResourceObject("LormevikSystemException", CultureInfo.CurrentCulture);
                HeaderLabel.Text = ResourceManager.GetGlobalResourceObject("LormevikSystemException", CultureInfo.CurrentCulture);
            }

            ErrorTextBox.Text = errorMessage;
            ErrorTextBox.Select(0, 0);

            this.HideCancelButton();
        }

        private void HideCancelButton()
        {
            CancelButton.Visible = false;
            // Moves OK to a fixed position in its parent, taking over the space left by the hidden
            // Cancel button.
            OKButton.Location = new Point(92, 6);
        }

        protected override void Dispose(bool disposing)
        {
            // components is assigned only in InitializeComponent, which is why it is checked for
            // null before disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorDialog));
            this.panel4 = new Panel();
            this.ErrorTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.imageList1 = new ImageList(this.components);
            base.ContentPanel.SuspendLayout();
            ((ISupportInitialize)base.HeaderPictureBox).BeginInit();
            base.panel5.SuspendLayout();
            base.panel3.SuspendLayout();
            ((ISupportInitialize)base.BannerPictureBox).BeginInit();
            this.panel4.SuspendLayout();
            base.SuspendLayout();

            base.ContentPanel.Controls.Add(this.panel4);
            resources.ApplyResources(base.ContentPanel, "ContentPanel");
            base.ContentPanel.Controls.SetChildIndex(base.BannerPictureBox, 0);
            base.ContentPanel.Controls.SetChildIndex(this.panel4, 0);
            base.ContentPanel.Controls.SetChildIndex(base.HeaderLabel, 0);
            base.ContentPanel.Controls.SetChildIndex(base.HeaderPictureBox, 0);

            base.HeaderPictureBox.Image = Resources.ExceptionalDialogue_64;
            resources.ApplyResources(this.panel5, "panel5");
            resources.ApplyResources(this.panel3, "panel3");
            resources.ApplyResources(base.BannerPictureBox, "BannerPictureBox");
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.ErrorTextBox);
            this.panel4.Name = "panel4";
            this.ErrorTextBox.BackColor = Color.White;
            this.ErrorTextBox.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ErrorTextBox.Border.BorderBottomWidth = 1;
            this.ErrorTextBox.Border.BorderColor = Color.FromArgb(0, 0, 0);
            this.ErrorTextBox.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ErrorTextBox.Border.BorderLeftWidth = 1;
            this.ErrorTextBox.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ErrorTextBox.Border.BorderRightWidth = 1;
            this.ErrorTextBox.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ErrorTextBox.Border.BorderTopWidth = 1;
            this.ErrorTextBox.Border.Class = "";
            this.ErrorTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ErrorTextBox, "ErrorTextBox");
            this.ErrorTextBox.Name = "ErrorTextBox";
            this.ErrorTextBox.ReadOnly = true;
            this.ErrorTextBox.WatermarkColor = Color.White;
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = Color.Transparent;
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            base.Name = "ErrorDialog";
            base.ContentPanel.ResumeLayout(false);
            base.ContentPanel.PerformLayout();
            ((ISupportInitialize)base.HeaderPictureBox).EndInit();
            base.panel5.ResumeLayout(false);
            base.panel3.ResumeLayout(false);
            ((ISupportInitialize)base.BannerPictureBox).EndInit();
            this.panel4.ResumeLayout(false);
            base.ResumeLayout(false);

        }
    }
}
