using System.Collections.Generic;
using System.Windows.Forms;
using HtmlAgilityPack;
using Lormevik.SlideGen.Common;
using Lormevik.Generation.Common;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class ResultsList : Lormevik.SlideGen.Dialogs.DialogParent
    {
        public ResultsList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rows are appended to whatever the list already holds, so a second call shows both sets.
        /// Blocks until closed.
        /// </summary>
        public DialogResult ShowResults(IEnumerable<ResultItem> results)
        {
            foreach (var r in results)
            {
                ListViewItem item = lstResults.Items.Add(r.Name);
                item.SubItems.Add(r.Title);
            }

            return ShowDialog();
        }
    }
}
