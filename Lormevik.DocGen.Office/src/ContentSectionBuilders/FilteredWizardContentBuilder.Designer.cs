using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.Validations;
using Lormevik.DocGen.Office.WSDirectory;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSUserGroup;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Lormevik.DocGen.Office.ContentSectionBuilders {
	partial class FilteredWizardContentBuilder {
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private IContainer components;

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.CanContainMultipleCheckbox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.MustContainOneCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.DescriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.SectionNameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.BrowseButton = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.SourceLibraryTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.btnTestFilter = new System.Windows.Forms.Button();
			this.dynamicFilter = new Lormevik.DocGen.Office.UserControls.DynamicFilter();
			this.SuspendLayout();
			// 
			// CanContainMultipleCheckbox
			// 
			// 
			// 
			// 
			this.CanContainMultipleCheckbox.BackgroundStyle.Class = "";
			this.CanContainMultipleCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.CanContainMultipleCheckbox.Location = new System.Drawing.Point(230, 60);
			this.CanContainMultipleCheckbox.Name = "CanContainMultipleCheckbox";
			this.CanContainMultipleCheckbox.Size = new System.Drawing.Size(21, 30);
			this.CanContainMultipleCheckbox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.CanContainMultipleCheckbox.TabIndex = 107;
			this.CanContainMultipleCheckbox.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(257, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 13);
			this.label5.TabIndex = 106;
			this.label5.Text = "Can contain multiple selections";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(37, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(171, 13);
			this.label4.TabIndex = 105;
			this.label4.Text = "Must contain at least one selection";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(227, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 104;
			this.label3.Text = "Description";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(7, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 103;
			this.label1.Text = "Name";
			// 
			// MustContainOneCheckBox
			// 
			// 
			// 
			// 
			this.MustContainOneCheckBox.BackgroundStyle.Class = "";
			this.MustContainOneCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.MustContainOneCheckBox.Location = new System.Drawing.Point(10, 60);
			this.MustContainOneCheckBox.Name = "MustContainOneCheckBox";
			this.MustContainOneCheckBox.Size = new System.Drawing.Size(21, 30);
			this.MustContainOneCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.MustContainOneCheckBox.TabIndex = 102;
			this.MustContainOneCheckBox.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			// 
			// DescriptionTextBox
			// 
			// 
			// 
			// 
			this.DescriptionTextBox.Border.Class = "TextBoxBorder";
			this.DescriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.DescriptionTextBox.Location = new System.Drawing.Point(230, 34);
			this.DescriptionTextBox.Multiline = true;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(327, 20);
			this.DescriptionTextBox.TabIndex = 101;
			// 
			// SectionNameTextBox
			// 
			// 
			// 
			// 
			this.SectionNameTextBox.Border.Class = "TextBoxBorder";
			this.SectionNameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.SectionNameTextBox.Location = new System.Drawing.Point(10, 34);
			this.SectionNameTextBox.Name = "SectionNameTextBox";
			this.SectionNameTextBox.Size = new System.Drawing.Size(203, 20);
			this.SectionNameTextBox.TabIndex = 100;
			// 
			// BrowseButton
			// 
			this.BrowseButton.Location = new System.Drawing.Point(481, 111);
			this.BrowseButton.Name = "BrowseButton";
			this.BrowseButton.Size = new System.Drawing.Size(24, 22);
			this.BrowseButton.TabIndex = 110;
			this.BrowseButton.Text = "...";
			this.BrowseButton.UseVisualStyleBackColor = true;
			this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(7, 93);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 13);
			this.label7.TabIndex = 114;
			this.label7.Text = "Source Library";
			this.label7.DoubleClick += new System.EventHandler(this.label7_DoubleClick);
			// 
			// SourceLibraryTextBox
			// 
			// 
			// 
			// 
			this.SourceLibraryTextBox.Border.Class = "TextBoxBorder";
			this.SourceLibraryTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.SourceLibraryTextBox.Location = new System.Drawing.Point(10, 112);
			this.SourceLibraryTextBox.Name = "SourceLibraryTextBox";
			this.SourceLibraryTextBox.ReadOnly = true;
			this.SourceLibraryTextBox.Size = new System.Drawing.Size(465, 20);
			this.SourceLibraryTextBox.TabIndex = 113;
			// 
			// btnTestFilter
			// 
			this.btnTestFilter.Enabled = false;
			this.btnTestFilter.Location = new System.Drawing.Point(511, 111);
			this.btnTestFilter.Name = "btnTestFilter";
			this.btnTestFilter.Size = new System.Drawing.Size(46, 22);
			this.btnTestFilter.TabIndex = 121;
			this.btnTestFilter.Text = "Test";
			this.btnTestFilter.UseVisualStyleBackColor = true;
			this.btnTestFilter.Click += new System.EventHandler(this.btnTestFilter_Click);
			// 
			// dynamicFilter
			// 
			this.dynamicFilter.BackColor = System.Drawing.Color.MediumAquamarine;
			this.dynamicFilter.HotTrackRows = true;
			this.dynamicFilter.Location = new System.Drawing.Point(10, 139);
			this.dynamicFilter.Name = "dynamicFilter";
			this.dynamicFilter.Size = new System.Drawing.Size(547, 245);
			this.dynamicFilter.TabIndex = 119;
			// 
			// FilteredWizardContentBuilder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnTestFilter);
			this.Controls.Add(this.dynamicFilter);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.SourceLibraryTextBox);
			this.Controls.Add(this.BrowseButton);
			this.Controls.Add(this.CanContainMultipleCheckbox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.MustContainOneCheckBox);
			this.Controls.Add(this.DescriptionTextBox);
			this.Controls.Add(this.SectionNameTextBox);
			this.Name = "FilteredWizardContentBuilder";
			this.Size = new System.Drawing.Size(566, 397);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevComponents.DotNetBar.Controls.CheckBoxX CanContainMultipleCheckbox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.Controls.CheckBoxX MustContainOneCheckBox;
		private DevComponents.DotNetBar.Controls.TextBoxX DescriptionTextBox;
		private DevComponents.DotNetBar.Controls.TextBoxX SectionNameTextBox;
		private System.Windows.Forms.Button BrowseButton;
		private System.Windows.Forms.Label label7;
		private DevComponents.DotNetBar.Controls.TextBoxX SourceLibraryTextBox;
		private Lormevik.DocGen.Office.UserControls.DynamicFilter dynamicFilter;
		private System.Windows.Forms.Button btnTestFilter;
	}
}
