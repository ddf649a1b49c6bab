/*
 * Shows an error message to the user in a read-only text box, on top of a parent dialog that
 * supplies the header label, banner and OK/Cancel buttons. Each constructor first runs
 * InitializeComponent, which creates the controls and applies designer resources. It then sets the
 * texts, and last calls HideCancelButton so only OK remains. The two-argument constructor maps an
 * error type string to a resource key for the window title and header.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using ResourceManMgmt = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// ErrorDialog
    /// </summary>
    public class ErrorDialog : Lormevik.DocGen.Dialogs.DialogParent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Panel for control
        /// </summary>
        private Panel panel4;

        /// <summary>
        /// imageList1 for control
        /// </summary>
        private ImageList imageList1;

        /// <summary>
        /// Text box showing the error message
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX ErrorTextBox;

        /// <summary>
        /// The parent dialog's OK and Cancel buttons, under the names this dialog uses
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnSave { get { return this.OKButton; } }
        /// <summary>
        /// Both properties read the parent's buttons on every access, so they follow whatever those
        /// parent properties return.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnCancel { get { return this.CancelButton; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDialog"/> class.
        /// </summary>
        public ErrorDialog()
        {
            // InitializeComponent must run before anything touches ErrorTextBox, because it
            // creates that control. This overload sets no message or header, so both keep their
            // designer resource values.
            InitializeComponent();
            this.HideCancelButton();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDialog"/> class.
        /// </summary>
        /// <param name="errorMessage">Error Message for dialog</param>
        public ErrorDialog(string errorMessage)
        {
            InitializeComponent();
            // Only the header changes here. The window title keeps the value applied from the
            // "$this" resources.
            this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("Caption_Warning", CultureInfo.CurrentCulture);
            this.ErrorTextBox.Text = errorMessage;
            // Select(0, 0) puts the caret at the start with nothing selected, so the message does
            // not appear highlighted when the dialog opens.
            this.ErrorTextBox.Select(0, 0);
            this.HideCancelButton();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDialog"/> class.
        /// </summary>
        /// <param name="errorType">Error Type for dialog</param>
        /// <param name="errorMessage">Error Message for dialog</param>
        public ErrorDialog(string errorType, string errorMessage)
        {
            InitializeComponent();
            // Comparisons are exact, case-sensitive string matches. A null, misspelled or unknown
            // type, such as "lormevikBusinessException", falls through to the
            // LormevikSystemException texts.
            if (errorType == "LormevikAssemblyLoadException")
            {
                this.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikAssemblyLoadException", CultureInfo.CurrentCulture);
                this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikAssemblyLoadException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikAssemblyInvokeException")
            {
                this.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikAssemblyInvokeException", CultureInfo.CurrentCulture);
                this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikAssemblyInvokeException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikExternalWebServiceException")
            {
                // The resource key differs from the type name here:
                // "LormevikExternalWebServiceException" reads the "WebServiceInvokeException"
                // entry.
                this.Text = ResourceManMgmt.GetGlobalResourceObject("WebServiceInvokeException", CultureInfo.CurrentCulture);
                this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("WebServiceInvokeException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikValidationException")
            {
                this.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikValidationException", CultureInfo.CurrentCulture);
                this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikValidationException", CultureInfo.CurrentCulture);
            }
            else if (errorType == "LormevikBusinessException")
            {
                this.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikBusinessException", CultureInfo.CurrentCulture);
                this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikBusinessException", CultureInfo.CurrentCulture);
            }
            else
            {
                this.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikSystemException", CultureInfo.CurrentCulture);
                this.HeaderLabel.Text = ResourceManMgmt.GetGlobalResourceObject("LormevikSystemException", CultureInfo.CurrentCulture);
            }
            // The message is set only after the branch above, so the header and title are already
            // in place whichever type matched.
            this.ErrorTextBox.Text = errorMessage;
            this.ErrorTextBox.Select(0, 0);
            this.HideCancelButton();
        }

        /// <summary>
        /// Hide Cancel button
        /// </summary>
        private void HideCancelButton()
        {
            // The hidden Cancel button leaves a gap, which the next line fills by moving OK.
            this.btnCancel.Visible = false;
            // Fixed coordinates inside the button's container. Moving the buttons in the parent's
            // layout means updating this point.
            this.btnSave.Location = new System.Drawing.Point(92, 6);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, because it was created with this container, so disposing
            // the container releases it. When disposing is false, managed objects are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base dialog is always disposed, whether or not components existed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
            this.panel4 = new System.Windows.Forms.Panel();
            this.ErrorTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.panel4);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.panel4, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.ExceptionalDialogue_64;
            resources.ApplyResources(this.panel5, "panel5");
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // BannerPictureBox
            // 
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.ErrorTextBox);
            this.panel4.Name = "panel4";
            // 
            // ErrorTextBox
            // 
            this.ErrorTextBox.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.ErrorTextBox.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ErrorTextBox.Border.BorderBottomWidth = 1;
            this.ErrorTextBox.Border.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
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
            this.ErrorTextBox.WatermarkColor = System.Drawing.Color.White;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ErrorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "ErrorDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
