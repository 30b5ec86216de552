using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.GPS
{
    public partial class TestGPSForm : BaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RichTextBox myNMEAOutput;
        private Button myOKButton;
        private Label label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TestGPSForm ) );
            myNMEAOutput = new RichTextBox();
            myOKButton = new Button();
            label1 = new Label();
            SuspendLayout();
            // 
            // myNMEAOutput
            // 
            myNMEAOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myNMEAOutput.Font = new System.Drawing.Font( "Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0 );
            myNMEAOutput.Location = new System.Drawing.Point( 15, 94 );
            myNMEAOutput.Name = "myNMEAOutput";
            myNMEAOutput.ReadOnly = true;
            myNMEAOutput.Size = new System.Drawing.Size( 349, 201 );
            myNMEAOutput.TabIndex = 0;
            myNMEAOutput.Text = "";
            // 
            // myOKButton
            // 
            myOKButton.Anchor = AnchorStyles.Bottom;
            myOKButton.DialogResult = DialogResult.Cancel;
            myOKButton.Location = new System.Drawing.Point( 151, 309 );
            myOKButton.Name = "myOKButton";
            myOKButton.Size = new System.Drawing.Size( 75, 23 );
            myOKButton.TabIndex = 1;
            myOKButton.Text = "OK";
            myOKButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point( 12, 9 );
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size( 352, 82 );
            label1.TabIndex = 2;
            label1.Text = "This form shows the raw output from the GPS connected to the computer's serial port. If there is no output in the box below, either no GPS is connected, or it's not configured to send output.";
            // 
            // TestGPSForm
            // 
            AcceptButton = myOKButton;
            AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = myOKButton;
            ClientSize = new System.Drawing.Size( 376, 344 );
            Controls.Add( label1 );
            Controls.Add( myOKButton );
            Controls.Add( myNMEAOutput );
            Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
            Margin = new Padding( 768, 111, 768, 111 );
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TestGPSForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Test GPS Form";
            FormClosing += TestGPSForm_FormClosing;
            Load += TestGPSForm_Load;
            ResumeLayout( false );
        }

        #endregion
    }
}
