/*
 * Lets the user choose a layer template from a folder tree built from the configured template
 * directory. The tree shows only folders, each iconed from the first layer file it holds.
 * Selecting a folder fills the grid with the layers loaded from its files. Selecting a grid row
 * sets Selected and enables OK. A double-click on a row, or on a tree node that is not a folder,
 * accepts at once. Every tree selection change first resets Selected to null and disables OK, so a
 * stale choice never survives a folder change.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using Configuration = TalsaTor.Data.Configuration;
using ImageHelper = PrideLix.Utility.ImageHelper;

namespace TalsaTor.Controls
{
  public class ChooseLayerTemplateForm : Form
  {
    public IController Controller { get; internal set; }
    public LayerData Selected { get; internal set; }

    public ChooseLayerTemplateForm( IController controller )
    {
      Controller = controller;

      InitializeComponent();
      InitializeListView();

      this.SetCommonProperties( 9.75f );

      // OK is re-enabled only by DataGridView_SelectionChanged, once a row with layer data is
      // chosen.
      myOKButton.Enabled = false;
    }

    #region Pane Population
    private void InitializeListView()
    {
      var layerTemplateDirectory = FolderType.LoadDirectories( Paths.Expand( Configuration.Current.Settings.LayerTemplateDirectory ), true );

      var root = new TreeNode( "Templates" )
      {
        ToolTipText = "Layer Templates",
        Tag = layerTemplateDirectory
      };
      // The root's Tag holds the loaded directory, so DoDisplay and the context menu can treat it
      // like any folder node.
      myTreeView.Nodes.Add( root );

      // expand out the templates
      ExpandTemplates( root.Nodes, layerTemplateDirectory.Paths );

      // expand all the nodes
      myTreeView.ExpandAll();

      // Makes the root the starting selection, so its templates are what AfterSelect asks
      // DoDisplay to show.
      myTreeView.SelectedNode = root;
    }

    /// <summary>
    /// Recurses through sub-folders; only FolderType entries become nodes, so layer files never
    /// appear in the tree, and every node shares the "open directory" context menu.
    /// </summary>
    private void ExpandTemplates( TreeNodeCollection nodes, PathTypeCollection pathTypeCollection )
    {
      foreach ( var folderType in pathTypeCollection.OfType<FolderType>() )
      {
        var node = new TreeNode( folderType.Name ) { Tag = folderType, ContextMenuStrip = contextMenuStrip1 };
        nodes.Add( node );

        // An empty folder has no first file and so gets index 0, the plain folder image.
        var imageIndex = GetImageIndexFromFile( folderType.Files.FirstOrDefault() );
        node.ImageIndex = imageIndex;
        node.SelectedImageIndex = imageIndex;

        ExpandTemplates( node.Nodes, folderType.Paths );
      }
    }
    #endregion

    #region Event Handlers

    private void TreeView_AfterSelect( object sender, TreeViewEventArgs e )
    {
      Selected = null;
      myOKButton.Enabled = false;

      DoDisplay( e.Node );
    }

    #endregion

    #region Utility
    /// <summary>
    /// Returns 0 when there is no file, no layer data or no image. Otherwise it composites the
    /// layer image over image 0, stores it under the layer's name, and returns the index of that
    /// key. Because IndexOfKey returns the first match, two folders whose first layers share a name
    /// both show the first composite.
    /// </summary>
    private int GetImageIndexFromFile( PathType file )
    {
      if ( file == null ) return 0;

      var data = file.LoadLayerData();
      if ( data == null ) return 0;

      var image = data.GetImage();
      if ( image == null ) return 0;

      var app = ImageHelper.Composite( myTreeViewImageList.Images[0], image );

      myTreeViewImageList.Images.Add( data.Name, app );
      return myTreeViewImageList.Images.IndexOfKey( data.Name );
    }

    private void DoDisplay( TreeNode treeNode )
    {
      if ( treeNode == null ) return;

      if ( treeNode.Tag is FolderType folder )
        Display( folder.Paths );
      else
      {
        if ( treeNode.Tag is FileType fileType )
          Selected = fileType.Tag as LayerData;
      }
    }

    public class LayerDisplayModel
    {
      public string Name { get; set; }
      public string Description { get; set; }
      public Image Icon { get; set; }
      public LayerData Data { get; set; }
    }

    /// <summary>
    /// Folders are skipped and files that fail to load are traced and left out. A new list replaces
    /// the old one each time, and ResetBindings makes the grid re-read it.
    /// </summary>
    private void Display( PathTypeCollection pathTypeCollection )
    {
      var model = new List<LayerDisplayModel>();

      foreach ( var pathType in pathTypeCollection )
      {
        if ( pathType is FolderType )
        {
          // do nothing
        }
        else
        {
          var data = pathType.LoadLayerData();
          if ( data == null )
          {
            Trace.TraceError( "Error loading {0}", pathType.Path );
          }
          else
            model.Add( new LayerDisplayModel
            {
              Name = data.Name,
              Description = data.Description,
              Icon = data.GetImage(),
              Data = data
            } );
        }
      }

      layerDisplayModelBindingSource.DataSource = model;
      layerDisplayModelBindingSource.ResetBindings( false );
    }
    #endregion

    private void DataGridView_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
    {
      // Rows without a LayerDisplayModel are ignored; a model whose Data is null leaves Selected
      // null and keeps the dialog open.
      if ( !( myDataGridView.Rows[ e.RowIndex ].DataBoundItem is LayerDisplayModel model ) )
        return;

      Selected = model.Data;
      if ( Selected == null ) return;

      DialogResult = DialogResult.OK;
      Close();
    }

    private void DataGridView_SelectionChanged( object sender, EventArgs e )
    {
      // An empty selection leaves Selected and the OK state unchanged.
      if ( myDataGridView.SelectedRows.Count == 0 ) return;

      var model = myDataGridView.SelectedRows[ 0 ].DataBoundItem as LayerDisplayModel;
      if ( model == null )
        return;

      Selected = model.Data;

      myOKButton.Enabled = Selected != null;
    }

    /// <summary>
    /// The designer gives this button DialogResult.Abort, so the caller sees Abort. The Browse
    /// button has no handler and returns Ignore the same way.
    /// </summary>
    private void AdvancedButton_Click( object sender, EventArgs e )
    {
      Close();
    }

    private void TreeView_NodeMouseDoubleClick( object sender, TreeNodeMouseClickEventArgs e )
    {
      if ( e.Node == null ) return;
      if ( e.Node.Tag is FolderType ) return;

      // Loads the layer again from the node's path instead of reusing any grid row.
      Selected = ( e.Node.Tag as PathType ).LoadLayerData();
      if ( Selected == null ) return;

      DialogResult = DialogResult.OK;
      Close();
    }

    private void OpenDirectoryToolStripMenuItem_Click( object sender, EventArgs e )
    {
      string path = Paths.Expand( Configuration.Current.Settings.LayerTemplateDirectory );

      // The selected folder's own path is opened in the shell.
      if ( myTreeView.SelectedNode != null )
        Process.Start( ( (PathType)myTreeView.SelectedNode.Tag ).Path );
      else if ( myTreeView.Nodes.Count == 0 )
        Process.Start( path );
      else
        Process.Start( Path.Combine( path, myTreeView.Nodes[ 0 ].FullPath ) );
    }

    /// <summary>
    /// A right-click first selects the clicked node, so the context menu acts on it and AfterSelect
    /// refreshes the grid for it.
    /// </summary>
    private void TreeView_NodeMouseClick( object sender, TreeNodeMouseClickEventArgs e )
    {
      if ( e.Button == MouseButtons.Right )
        myTreeView.SelectedNode = e.Node;
    }

    /// <summary>
    /// Sends help requests to the controller with a fixed topic key instead of raising the base
    /// event.
    /// </summary>
    protected override void OnHelpRequested( HelpEventArgs hevent )
    {
      Controller.HelpRequested( this, "Concepts/LayerTemplate" );
    }

    #region Designer
    private System.ComponentModel.IContainer components = null;
    private TreeView myTreeView;
    private SplitContainer splitContainer1;
    private DataGridView myDataGridView;
    private DataGridViewImageColumn iconDataGridViewImageColumn;
    private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
    private BindingSource layerDisplayModelBindingSource;
    private ImageList myTreeViewImageList;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem openDirectoryToolStripMenuItem;
    private Panel panel1;
    private Button myCancelButton;
    private Button myBrowseButton;
    private Button myAdvancedButton;
    private Button myOKButton;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && components != null )
        components.Dispose();

      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager( typeof( ChooseLayerTemplateForm ) );
      this.myTreeView = new TreeView();
      this.myTreeViewImageList = new ImageList( this.components );
      this.splitContainer1 = new SplitContainer();
      this.myDataGridView = new DataGridView();
      this.iconDataGridViewImageColumn = new DataGridViewImageColumn();
      this.nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      this.descriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      this.layerDisplayModelBindingSource = new BindingSource( this.components );
      this.contextMenuStrip1 = new ContextMenuStrip( this.components );
      this.openDirectoryToolStripMenuItem = new ToolStripMenuItem();
      this.panel1 = new Panel();
      this.myCancelButton = new Button();
      this.myBrowseButton = new Button();
      this.myAdvancedButton = new Button();
      this.myOKButton = new Button();
      ( (System.ComponentModel.ISupportInitialize)this.splitContainer1 ).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)this.myDataGridView ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)this.layerDisplayModelBindingSource ).BeginInit();
      this.contextMenuStrip1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      //
      // myTreeView
      //
      this.myTreeView.BorderStyle = BorderStyle.None;
      resources.ApplyResources( this.myTreeView, "myTreeView" );
      this.myTreeView.FullRowSelect = true;
      this.myTreeView.ImageList = this.myTreeViewImageList;
      this.myTreeView.Name = "myTreeView";
      this.myTreeView.AfterSelect += new TreeViewEventHandler( this.TreeView_AfterSelect );
      this.myTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler( this.TreeView_NodeMouseClick );
      this.myTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler( this.TreeView_NodeMouseDoubleClick );
      //
      // myTreeViewImageList
      //
      this.myTreeViewImageList.ImageStream = (ImageListStreamer)resources.GetObject( "myTreeViewImageList.ImageStream" );
      this.myTreeViewImageList.TransparentColor = Color.Transparent;
      this.myTreeViewImageList.Images.SetKeyName( 0, "folder.ico" );
      //
      // splitContainer1
      //
      this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
      resources.ApplyResources( this.splitContainer1, "splitContainer1" );
      this.splitContainer1.FixedPanel = FixedPanel.Panel1;
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Panel1.Controls.Add( this.myTreeView );
      this.splitContainer1.Panel2.Controls.Add( this.myDataGridView );
      //
      // myDataGridView
      //
      this.myDataGridView.AllowUserToAddRows = false;
      this.myDataGridView.AllowUserToDeleteRows = false;
      this.myDataGridView.AutoGenerateColumns = false;
      this.myDataGridView.BackgroundColor = SystemColors.ControlLightLight;
      this.myDataGridView.BorderStyle = BorderStyle.None;
      this.myDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.myDataGridView.ColumnHeadersVisible = false;
      this.myDataGridView.Columns.AddRange( new DataGridViewColumn[]
      {
        this.iconDataGridViewImageColumn,
        this.nameDataGridViewTextBoxColumn,
        this.descriptionDataGridViewTextBoxColumn
      } );
      this.myDataGridView.DataSource = this.layerDisplayModelBindingSource;
      resources.ApplyResources( this.myDataGridView, "myDataGridView" );
      this.myDataGridView.Name = "myDataGridView";
      this.myDataGridView.ReadOnly = true;
      this.myDataGridView.RowHeadersVisible = false;
      this.myDataGridView.RowTemplate.Height = 32;
      this.myDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.myDataGridView.CellDoubleClick += new DataGridViewCellEventHandler( this.DataGridView_CellDoubleClick );
      this.myDataGridView.SelectionChanged += new EventHandler( this.DataGridView_SelectionChanged );
      //
      // iconDataGridViewImageColumn
      //
      this.iconDataGridViewImageColumn.DataPropertyName = "Icon";
      resources.ApplyResources( this.iconDataGridViewImageColumn, "iconDataGridViewImageColumn" );
      this.iconDataGridViewImageColumn.Name = "iconDataGridViewImageColumn";
      this.iconDataGridViewImageColumn.ReadOnly = true;
      //
      // nameDataGridViewTextBoxColumn
      //
      this.nameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
      resources.ApplyResources( this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn" );
      this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
      this.nameDataGridViewTextBoxColumn.ReadOnly = true;
      //
      // descriptionDataGridViewTextBoxColumn
      //
      this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
      resources.ApplyResources( this.descriptionDataGridViewTextBoxColumn, "descriptionDataGridViewTextBoxColumn" );
      this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
      this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
      //
      // layerDisplayModelBindingSource
      //
      this.layerDisplayModelBindingSource.DataSource = typeof( LayerDisplayModel );
      //
      // contextMenuStrip1
      //
      this.contextMenuStrip1.Items.AddRange( new ToolStripItem[] { this.openDirectoryToolStripMenuItem } );
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources( this.contextMenuStrip1, "contextMenuStrip1" );
      //
      // openDirectoryToolStripMenuItem
      //
      this.openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
      resources.ApplyResources( this.openDirectoryToolStripMenuItem, "openDirectoryToolStripMenuItem" );
      this.openDirectoryToolStripMenuItem.Click += new EventHandler( this.OpenDirectoryToolStripMenuItem_Click );
      //
      // panel1
      //
      this.panel1.Controls.Add( this.myCancelButton );
      this.panel1.Controls.Add( this.myBrowseButton );
      this.panel1.Controls.Add( this.myAdvancedButton );
      this.panel1.Controls.Add( this.myOKButton );
      resources.ApplyResources( this.panel1, "panel1" );
      this.panel1.Name = "panel1";
      //
      // myCancelButton
      //
      resources.ApplyResources( this.myCancelButton, "myCancelButton" );
      this.myCancelButton.DialogResult = DialogResult.Cancel;
      this.myCancelButton.Name = "myCancelButton";
      this.myCancelButton.UseVisualStyleBackColor = true;
      //
      // myBrowseButton
      //
      resources.ApplyResources( this.myBrowseButton, "myBrowseButton" );
      this.myBrowseButton.DialogResult = DialogResult.Ignore;
      this.myBrowseButton.Name = "myBrowseButton";
      this.myBrowseButton.UseVisualStyleBackColor = true;
      //
      // myAdvancedButton
      //
      resources.ApplyResources( this.myAdvancedButton, "myAdvancedButton" );
      this.myAdvancedButton.DialogResult = DialogResult.Abort;
      this.myAdvancedButton.Name = "myAdvancedButton";
      this.myAdvancedButton.UseVisualStyleBackColor = true;
      this.myAdvancedButton.Click += new EventHandler( this.AdvancedButton_Click );
      //
      // myOKButton
      //
      resources.ApplyResources( this.myOKButton, "myOKButton" );
      this.myOKButton.DialogResult = DialogResult.OK;
      this.myOKButton.Name = "myOKButton";
      this.myOKButton.UseVisualStyleBackColor = true;
      //
      // ChooseLayerTemplateForm
      //
      this.AcceptButton = this.myOKButton;
      this.CancelButton = this.myCancelButton;
      resources.ApplyResources( this, "$this" );
      this.Controls.Add( this.splitContainer1 );
      this.Controls.Add( this.panel1 );
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChooseLayerTemplateForm";
      this.ShowInTaskbar = false;
      this.Tag = "Forms/AddLayerFromTemplate.md";
      this.splitContainer1.Panel1.ResumeLayout( false );
      this.splitContainer1.Panel2.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)this.splitContainer1 ).EndInit();
      this.splitContainer1.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)this.myDataGridView ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)this.layerDisplayModelBindingSource ).EndInit();
      this.contextMenuStrip1.ResumeLayout( false );
      this.panel1.ResumeLayout( false );
      this.ResumeLayout( false );
    }
    #endregion
  }
}
