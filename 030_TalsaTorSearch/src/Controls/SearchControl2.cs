using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Search.Controls
{
    /// <summary>
    /// The search box shown on the ribbon: a text box and a button that starts the search.
    /// </summary>
    public class SearchControl2 : UserControl
    {
        private TextBox myInputBox;
        private Button mySearchButton;

        /// <summary>
        /// Raised when the search button is clicked.
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// Raised for each key typed in the text box.
        /// </summary>
        public event KeyPressEventHandler SearchKeyPress;

        public SearchControl2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text to search for.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get => myInputBox.Text;
            set => myInputBox.Text = value;
        }

        private void InitializeComponent()
        {
            this.myInputBox = new TextBox();
            this.mySearchButton = new Button();
            this.SuspendLayout();
            //
            // myInputBox
            //
            this.myInputBox.Location = new Point(3, 3);
            this.myInputBox.Name = "myInputBox";
            this.myInputBox.Size = new Size(160, 20);
            this.myInputBox.TabIndex = 0;
            this.myInputBox.KeyPress += (s, e) => SearchKeyPress?.Invoke(this, e);
            //
            // mySearchButton
            //
            this.mySearchButton.Location = new Point(3, 29);
            this.mySearchButton.Name = "mySearchButton";
            this.mySearchButton.Size = new Size(75, 23);
            this.mySearchButton.TabIndex = 1;
            this.mySearchButton.Text = "Search";
            this.mySearchButton.UseVisualStyleBackColor = true;
            this.mySearchButton.Click += (s, e) => Search?.Invoke(this, e);
            //
            // SearchControl2
            //
            this.Controls.Add(this.myInputBox);
            this.Controls.Add(this.mySearchButton);
            this.Name = "SearchControl2";
            this.Size = new Size(168, 56);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
