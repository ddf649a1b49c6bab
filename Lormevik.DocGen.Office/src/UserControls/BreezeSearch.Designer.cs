namespace Lormevik.DocGen.Office.UserControls
{
    partial class BreezeSearch
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FreeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SearchFilterTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.OrganisationsTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.SearchFilterTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrganisationsTree)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FreeTextBox
            // 
            this.FreeTextBox.Border.Class = "TextBoxBorder";
            this.FreeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FreeTextBox.Location = new System.Drawing.Point(5, 40);
            this.FreeTextBox.Name = "FreeTextBox";
            this.FreeTextBox.Size = new System.Drawing.Size(190, 20);
            this.FreeTextBox.TabIndex = 0;
            // 
            // SearchFilterTree
            // 
            this.SearchFilterTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.SearchFilterTree.AllowDrop = true;
            this.SearchFilterTree.BackColor = System.Drawing.SystemColors.Window;
            this.SearchFilterTree.BackgroundStyle.Class = "TreeBorderKey";
            this.SearchFilterTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SearchFilterTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.SearchFilterTree.Location = new System.Drawing.Point(230, 40);
            this.SearchFilterTree.Name = "SearchFilterTree";
            this.SearchFilterTree.NodesConnector = this.nodeConnector1;
            this.SearchFilterTree.NodeStyle = this.elementStyle1;
            this.SearchFilterTree.PathSeparator = ";";
            this.SearchFilterTree.Size = new System.Drawing.Size(220, 200);
            this.SearchFilterTree.Styles.Add(this.elementStyle1);
            this.SearchFilterTree.TabIndex = 2;
            this.SearchFilterTree.Text = "SearchFilterTree";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // OrganisationsTree
            // 
            this.OrganisationsTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.OrganisationsTree.AllowDrop = true;
            this.OrganisationsTree.BackColor = System.Drawing.SystemColors.Window;
            this.OrganisationsTree.BackgroundStyle.Class = "TreeBorderKey";
            this.OrganisationsTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.OrganisationsTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.OrganisationsTree.Location = new System.Drawing.Point(5, 89);
            this.OrganisationsTree.Name = "OrganisationsTree";
            this.OrganisationsTree.NodesConnector = this.nodeConnector2;
            this.OrganisationsTree.NodeStyle = this.elementStyle2;
            this.OrganisationsTree.PathSeparator = ";";
            this.OrganisationsTree.Size = new System.Drawing.Size(190, 151);
            this.OrganisationsTree.Styles.Add(this.elementStyle2);
            this.OrganisationsTree.TabIndex = 3;
            this.OrganisationsTree.Text = "advTree1";
            this.OrganisationsTree.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.OrganisationsTree_AfterCheck);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.Class = "";
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX1.Location = new System.Drawing.Point(5, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 16);
            this.labelX1.TabIndex = 80;
            this.labelX1.Text = "Free text";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX2.Location = new System.Drawing.Point(230, 20);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 16);
            this.labelX2.TabIndex = 81;
            this.labelX2.Text = "Meta data";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX3.Location = new System.Drawing.Point(5, 67);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(70, 16);
            this.labelX3.TabIndex = 82;
            this.labelX3.Text = "Organisations";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.OrganisationsTree);
            this.groupBox1.Controls.Add(this.labelX3);
            this.groupBox1.Controls.Add(this.SearchFilterTree);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.FreeTextBox);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 250);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Knowledge Source Search";
            // 
            // BreezeSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "BreezeSearch";
            this.Size = new System.Drawing.Size(460, 250);
            ((System.ComponentModel.ISupportInitialize)(this.SearchFilterTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrganisationsTree)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX FreeTextBox;
        private DevComponents.AdvTree.AdvTree SearchFilterTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.AdvTree OrganisationsTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
