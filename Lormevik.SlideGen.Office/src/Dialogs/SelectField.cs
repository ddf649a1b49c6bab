/*
 * A dialog that lists the given tags in a drop-down list. The first tag is preselected, and
 * SelectedTag returns whichever tag the user picked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public class SelectField : DialogParent
    {
        #region Private Members
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ComboBox comboBoxFields;
        private DevComponents.DotNetBar.LabelX labelX3;
        #endregion

        #endregion

        #region Constructor
        public SelectField(List<Tag> availableTags)
        {
            InitializeComponent();

            // Tags are added in the given order, and the combo box's DropDownList style stops the
            // user typing a value of their own.
            comboBoxFields.Items.Clear();
            foreach (Tag tag in availableTags)
            {
                comboBoxFields.Items.Add(tag);
            }

            // With a non-empty list, one tag is always selected; with an empty list nothing is
            // selected.
            if (comboBoxFields.Items.Count > 0)
                comboBoxFields.SelectedIndex = 0;
        }
        #endregion
        #region Properties
        public Tag SelectedTag
        {
            // Items are only the Tag objects added by the constructor, so this cast is made back
            // to Tag.
            get { return (Tag)comboBoxFields.SelectedItem; }

        }
        #endregion

        /// <summary>
        /// Dispose furmula.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls are disposed by the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectField));
            this.comboBoxFields = new System.Windows.Forms.ComboBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.Add(this.comboBoxFields);
            this.ContentPanel.Controls.Add(this.labelX3);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX3, 0);
            this.ContentPanel.Controls.SetChildIndex(this.comboBoxFields, 0);
            // 
            // HeaderPictureBox
            // 
            resources.ApplyResources(this.HeaderPictureBox, "HeaderPictureBox");
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Data_Tags_64;
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // comboBoxFields
            // 
            resources.ApplyResources(this.comboBoxFields, "comboBoxFields");
            this.comboBoxFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFields.FormattingEnabled = true;
            this.comboBoxFields.Name = "comboBoxFields";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // SelectField
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "SelectField";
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
