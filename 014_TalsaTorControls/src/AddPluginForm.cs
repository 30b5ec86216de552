/*
 * Shows a read-only grid of the plugins passed to the constructor, with their icon, name and
 * version, and collects the user's picks in SelectedPlugins. The collection is bound to the grid
 * only when the form loads. A double-click on cell content or a press of the OK button fills
 * SelectedPlugins and closes the dialog, so callers read it after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Controls
{
  /// <summary>
  /// This dialog is used to select new plugins to add.
  /// </summary>
  public class AddPluginForm : BaseDialog
  {
    #region Fields
    private readonly PluginCollection m_plugins;
    #endregion

    #region Construction and Setup
    public AddPluginForm( PluginCollection plugins )
    {
      InitializeComponent();

      myOKButton.Click += OKButton_Click;

      m_plugins = plugins;

      // SelectedPlugins starts empty and nothing here clears it, so both handlers only append to
      // it.
      SelectedPlugins = new PluginCollection();
    }

    /// <summary>
    /// Gets the collection of selected plugins
    /// </summary>
    public PluginCollection SelectedPlugins
    {
      get;
      private set;
    }

    #endregion

    #region Event Handlers

    private void PluginCollectionDataGridView_CellContentDoubleClick( object sender, DataGridViewCellEventArgs e )
    {
      // Current follows the grid's current row through the binding source, so only the
      // double-clicked plugin is added and the dialog is accepted at once, ignoring any other
      // highlighted rows.
      SelectedPlugins.Add(myPluginCollectionBindingSource.Current as IPlugin);
      DialogResult = DialogResult.OK;
      Close();

    }


    private void AddPluginForm_Load( object sender, EventArgs e )
    {
      // The grid stays empty until Load, because the binding source is typed to IPlugin in the
      // designer and only gets real data here.
      myPluginCollectionBindingSource.DataSource = m_plugins;
    }

    private void OKButton_Click( object sender, EventArgs e )
    {
      // With FullRowSelect, SelectedRows may hold several plugins, and each one is added.
      foreach ( DataGridViewRow  dataGridViewRow in myPluginCollectionDataGridView.SelectedRows)
        SelectedPlugins.Add( dataGridViewRow.DataBoundItem as IPlugin );

      Close();
    }
    #endregion

    #region Designer
    private BindingSource myPluginCollectionBindingSource;
    private DataGridView myPluginCollectionDataGridView;
    private DataGridViewImageColumn myIconColumn;
    private DataGridViewTextBoxColumn myNameColumn;
    private DataGridViewTextBoxColumn myVersionColumn;
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && components != null )
        components.Dispose();

      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager( typeof( AddPluginForm ) );
      this.myPluginCollectionDataGridView = new DataGridView();
      this.myIconColumn = new DataGridViewImageColumn();
      this.myNameColumn = new DataGridViewTextBoxColumn();
      this.myVersionColumn = new DataGridViewTextBoxColumn();
      this.myPluginCollectionBindingSource = new BindingSource( this.components );
      ( (System.ComponentModel.ISupportInitialize)this.myPluginCollectionDataGridView ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)this.myPluginCollectionBindingSource ).BeginInit();
      this.SuspendLayout();
      //
      // myBottomPanel
      //
      this.myBottomPanel.Location = new Point( 0, 259 );
      this.myBottomPanel.Size = new Size( 501, 53 );
      //
      // myPluginCollectionDataGridView
      //
      this.myPluginCollectionDataGridView.AllowUserToAddRows = false;
      this.myPluginCollectionDataGridView.AllowUserToDeleteRows = false;
      this.myPluginCollectionDataGridView.AutoGenerateColumns = false;
      this.myPluginCollectionDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      this.myPluginCollectionDataGridView.BorderStyle = BorderStyle.None;
      this.myPluginCollectionDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.myPluginCollectionDataGridView.Columns.AddRange( new DataGridViewColumn[]
      {
        this.myIconColumn,
        this.myNameColumn,
        this.myVersionColumn
      } );
      this.myPluginCollectionDataGridView.DataSource = this.myPluginCollectionBindingSource;
      this.myPluginCollectionDataGridView.Dock = DockStyle.Fill;
      this.myPluginCollectionDataGridView.Location = new Point( 0, 0 );
      this.myPluginCollectionDataGridView.Name = "myPluginCollectionDataGridView";
      this.myPluginCollectionDataGridView.ReadOnly = true;
      this.myPluginCollectionDataGridView.RowHeadersVisible = false;
      this.myPluginCollectionDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.myPluginCollectionDataGridView.Size = new Size( 501, 259 );
      this.myPluginCollectionDataGridView.TabIndex = 12;
      this.myPluginCollectionDataGridView.CellContentDoubleClick += new DataGridViewCellEventHandler( this.PluginCollectionDataGridView_CellContentDoubleClick );
      //
      // myIconColumn
      //
      this.myIconColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
      this.myIconColumn.DataPropertyName = "Icon";
      this.myIconColumn.HeaderText = "Icon";
      this.myIconColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
      this.myIconColumn.Name = "myIconColumn";
      this.myIconColumn.ReadOnly = true;
      this.myIconColumn.Width = 5;
      //
      // myNameColumn
      //
      this.myNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.myNameColumn.DataPropertyName = "Name";
      this.myNameColumn.HeaderText = "Name";
      this.myNameColumn.Name = "myNameColumn";
      this.myNameColumn.ReadOnly = true;
      //
      // myVersionColumn
      //
      this.myVersionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.myVersionColumn.DataPropertyName = "Version";
      this.myVersionColumn.HeaderText = "Version";
      this.myVersionColumn.Name = "myVersionColumn";
      this.myVersionColumn.ReadOnly = true;
      this.myVersionColumn.Width = 96;
      //
      // myPluginCollectionBindingSource
      //
      this.myPluginCollectionBindingSource.DataSource = typeof( IPlugin );
      //
      // AddPluginForm
      //
      this.AutoScaleDimensions = new SizeF( 96F, 96F );
      this.ClientSize = new Size( 501, 312 );
      this.Controls.Add( this.myPluginCollectionDataGridView );
      this.Font = new Font( "Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
      this.Icon = (System.Drawing.Icon)resources.GetObject( "$this.Icon" );
      this.Margin = new Padding( 658, 90, 658, 90 );
      this.Name = "AddPluginForm";
      this.Text = "Add New Plugin";
      this.Load += new EventHandler( this.AddPluginForm_Load );
      this.Controls.SetChildIndex( this.myBottomPanel, 0 );
      this.Controls.SetChildIndex( this.myPluginCollectionDataGridView, 0 );
      ( (System.ComponentModel.ISupportInitialize)this.myPluginCollectionDataGridView ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)this.myPluginCollectionBindingSource ).EndInit();
      this.ResumeLayout( false );
    }
    #endregion

  }
}
