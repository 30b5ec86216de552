namespace TalsaTor2.Controls
{
	partial class MRUControl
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MRUControl));
			myListView = new System.Windows.Forms.ListView();
			myNameColumn = new System.Windows.Forms.ColumnHeader();
			myImageList = new System.Windows.Forms.ImageList(components);
			SuspendLayout();
			// 
			// myListView
			// 
			myListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			myListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { myNameColumn });
			myListView.Dock = System.Windows.Forms.DockStyle.Fill;
			myListView.FullRowSelect = true;
			myListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			myListView.LargeImageList = myImageList;
			myListView.Location = new System.Drawing.Point(0, 0);
			myListView.MultiSelect = false;
			myListView.Name = "myListView";
			myListView.ShowItemToolTips = true;
			myListView.Size = new System.Drawing.Size(342, 237);
			myListView.SmallImageList = myImageList;
			myListView.TabIndex = 0;
			myListView.UseCompatibleStateImageBehavior = false;
			myListView.View = System.Windows.Forms.View.Details;
			myListView.SelectedIndexChanged += ListView_SelectedIndexChanged;
			myListView.DoubleClick += ListView_DoubleClick;
			// 
			// myNameColumn
			// 
			myNameColumn.Text = "Name";
			myNameColumn.Width = 160;
			// 
			// myImageList
			// 
			myImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myImageList.ImageStream")));
			myImageList.TransparentColor = System.Drawing.Color.Transparent;
			myImageList.Images.SetKeyName(0, "map.ico");
			myImageList.Images.SetKeyName(1, "layer_template.ico");
			myImageList.Images.SetKeyName(2, "base_map.ico");
			myImageList.Images.SetKeyName(3, "features.ico");
			myImageList.Images.SetKeyName(4, "map_template.ico");
			myImageList.Images.SetKeyName(5, "plugin.ico");
			// 
			// MRUControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			Controls.Add(myListView);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Name = "MRUControl";
			Size = new System.Drawing.Size(342, 237);
			ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView myListView;
		private System.Windows.Forms.ColumnHeader myNameColumn;
		private System.Windows.Forms.ImageList myImageList;
	}
}
