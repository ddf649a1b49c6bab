namespace Lormevik.DocGen.Office.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.ServiceModel;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using Lormevik.DocGen.Contracts;
    using Lormevik.Generation.Common;
    using Lormevik.SystemFramework.Exceptions;

    /// <summary>
    /// User defined data source control
    /// </summary>
    public partial class UserDefinedDataSourceInput : UserControl
    {
        /// <summary>
        /// Collection of data sources
        /// </summary>
        private List<DataSourceBase> _dataSources;

        /// <summary>
        /// Delegate for fucntion
        /// </summary>
        public Delegate okeyFunctionPointer;

        /// <summary>
        /// Gets or sets a value indicating whether [hot track rows].
        /// </summary>
        /// <value><c>true</c> if [hot track rows]; otherwise, <c>false</c>.</value>
        public bool HotTrackRows { get; set; }

        /// <summary>
        /// Set only when a file is chosen through the select-file link. It stays empty until then,
        /// and cancelling the dialog keeps the previous value.
        /// </summary>
        public string qtfFilePath = string.Empty;
        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedDataSourceInput"/> class.
        /// </summary>
        public UserDefinedDataSourceInput()
        {
            this.InitializeComponent();       
        }

        /// <summary>
        /// Initializes the user inputs.
        /// </summary>
        /// <param name="customDataSources">The custom data sources.</param>
        public void InitializeUserInputs(List<DataSourceBase> customDataSources)
        {
            try
            {
                this._dataSources = customDataSources;
                foreach (DataSourceBase dataSource in this._dataSources)
                {
                    foreach (Tag tag in dataSource.Tags)
                    {
                        // Tags typed as DataTable get no input row. The check compares against the
                        // full type name string.
                        if (tag.Type != typeof(DataTable).ToString())
                        {
                            // Setting Parent adds the row to the panel, so row order follows tag
                            // order, and GetPopulatedTags numbers lines in the same order.
                            UserDefinedDataRow row = new UserDefinedDataRow
                            {
                                Parent = this.flowLayoutPanel,
                                Width = this.flowLayoutPanel.ClientSize.Width,
                                HotTrack = this.HotTrackRows
                            };
                            row.InitializeRow(tag);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through ManageException, not rethrown. Rows added before
                // the failure stay in the panel.
                CommonFunctions.ManageException(ex);
            }
        }

        /// <summary>
        /// Gets the populated tags.
        /// </summary>
        /// <returns></returns>
        public List<EngineTag> GetPopulatedTags()
        {
            List<EngineTag> returnValue = new List<EngineTag>();
            if (this.flowLayoutPanel.Controls.Count == 0)
            {
                return returnValue;
            }

            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {
                UserDefinedDataRow dataRow = this.flowLayoutPanel.Controls[i] as UserDefinedDataRow;
                try
                {
                    returnValue.Add(dataRow.GetEngineTag());
                }
                catch (Exception ex)
                {
                    throw new LormevikValidationException("Invalid tag on line " + (i + 1) + ": " + ex.Message);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Handles the Resize event of the flowLayoutPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void flowLayoutPanel_Resize(object sender, EventArgs e)
        {
            // Keeps every row as wide as the panel's client area, matching the width given at
            // creation.
            foreach (var control in this.flowLayoutPanel.Controls)
            {
                (control as Control).Width = this.flowLayoutPanel.ClientSize.Width;
            }
        }

        private void lnkSelectFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Exceptions from the callback land in these handlers too. The Lormevik types are
            // caught before Exception so each gets its own message, and anything else is shown as
            // a system error.
            try
            {
                var ofd = new OpenFileDialog();
                ofd.Filter = "Lormevik Test File|*.qtf";
                ofd.Title = "Select a Lormevik test file";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    this.qtfFilePath = ofd.FileName;
                    // Runs with no arguments after the path is stored, so the callback can read
                    // qtfFilePath. If it is null, the call ends in the general catch and shows as
                    // a system error.
                    okeyFunctionPointer.DynamicInvoke();
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }

            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }

            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
    }
}
