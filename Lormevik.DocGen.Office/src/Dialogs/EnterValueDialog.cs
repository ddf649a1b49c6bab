/*
 * Shows a dialog where the user types one value; the caller sets the header text and data source
 * type and reads the text back through UserValue. For NumberSource, confirming first checks
 * whether the text parses as a decimal under the current culture. If it does and the culture's
 * LCID is 1036, commas are rewritten as periods before the base confirmation runs.
 */
using System.Windows;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Dialogs;
using System.Windows.Forms;
using static Lormevik.Generation.Common.Enumerations;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class EnterValueDialog : DialogParent
    {
        /// <summary>
        /// Read only by Okay; until the caller sets DataSourceType it holds the enum's default zero
        /// value.
        /// </summary>
        private DataSourceType _dataSourceType;
        public string UserValue
        {
            get { return ValueTextBox.Text; }
            set { ValueTextBox.Text = value; }
        }

        public string Caption
        {
            get { return HeaderLabel.Text; }
            set { HeaderLabel.Text = value; }
        }

        public DataSourceType DataSourceType
        {
            get { return _dataSourceType; }
            set { _dataSourceType = value; }
        }

        public EnterValueDialog()
        {
            InitializeComponent();
        }

        public override bool Okay()
        {
            if (_dataSourceType == DataSourceType.NumberSource)
            {
                decimal result;
                // A failed parse leaves the text exactly as typed and still falls through to
                // base.Okay.
                if (decimal.TryParse(ValueTextBox.Text, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.CurrentCulture, out result))
                {
                    int currentLCID = System.Globalization.CultureInfo.CurrentCulture.LCID;
                    if (currentLCID == 1036)
                    {
                        // Every comma is replaced, so UserValue afterwards returns the edited
                        // text.
                        ValueTextBox.Text = ValueTextBox.Text.Replace(",", ".");
                    }
                }
            }

            return base.Okay();
        }
    }
}
