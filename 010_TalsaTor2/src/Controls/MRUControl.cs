using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Data;

namespace TalsaTor2.Controls
{
	public partial class MRUControl : UserControl
	{
		private List<PathType> m_documents;

		public MRUControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fired when a user selects a map to open or make active.
		/// </summary>
		public event EventHandler DocumentSelected;

		/// <summary>
		/// Gets or sets the documents.
		/// </summary>
		/// <value>
		/// The documents.
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<PathType> Documents
		{
			get { return m_documents; }
			set
			{
				m_documents = value;
				UpdateUI(); // our control is data-driven, so push an update
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PathType Selected
		{
			get;
			set;
		}

		protected override void OnLoad(EventArgs e)
		{
			if (DesignMode) return;
			base.OnLoad(e);
			// size out the final column to the width of the control
			myListView.Columns[myListView.Columns.Count - 1].Width = -2;
		}

		/// <summary>
		/// Updates from data.
		/// </summary>
		private void UpdateUI()
		{
			if (DesignMode) return;

			myListView.Items.Clear();
			// Documents must be set to a non-null list before this runs, because Count is read
			// here. An empty list still clears the old rows first.
			if (m_documents.Count == 0) return;

			// Every row uses image 0, the map icon. Tag keeps the PathType so the selection
			// handlers can read it back.
			myListView.Items.AddRange(m_documents.Select(x => new ListViewItem()
			{
				Text = Path.GetFileName(x.Path),
				ImageIndex = 0,
				Tag = x,
				ToolTipText = x.Name
			}).ToArray());
		}

		/// <summary>
		/// Handles the DoubleClick event of the ListView control.
		/// Responsible for determining the item selected and firing our
		/// related public event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ListView_DoubleClick(object sender, EventArgs e)
		{
			if (myListView.SelectedItems.Count == 0)
				return;
			Selected = myListView.SelectedItems[0].Tag as PathType;
			DocumentSelected?.Invoke(this, e);
		}

		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This also fires when the selection is cleared. Then there is no item, so Selected
			// keeps its previous value.
			if (myListView.SelectedItems.Count == 0)
				return;
			Selected = myListView.SelectedItems[0].Tag as PathType;
			// Plain selection already raises DocumentSelected, so a double-click can raise it
			// again for the same entry.
			DocumentSelected?.Invoke(this, e);
		}
	}
}
