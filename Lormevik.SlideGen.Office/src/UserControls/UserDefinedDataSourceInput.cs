/*
 * Builds one input row for each non-table tag of the supplied data sources inside a top-down flow
 * panel, and later reads the rows back, in panel order, as engine tags. InitializeUserInputs must
 * run before GetPopulatedTags has anything to return, and the resize handler keeps every row as
 * wide as the panel. Choosing a test file through the link stores its path in qtfFilePath and then
 * calls the delegate in okeyFunctionPointer, so that callback is where the caller reads the path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using System.Web.Services.Protocols;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation;
using System.Globalization;
using System.IO;
using System.Web.UI;
namespace Lormevik.SlideGen.Office.UserControls
{
    using Common = Lormevik.Generation.Common;
    using Control = System.Windows.Forms.Control;
    using UserControl = System.Windows.Forms.UserControl;

    public partial class UserDefinedDataSourceInput : UserControl
    {
        /// <summary>
        /// Copied into each row only when the row is created, so it must be set before
        /// InitializeUserInputs; changing it later leaves existing rows as they are.
        /// </summary>
        public bool HotTrackRows { get; set; }

        public UserDefinedDataSourceInput()
        {
            InitializeComponent();
        }

        private List<DataSourceBase> _dataSources;
        public void InitializeUserInputs(List<DataSourceBase> customDataSources)
        {
            try
            {
                _dataSources = customDataSources;

                foreach (DataSourceBase dataSource in _dataSources)
                {
                    foreach (Tag tag in dataSource.Tags)
                    {
                        // Table-typed tags get no row; the comparison is against the full type
                        // name, System.Data.DataTable.
                        if (tag.Type != typeof(DataTable).ToString())
                        {
                            UserDefinedDataRow dataRow = new UserDefinedDataRow();
                            // Setting Parent adds the row to flowLayoutPanel.Controls, and that
                            // order is the order GetPopulatedTags reads back.
                            dataRow.Parent = flowLayoutPanel;
                            dataRow.Width = flowLayoutPanel.ClientSize.Width;
                            dataRow.HotTrack = HotTrackRows;
                            dataRow.InitializeRow(tag);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is handed to ManageException instead of reaching the caller; rows
                // created before the failure stay in the panel.
                CommonFunctions.ManageException(ex);
            }
        }

        public List<EngineTag> GetPopulatedTags()
        {
            List<EngineTag> populatedTags = new List<EngineTag>();

            if (flowLayoutPanel.Controls.Count == 0)
            {
                return populatedTags;
            }

            for (int i = 0; i <= flowLayoutPanel.Controls.Count - 1; i++)
            {
                UserDefinedDataRow dataRow;
                dataRow = flowLayoutPanel.Controls[i] as UserDefinedDataRow;

                try
                {
                    populatedTags.Add(dataRow.GetEngineTag());
                }
                catch (Exception ex)
                {
                    throw new LormevikValidationException("Invalid tag on line " + (i + 1) + ": " + ex.Message);
                }
               
            }

            return populatedTags;
        }

        private void flowLayoutPanel_Resize(object sender, EventArgs e)
        {
            
            // A top-down flow panel does not stretch its children, so each row is widened here to
            // the panel's client width.
            foreach (var item in flowLayoutPanel.Controls)
            {
                (item as Control).Width = this.flowLayoutPanel.ClientSize.Width;
            }
        }

        public string qtfFilePath = string.Empty;
        public Delegate okeyFunctionPointer;
        private void lnkSelectFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Lormevik Test File|*.qtf";
                dlg.Title = "Select a Lormevik test file";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Stored before the callback runs so that the callback can read it;
                    // DynamicInvoke passes no arguments, so the delegate must take none.
                    qtfFilePath = dlg.FileName;
                    okeyFunctionPointer.DynamicInvoke();
                }

            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException busEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + Environment.NewLine + busEx.Message);
            }
            catch (LormevikSystemException sysEx)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + sysEx.Message);
            }
            catch (LormevikValidationException valEx)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + valEx.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is shown with the same heading and resource text as
                // LormevikSystemException.
                CommonFunctions.ShowError("LormevikSystemException",
                    Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }
    }
}
