namespace Lormevik.DocGen.Office.Dialogs
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.Windows.Forms;
  using System.Web.Services.Protocols;

  using DevComponents.DotNetBar;

  using Lormevik.DocGen.Dialogs;
  using Lormevik.Generation.Common;

  using Lormevik.SystemFramework.Exceptions;
  using Lormevik.DocGen.Contracts;

  /// <summary>
  /// This dialog is used to capture the connectivty information
  /// for the K2 SmartObjectService
  /// </summary>
  public class K2ConnectionDialog : DialogParent
  {
    #region Fields
    /// <summary>
    /// The K2ConnectionInfo object
    /// </summary>
    private K2ConnectionInfo _connection;

    /// <summary>
    /// Designer components container
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label4;

    /// <summary>
    /// SmartObject service url
    /// </summary>
    private TextBox SmartObjectServiceTextBox;
    private DevComponents.DotNetBar.ButtonX buttonOkay;
    private DevComponents.DotNetBar.ButtonX buttonCancel;
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="K2ConnectionDialog"/> class.
    /// </summary>
    public K2ConnectionDialog()
    {
      InitializeComponent();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Gets the K2 dialog information
    /// </summary>
    /// <returns>A prepared K2ConnectionInfo object</returns>
    public K2ConnectionInfo GetConnection()
    {
      // A new object is built on every call from whatever the text box holds at that moment, so
      // calling this after Okay returned false still yields the rejected text.
      _connection = new K2ConnectionInfo { SmartObjectService = SmartObjectServiceTextBox.Text };
      return _connection;
    }

    /// <summary>
    /// Sets the K2ConnectionInfo object into the Form fields
    /// </summary>
    /// <param name="credentials">The K2ConnectionInfo object</param>
    public void SetCredentials(K2ConnectionInfo credentials)
    {
      // Throws if credentials is null; a null SmartObjectService leaves the box empty, which Okay
      // then rejects.
      SmartObjectServiceTextBox.Text = credentials.SmartObjectService;
      // Restores normal colour for text filled in from saved settings, in the same way the
      // TextChanged handler does for typed text.
      SmartObjectServiceTextBox.ForeColor = Color.Black;
    }

    /// <summary>
    /// Handles the Click event of the CancelButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void CancelButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Defaults the text value_ text changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void DefaultTextValue_TextChanged(object sender, EventArgs e)
    {
      // The cast assumes this handler is attached only to TextBox controls; any other sender
      // throws InvalidCastException.
      TextBox tbx = (TextBox)sender;
      tbx.ForeColor = Color.Black;
    }

    /// <summary>
    /// Logic to handle the Okay button press
    /// </summary>
    /// <returns>True if all is good</returns>
    public override bool Okay()
    {
      try
      {
        //// Check all of the required fields

        // Without this field, we are cooked...
        if (string.IsNullOrEmpty(SmartObjectServiceTextBox.Text))
        {
          // Only a null or zero-length address is rejected, so whitespace-only text passes, and no
          // format check is made. Throwing here, rather than showing the message directly, sends
          // the failure through the same validation handler used for any other invalid input.
          throw new LormevikValidationException(
            ResourceManager.GetGlobalResourceObject("Message_ValidationNoSmartService", CultureInfo.CurrentCulture));
        }
      }
      catch (SoapException soap)
      {
        CommonFunctions.ShowSoapError(soap);
        return false;
      }
      catch (LormevikBusinessException businessException)
      {
        CommonFunctions.ShowError(
          "LormevikBusinessException",
          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine +
          businessException.Message);
        return false;
      }
      catch (LormevikValidationException validationException)
      {
        CommonFunctions.ShowError(
          "LormevikValidationException",
          ResourceManager.GetGlobalResourceObject(
            "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
        return false;
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError(
          "LormevikSystemException",
          ResourceManager.GetGlobalResourceObject(
            "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
        return false;
      }

      // True is reached only when the required field is non-empty.
      return true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Initializes the component.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
      this.buttonOkay = new DevComponents.DotNetBar.ButtonX();
      this.label4 = new System.Windows.Forms.Label();
      this.SmartObjectServiceTextBox = new System.Windows.Forms.TextBox();
      this.ContentPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
      this.panel5.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // ContentPanel
      // 
      this.ContentPanel.Controls.Add(this.SmartObjectServiceTextBox);
      this.ContentPanel.Controls.Add(this.label4);
      this.ContentPanel.Size = new System.Drawing.Size(449, 145);
      this.ContentPanel.Controls.SetChildIndex(this.label4, 0);
      this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
      this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
      this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
      this.ContentPanel.Controls.SetChildIndex(this.SmartObjectServiceTextBox, 0);
      // 
      // HeaderPictureBox
      // 
      this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Sign_In_64;
      // 
      // HeaderLabel
      // 
      this.HeaderLabel.Size = new System.Drawing.Size(94, 18);
      this.HeaderLabel.Text = "K2 connection";
      // 
      // panel5
      // 
      this.panel5.Location = new System.Drawing.Point(0, 155);
      this.panel5.Size = new System.Drawing.Size(459, 31);
      // 
      // panel3
      // 
      this.panel3.Location = new System.Drawing.Point(279, 0);
      // 
      // buttonCancel
      // 
      this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(84, 6);
      this.buttonCancel.Name = "CancelButton";
      this.buttonCancel.Size = new System.Drawing.Size(75, 22);
      this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.buttonCancel.TabIndex = 4;
      this.buttonCancel.Text = "Cancel";
      // 
      // buttonOkay
      // 
      this.buttonOkay.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonOkay.Location = new System.Drawing.Point(3, 6);
      this.buttonOkay.Name = "OKButton";
      this.buttonOkay.Size = new System.Drawing.Size(75, 22);
      this.buttonOkay.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.buttonOkay.TabIndex = 3;
      this.buttonOkay.Text = "OK";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(7, 74);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(223, 15);
      this.label4.TabIndex = 40;
      this.label4.Text = "DocGeneration SmartObject service url:";
      // 
      // SmartObjectServiceTextBox
      // 
      this.SmartObjectServiceTextBox.Location = new System.Drawing.Point(21, 101);
      this.SmartObjectServiceTextBox.Name = "SmartObjectServiceTextBox";
      this.SmartObjectServiceTextBox.Size = new System.Drawing.Size(408, 23);
      this.SmartObjectServiceTextBox.TabIndex = 41;
      // 
      // K2ConnectionDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.ClientSize = new System.Drawing.Size(459, 186);
      this.DoubleBuffered = true;
      this.Name = "K2ConnectionDialog";
      this.Text = "K2 connection";
      this.ContentPanel.ResumeLayout(false);
      this.ContentPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
      this.panel5.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
