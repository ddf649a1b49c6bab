using Microsoft.Office.Tools.Ribbon;

namespace Lormevik.DocGen.Office
{
    /// <summary>
    /// The DocGen tab: each button runs its OfficeApplication command on the active document with
    /// the state that ThisAddIn keeps.
    /// </summary>
    public partial class Ribbon
    {
        private void Ribbon_Load(object sender, RibbonUIEventArgs e)
        {
            Globals.Ribbon = this;
            EnableCommands(Globals.ThisAddIn.ToolbarAllowed);
        }

        /// <summary>
        /// Enables the template commands as IsToolbarAllowed decided; sign-in and about stay enabled.
        /// </summary>
        internal void EnableCommands(bool allowed)
        {
            foreach (RibbonGroup group in new[] { grpDesign, grpFormat, grpTemplate })
                foreach (RibbonControl control in group.Items)
                    control.Enabled = allowed;
        }

        private void btnInsertTags_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.InsertTags(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
        }

        private void btnBusinessRules_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.InsertCondition(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
        }

        private void btnContentSections_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.InsertContentSections(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
        }

        private void btnRepeatingSections_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.InsertRepeatingSection(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
        }

        private void btnLocks_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.InsertLock(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
        }

        private void btnStyles_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.InsertStyle(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
        }

        private void btnFormatTag_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.FormatTag(Globals.ThisAddIn.GetTemplateMetadata(), Globals.ThisAddIn.ListFields);
        }

        private void btnFindReplace_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.FindReplace(Globals.ThisAddIn.GetTemplateMetadata(), ref Globals.ThisAddIn.FindReplaceDialog);
        }

        private void btnFormatTable_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.FormatTable(Globals.ThisAddIn.GetTemplateMetadata());
        }

        private void btnFormatChart_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.FormatChart(Globals.ThisAddIn.GetTemplateMetadata());
        }

        private void btnAssociate_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            TemplateMetadata templateMetadata = addIn.GetTemplateMetadata();
            OfficeApplication.AssociateTemplate(templateMetadata, addIn.CustomTaskPanes, ref addIn.CurrentTaskPane);
            // The association may name another list: its fields are read again.
            OfficeApplication.GetListFields(templateMetadata, ref addIn.ListFields);
        }

        private void btnInitiation_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.TemplateInitiation(Globals.ThisAddIn.GetTemplateMetadata());
        }

        private void btnTemplateProperties_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.TemplateProperties(Globals.ThisAddIn.GetTemplateMetadata());
        }

        private void btnTestTemplate_Click(object sender, RibbonControlEventArgs e)
        {
            ThisAddIn addIn = Globals.ThisAddIn;
            OfficeApplication.TestTemplate(addIn.GetTemplateMetadata(), addIn.CustomTaskPanes, addIn.ListFields);
        }

        private void btnShowTemplateXml_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.ShowTemplateProperties(Globals.ThisAddIn.GetTemplateMetadata());
        }

        private void btnSignIn_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.SignIn();
        }

        private void btnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            OfficeApplication.ShowAbout();
        }
    }
}
