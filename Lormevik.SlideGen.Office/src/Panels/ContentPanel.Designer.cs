namespace Lormevik.SlideGen.Office.Panels {
	partial class ContentPanel {
		/// <summary>
		/// Class variable holding the TemplateMetadata object.
		/// </summary>
		private TemplateMetadata _templateMetadata;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentPanel));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			this.ContentListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.EditContentButton = new DevComponents.DotNetBar.ButtonX();
			this.DeleteContentButton = new DevComponents.DotNetBar.ButtonX();
			this.AddContentButton = new DevComponents.DotNetBar.ButtonX();
			this.TagTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			//
			// tabControl1
			//
			this.tabControl1.BackColor = System.Drawing.Color.White;
			this.tabControl1.CanReorderTabs = true;
			this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.White;
			this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.White;
			this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
			this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
			this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(155))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(110))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(68))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(220)))), ((int)(((byte)(117))))), 1F)});
			this.tabControl1.Controls.Add(this.tabControlPanel1);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControl1.SelectedTabIndex = 0;
			this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
			this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Tabs.Add(this.TagTabItem);
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.tabControlPanel1.Controls.Add(this.ContentListView);
			this.tabControlPanel1.Controls.Add(this.EditContentButton);
			this.tabControlPanel1.Controls.Add(this.DeleteContentButton);
			this.tabControlPanel1.Controls.Add(this.AddContentButton);
			resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
						| DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel1.Style.GradientAngle = 90;
			this.tabControlPanel1.TabItem = this.TagTabItem;
			// 
			// ContentListView
			// 
			resources.ApplyResources(this.ContentListView, "ContentListView");
			this.ContentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.ContentListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups2"))),
			((System.Windows.Forms.ListViewGroup)(resources.GetObject("ContentListView.Groups3")))});
			this.ContentListView.LargeImageList = this.imageList1;
			this.ContentListView.Name = "ContentListView";
			this.ContentListView.SmallImageList = this.imageList1;
			this.ContentListView.StateImageList = this.imageList1;
			this.ContentListView.UseCompatibleStateImageBehavior = false;
			this.ContentListView.View = System.Windows.Forms.View.Details;
			this.ContentListView.SelectedIndexChanged += new System.EventHandler(this.ContentListView_SelectedIndexChanged);
			this.ContentListView.Click += new System.EventHandler(this.ContentListView_Click);
			this.ContentListView.DoubleClick += new System.EventHandler(this.ContentListView_DoubleClick);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Content_Sections_16.png");
			// 
			// EditContentButton
			// 
			this.EditContentButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.EditContentButton, "EditContentButton");
			this.EditContentButton.Name = "EditContentButton";
			this.EditContentButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.EditContentButton.Click += new System.EventHandler(this.btnEditContent_Click);
			// 
			// DeleteContentButton
			// 
			this.DeleteContentButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.DeleteContentButton, "DeleteContentButton");
			this.DeleteContentButton.Name = "DeleteContentButton";
			this.DeleteContentButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.DeleteContentButton.Click += new System.EventHandler(this.btnDeleteContent_Click);
			// 
			// AddContentButton
			// 
			this.AddContentButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.AddContentButton, "AddContentButton");
			this.AddContentButton.Name = "AddContentButton";
			this.AddContentButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.AddContentButton.Click += new System.EventHandler(this.btnAddContent_Click);
			// 
			// TagTabItem
			// 
			this.TagTabItem.AttachedControl = this.tabControlPanel1;
			this.TagTabItem.Name = "TagTabItem";
			resources.ApplyResources(this.TagTabItem, "TagTabItem");
			// 
			// ContentPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "ContentPanel";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.Panel panel1;
		public DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.ButtonX EditContentButton;
		private DevComponents.DotNetBar.ButtonX DeleteContentButton;
		private DevComponents.DotNetBar.ButtonX AddContentButton;
		private DevComponents.DotNetBar.TabItem TagTabItem;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ListView ContentListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
	}
}
