/*
 * Collects one text value from the user, with the header text set through Caption and the entered
 * text read or preset through UserValue. When the user confirms, Okay may rewrite the text for the
 * Simple data source kind before the base confirmation runs. DataSourceType must be set before
 * confirmation, because Okay reads it only at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.Properties;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public class EnterValueDialog : DialogParent
    {
        private Lormevik.Generation.Common.Enumerations.DataSourceType _dataSourceType;
        private IContainer components;
        private DevComponents.DotNetBar.LabelX labelX2;
        private TextBox ValueTextBox;

        public EnterValueDialog()
        {
            this.InitializeComponent();
        }

        public override bool Okay()
        {
            if (this._dataSourceType == DataSourceType.Simple)
            {
                decimal result = 0;

                // The parsed number is not kept. The call only checks whether the text reads as a
                // number under the current culture, where NumberStyles.Any also accepts group
                // separators, currency signs and exponents.
                bool isNumber = decimal.TryParse(ValueTextBox.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out result);

                // Only a text that parses and a current culture LCID equal to 1036 lead to the
                // rewrite. Every comma becomes a dot, so "1,5" becomes "1.5" in the text box. Any
                // other input stays unchanged.
                if (isNumber && CultureInfo.CurrentCulture.LCID == 1036)
                {
                    ValueTextBox.Text = ValueTextBox.Text.Replace(",", ".");
                }
            }


            // Runs after the rewrite, so the base logic and later readers of UserValue see the
            // rewritten text.
            return base.Okay();
        }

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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterValueDialog));
            this.ValueTextBox = new TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            base.ContentPanel.SuspendLayout();
            ((ISupportInitialize)base.HeaderPictureBox).BeginInit();
            base.panel5.SuspendLayout();
            base.panel3.SuspendLayout();
            ((ISupportInitialize)base.BannerPictureBox).BeginInit();
            base.SuspendLayout();

            base.ContentPanel.Controls.Add(this.ValueTextBox);
            base.ContentPanel.Controls.Add(this.labelX2);
            resources.ApplyResources(base.ContentPanel, "ContentPanel");
            base.ContentPanel.Controls.SetChildIndex(base.BannerPictureBox, 0);
            base.ContentPanel.Controls.SetChildIndex(base.HeaderLabel, 0);
            base.ContentPanel.Controls.SetChildIndex(base.HeaderPictureBox, 0);
            base.ContentPanel.Controls.SetChildIndex(this.labelX2, 0);
            base.ContentPanel.Controls.SetChildIndex(this.ValueTextBox, 0);


            base.HeaderPictureBox.Image = Resources.EnterValue_64;
            resources.ApplyResources(base.HeaderLabel, "HeaderLabel");
            resources.ApplyResources(this.panel5, "panel5");
            resources.ApplyResources(this.panel3, "panel3");
            base.BannerPictureBox.BackgroundImage = Resources.Ribbon57x395;
            resources.ApplyResources(base.BannerPictureBox, "BannerPictureBox");
            resources.ApplyResources(this.ValueTextBox, "ValueTextBox");
            this.ValueTextBox.Name = "ValueTextBox";

            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            base.Name = "EnterValueDialog";
            base.ContentPanel.ResumeLayout(false);
            base.ContentPanel.PerformLayout();
            ((ISupportInitialize)base.HeaderPictureBox).EndInit();
            base.panel5.ResumeLayout(false);
            base.panel3.ResumeLayout(false);
            ((ISupportInitialize)base.BannerPictureBox).EndInit();
            base.ResumeLayout(false);
        }
    }
}
