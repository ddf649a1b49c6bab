using System.Collections.Generic;
using System.Windows.Forms;
using HtmlAgilityPack;
#if SLIDEGEN
using Lormevik.SlideGen.Common;
#endif
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
#if SLIDEGEN
    public partial class ResultsList : Lormevik.SlideGen.Dialogs.DialogParent
#else
    public partial class ResultsList : Lormevik.DocGen.Dialogs.DialogParent
#endif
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
