/*
 * Lets the user pick a file through an embedded file browser control and exposes that control's
 * current selection as read-only properties. The constructor that takes template metadata and an
 * extension passes both to the browser's InitializePanel; the parameterless constructor does not.
 * Okay turns the dialog down with a warning whenever no file name is selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.UserControls;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class SelectLibraryFile : DialogParent
    {
        public string FilePath
        {
            get
            {
                // Reads the Url of the browser's current selection.
                return fileBrowser.SelectedFile.Url;
            }
        }

        public SelectedFile SelectedFile
        {
            get
            {
                return fileBrowser.SelectedFile;
            }
        }

        public List<SelectedFile> SelectedFiles
        {
            get
            {
                return fileBrowser.SelectedFiles;
            }
        }

        private string SelectedFileName
        {
            get
            {
                // Empty string when nothing is selected, so Okay treats no selection and a
                // selected file with no name the same way.
                if (fileBrowser.SelectedFile == null) return string.Empty;
                return fileBrowser.SelectedFile.Name;
            }
        }

        public string SelectedFileFullPath
        {
            get
            {
                // Returns the path of the selected folder node, not of the selected file.
                return fileBrowser.SelectedFolderNode.FullPath;
            }
        }
        
        public SelectLibraryFile()
        {
            InitializeComponent();
        }

        public SelectLibraryFile(TemplateMetadata templateMetadata, string extension)
        {
            InitializeComponent();
            fileBrowser.InitializePanel(templateMetadata, extension);
        }

        public void SelectFolderNodeByPath(string path)
        {
            fileBrowser.SelectFolderNodeByPath(path);
        }

        public void SelectFileItemByText(string text)
        {
            fileBrowser.SelectFileItemByText(text);
        }

        public override bool Okay()
        {
            // Fails with a warning box and returns false when SelectedFileName is empty; otherwise
            // returns true.
            if (string.IsNullOrEmpty(SelectedFileName))
            {
                MessageBox.Show(Generation.Common.ResourceManager.GetMessage("Message_ValidationSelectFile"),
                Generation.Common.ResourceManager.GetMessage("Caption_Error"),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
    }
}
