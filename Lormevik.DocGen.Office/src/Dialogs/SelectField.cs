/*
 * Shows the given tags in a drop-down list and exposes the selected one as a Tag.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class SelectField : DialogParent
    {
        public SelectField(List<Tag> availableTags)
        {
            InitializeComponent();

            comboBoxFields.Items.Clear();
            foreach (Tag availableTag in availableTags)
            {
                comboBoxFields.Items.Add(availableTag);
            }
            // Preselects the first tag; with an empty list this index is out of range and throws.
            comboBoxFields.SelectedIndex = 0;
        }

        public Tag SelectedTag
        {
            get
            {
                // The list style allows only added items, so the cast gets a Tag or null.
                return (Tag)comboBoxFields.SelectedItem;
            }
        }
    }

    public class ResultItem
    {
        public string Title { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Takes the name first, though Title is assigned first.
        /// </summary>
        public ResultItem(string name, string title)
        {
            Title = title;
            Name = name;
        }
    }
}
