/*
 * Three small read-only viewers: a two-column grid of field names and values, and two property
 * grids showing an item's history and an extents' edges. Each keeps the assigned object in a field
 * and rebuilds its display in the property setter, so the view only changes when the property is
 * assigned again, and assigning null clears it.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Read-only grid of a field collection's names and values.
    /// </summary>
    public class FieldsControl : UserControl
    {
        private readonly DataGridView myDataGridView = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        private IFieldCollection m_fields;

        public FieldsControl()
        {
            myDataGridView.Columns.Add("Name", "Name");
            myDataGridView.Columns.Add("Value", "Value");
            Controls.Add(myDataGridView);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFieldCollection Fields
        {
            get => m_fields;
            set
            {
                m_fields = value;
                // Rows are cleared before the null check, so assigning null leaves an empty grid.
                // For a collection with fields A and B, two rows are added, each holding the name
                // and the value Get returns for that name.
                myDataGridView.Rows.Clear();
                if (value == null) return;
                foreach (var name in value.Select(x => x.Name))
                    myDataGridView.Rows.Add(name, value.Get(name));
            }
        }
    }

    /// <summary>
    /// Read-only view of who created and last changed an item, and when.
    /// </summary>
    public class HistoryControl : UserControl
    {
        private readonly PropertyGrid myPropertyGrid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };

        private IHistory m_history;

        public HistoryControl() => Controls.Add(myPropertyGrid);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IHistory History
        {
            get => m_history;
            set
            {
                m_history = value;
                // The wrapper limits the grid to the six history members it declares, all
                // get-only, so none can be edited in the grid.
                myPropertyGrid.SelectedObject = value == null ? null : new HistoryView(value);
            }
        }

        /// <summary>
        /// The history members only, read-only in the grid.
        /// </summary>
        private class HistoryView
        {
            /// <summary>
            /// Holds the wrapped history; each property reads it again whenever the grid asks for
            /// its value.
            /// </summary>
            private readonly IHistory m_history;
            public HistoryView(IHistory history) => m_history = history;
            public string Source => m_history.Source;
            public string Version => m_history.Version;
            public System.DateTime Created => m_history.Created;
            public string CreatedBy => m_history.CreatedBy;
            public System.DateTime Modified => m_history.Modified;
            public string ModifiedBy => m_history.ModifiedBy;
        }
    }

    /// <summary>
    /// Read-only view of an extents' edges.
    /// </summary>
    public class ExtentsControl : UserControl
    {
        private readonly PropertyGrid myPropertyGrid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };

        private Geographic.Extents m_extents;

        public ExtentsControl() => Controls.Add(myPropertyGrid);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Geographic.Extents Extents
        {
            get => m_extents;
            set
            {
                m_extents = value;
                // An anonymous type has get-only properties, so the grid shows the four edges
                // without letting them be edited; the edges are read once here, so the grid shows
                // them as they were at assignment.
                myPropertyGrid.SelectedObject = value == null ? null : new { value.Left, value.Top, value.Right, value.Bottom };
            }
        }
    }
}
