using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TalsaTor;
using TalsaTor.Controls;
using TalsaTor.Interfaces;
using TalsaTor.Core;
using PrideLix;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Data;

using TalsaTor2.Controls;

namespace TalsaTor2.Forms
{
	/// <summary>
	/// This class implements the main menu as a borderless form that pops out from the main application.
	/// </summary>
	partial class MainMenu : Form, IMessageFilter, IControllable
	{
		public MainMenu(IController controller, MainForm form)
		{
			InitializeComponent();
			FormHelper.SetCommonProperties(this, 9.75f);

			SetController(controller);
			MainForm = form;
			MenuOpen = false;

			// This is removed only in OnFormClosed, not on Hide, so a hidden menu keeps filtering.
			Application.AddMessageFilter(this);

			myImportButton.DropDown.BigButtons();
			myImportButton.DropDown.SetSize();
			myExportButton.DropDown.BigButtons();
			myExportButton.DropDown.SetSize();
			myPrintButton.DropDown.BigButtons();
			myPrintButton.DropDown.SetSize();

			LoadMRU(Configuration.Current.Settings.MRU.Paths);
		}

		#region Event Handlers

		[EventSubscription("event:Map/Loaded", HandlerStrategy.UserInterface)]
		public void MapLoaded(object sender, MapEventArgs e)
		{
			AddToMRU(e.Map.Source);
		}

		[EventSubscription("event:Map/Saved", HandlerStrategy.UserInterface)]
		public void MapSaved(object sender, MapEventArgs e)
		{
			AddToMRU(e.Map.Source);
		}
		#endregion

		#region Public member
		internal void LoadMRU(PathTypeCollection mruCollection)
		{
			// This removes entries from the passed collection itself, dropping files that no
			// longer exist on disk.
			mruCollection.RemoveAll(entry => !File.Exists(entry.Path));
			this.Documents = mruCollection;		
		}

		public void AddToMRU(string fileName)
		{
			// Maps without a source path, such as unsaved new maps, are not listed.
			if (fileName.IsNullOrEmpty())
				return;

			// A duplicate leaves the list unchanged, and the file keeps its current place.
			if (Configuration.Current.Settings.MRU.Contains(fileName))
				return;

			Configuration.Current.Settings.MRU.Add(fileName);

			this.LoadMRU(Configuration.Current.Settings.MRU.Paths);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Application.RemoveMessageFilter(this);
			base.OnFormClosed(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// KeyPreview is set, so Escape arrives here even when a child control has focus.
			if (e.KeyCode == Keys.Escape)
				this.Hide();
		}
		#endregion

		#region Public Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStripDropDownItem ImportMenuItem 
		{
			get { return myImportButton; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStripDropDownItem ExportMenuItem
		{
			get { return myExportButton; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStripDropDownItem PrintMenuItem
		{
			get { return myPrintButton; }
		}
				
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal MainForm MainForm { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal PathTypeCollection Documents
		{
			// Returns null if the control holds some other collection type.
			get { return this.myMRUControl.Documents as PathTypeCollection; }
			set { this.myMRUControl.Documents = value; }
		}

		#endregion

		// Time when the menu is closed.  Used to ensure that the re-show is not triggered by a button click
		private DateTime m_closeTime = DateTime.Now;

		/// <summary>
		/// Whether a drop-down menu of this menu is currently open
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool MenuOpen { get; set; }

		/// <summary>
		/// Shows the menu at the location specified.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="position"></param>
		public void Show(Control parent, Point position)
		{
			// Ensure that no message is triggered by a button being pressed during the close event
			if ((DateTime.Now - m_closeTime).TotalMilliseconds < SystemInformation.DoubleClickTime)
				return;
			// Toggle visibility if Visible is selected twice
			if (Visible)
			{
				// A second Show while visible acts as a toggle and hides the menu.
				Hide();
				return;
			}

			// Without Manual, the Location set next is not used when the form is shown.
			StartPosition = FormStartPosition.Manual;
			// position is in parent's client coordinates.
			Location = parent.PointToScreen(position);

			// Find parent form
			while (!(parent is Form))
				parent = parent.Parent;

			// Precondition: parent must sit inside a Form, or the walk reaches a null parent and
			// throws.
			Show(parent);
		}

		/// <summary>
		/// Implementation of Windows Form Message Filter interface. Used to close the form when any click happens that is not
		/// within the form.
		/// </summary>        
		public bool PreFilterMessage(ref Message message)
		{
			// Do nothing while a drop-down menu is open
			if (MenuOpen)
				return false;
			// The filter stays registered while the form is hidden, so every application message
			// passes through here; hidden menus must not react.
			if (!Visible)
				return false;

			// Capture mouse button downs (client and non-client area)
			if ((message.Msg == 513 || message.Msg == 516 || message.Msg == 519) ||
				(message.Msg == 161 || message.Msg == 164 || message.Msg == 167))
			{
				// Calculate mouse position
				Point clientPos = new Point(unchecked((int)message.LParam.ToInt64()));
				Control root = Control.FromHandle(message.HWnd);
				if (root != null)
					clientPos = root.PointToScreen(clientPos);
				// Coordinates arrive relative to the window that received the message, so they go
				// through screen space into this form's client space before the bounds test.
				clientPos = this.PointToClient(clientPos);

				// Close form if click is outside menu
				if (!(clientPos.X >= 0 && clientPos.Y >= 0 && clientPos.X < Width && clientPos.Y < Height))
				{
					// Recording the close time lets Show ignore the same click when it lands on
					// the button that opens the menu; otherwise the menu would hide and reopen at
					// once.
					m_closeTime = DateTime.Now;
					Hide();
				}
			}

			// Allow messages to continue to the application
			return false;
		}

		/// <summary>
		/// Sets the controller for this control.
		/// </summary>
		/// <param name="controller">The controller to assign</param>
		/// <returns>Indication of success or failure</returns>
		public bool SetController(IController controller)
		{
			Controller = controller;
			Controller.Register(this);
			return true;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IController Controller { get; private set; }
		#region Events
		private void ConfigureButton_Click(object sender, EventArgs e)
		{
			this.Hide();

			// The menu is already hidden, so the dialog is owned by MainForm.
			OptionsForm options = new OptionsForm(this.Controller) { Logo = Extensions.GetMainLogo() };
			options.ShowDialog(this.MainForm);

			// The import and export menus follow the order set in the options.
			myImportButton.DropDownItems.Clear();
			myExportButton.DropDownItems.Clear();
			MainForm.UIManager.SetupImportPlugins(Controller.PluginManager, myImportButton);
			MainForm.UIManager.SetupExportPlugins(Controller.PluginManager, myExportButton);
		}	

		private void ExitButton_Click(object sender, EventArgs e)
		{
			this.MainForm.Close();
		}

		private void SaveMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();
			// Always save the current active map.
			this.Controller.Execute(new SaveMap());
		}

		private void SaveAllMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();

			this.Controller.Execute(new SaveAllMaps());
		}

		private void SaveAsTemplateMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();

			this.Controller.Execute(new SaveAsTemplate(this.Controller.Maps.Active, ""));
		}

		private void SaveAsMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();

			this.Controller.Execute(new SaveMapAs(this.Controller.Maps.Active));
		}

		private void OpenButton_Click(object sender, EventArgs e)
		{
			this.Hide();
			this.Controller.Execute(new OpenMap("", true, true));
		}

		private void NewMapMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();

			this.Controller.Execute(new NewMapFromTemplate(true));
		}

		private void NewFromExistingMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();
			this.Controller.Execute(new OpenMap("", true, true)).NewIDs();
		}

		private void NewBlankMapMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();

			this.Controller.Execute(new CreateMap(null));
		}

		private void NewFromTemplateMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();

			this.Controller.Execute(new NewMapFromTemplate(false));
		}

		private void PrintButton_ButtonClick(object sender, EventArgs e)
		{
			this.Hide();
			this.Controller.Execute(new PrintMap());
		}

		private void ToolStrip_DropDownClosed(object sender, EventArgs e)
		{
			this.MenuOpen = false;
		}

		private void ToolStrip_DropDownOpening(object sender, EventArgs e)
		{
			// While a drop-down is open, MenuOpen stops the filter from hiding the form, since
			// drop-down items can lie outside the form's bounds.
			this.MenuOpen = true;
		}

		private void ToolStrip_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Any drop-down item hides the menu, whether or not it has its own handler.
			this.Hide();
		}

		private void ImportMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			this.MenuOpen = false;
		}

		private void ImportMenu_Opening(object sender, CancelEventArgs e)
		{
			this.MenuOpen = true;
		}

		private void ImportMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			this.Hide();
		}

		private void MRUControl_DocumentSelected(object sender, EventArgs e)
		{
			this.Hide();
			// The menu is hidden even when nothing is selected.
			if(this.myMRUControl.Selected == null)
				return;
			Controller.Execute(new OpenMap(myMRUControl.Selected.Path, true, true));
		}

		private void ImportButton_ButtonClick(object sender, EventArgs e)
		{
			this.Hide();
			this.Controller.Execute(new OpenFiles());
		}

		private void ExportButton_ButtonClick(object sender, EventArgs e)
		{
			this.Hide();
			this.Controller.Execute(new ExportFile());
		}

		#endregion
	}
}
