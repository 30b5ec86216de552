namespace TalsaTor.GPS.Forms
{
    partial class GpsInfoDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label17;
            System.Windows.Forms.Label label18;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label20;
            System.Windows.Forms.Label label21;
            System.Windows.Forms.Label label22;
            System.Windows.Forms.Label label23;
            System.Windows.Forms.Label label24;
            System.Windows.Forms.Label label25;
            System.Windows.Forms.Label label26;
            System.Windows.Forms.Label label27;
            System.Windows.Forms.Label label28;
            System.Windows.Forms.Label label29;
            System.Windows.Forms.Label label30;
            System.Windows.Forms.Label label31;
            System.Windows.Forms.Label label32;
            System.Windows.Forms.Label label33;
            System.Windows.Forms.Label label34;
            System.Windows.Forms.Label label35;
            System.Windows.Forms.Label label36;
            System.Windows.Forms.Label label37;
            System.Windows.Forms.Label label38;
            System.Windows.Forms.Label label39;
            System.Windows.Forms.Label label40;
            System.Windows.Forms.Label label41;
            System.Windows.Forms.Label label42;
            System.Windows.Forms.Label label43;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpsInfoDialog));
            this.myDeviceInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.swVersionTextBox = new System.Windows.Forms.TextBox();
            this.productDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.productIDTextBox = new System.Windows.Forms.TextBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.myProtocolInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.almDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.almProtocolTextBox = new System.Windows.Forms.TextBox();
            this.cmndProtocolTextBox = new System.Windows.Forms.TextBox();
            this.courseDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.courseLimitsDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.courseLimitsProtocolTextBox = new System.Windows.Forms.TextBox();
            this.coursePointDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.courseProtocolTextBox = new System.Windows.Forms.TextBox();
            this.dateTimeDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.dateTimeProtocolTextBox = new System.Windows.Forms.TextBox();
            this.fitnessUserProfileDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.fitnessUserProfileProtocolTextBox = new System.Windows.Forms.TextBox();
            this.lapDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.lapProtocolTextBox = new System.Windows.Forms.TextBox();
            this.lnkProtocolTextBox = new System.Windows.Forms.TextBox();
            this.physProtocolTextBox = new System.Windows.Forms.TextBox();
            this.positionDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.positionProtocolTextBox = new System.Windows.Forms.TextBox();
            this.prxDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.prxProtocolTextBox = new System.Windows.Forms.TextBox();
            this.pVTDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.pVTProtocolTextBox = new System.Windows.Forms.TextBox();
            this.rteDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.rteLnkDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.rteProtocolTextBox = new System.Windows.Forms.TextBox();
            this.rteWptDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.runDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.runProtocolTextBox = new System.Windows.Forms.TextBox();
            this.trkHeaderDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.trkPointDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.trkProtocolTextBox = new System.Windows.Forms.TextBox();
            this.workoutDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.workoutLimitsDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.workoutLimitsProtocolTextBox = new System.Windows.Forms.TextBox();
            this.workoutOccuranceDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.workoutProtocolTextBox = new System.Windows.Forms.TextBox();
            this.wptCategoryDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.wptCategoryProtocolTextBox = new System.Windows.Forms.TextBox();
            this.wptDataTypeTextBox = new System.Windows.Forms.TextBox();
            this.wptProtocolTextBox = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            label40 = new System.Windows.Forms.Label();
            label41 = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            this.myDeviceInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productDataBindingSource)).BeginInit();
            this.myProtocolInformationGroupBox.SuspendLayout();
            this.SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(19, 29);
            label1.Name = "descriptionLabel";
            label1.Size = new System.Drawing.Size(76, 16);
            label1.TabIndex = 0;
            label1.Text = "Description:";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(23, 58);
            label2.Name = "productIDLabel";
            label2.Size = new System.Drawing.Size(72, 16);
            label2.TabIndex = 2;
            label2.Text = "Product ID:";
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(17, 87);
            label3.Name = "swVersionLabel";
            label3.Size = new System.Drawing.Size(78, 16);
            label3.TabIndex = 4;
            label3.Text = "Sw Version:";
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(21, 25);
            label4.Name = "almDataTypeLabel";
            label4.Size = new System.Drawing.Size(97, 16);
            label4.TabIndex = 0;
            label4.Text = "Alm Data Type:";
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(21, 54);
            label5.Name = "almProtocolLabel";
            label5.Size = new System.Drawing.Size(85, 16);
            label5.TabIndex = 2;
            label5.Text = "Alm Protocol:";
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(21, 83);
            label6.Name = "cmndProtocolLabel";
            label6.Size = new System.Drawing.Size(96, 16);
            label6.TabIndex = 4;
            label6.Text = "Cmnd Protocol:";
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(21, 112);
            label7.Name = "courseDataTypeLabel";
            label7.Size = new System.Drawing.Size(115, 16);
            label7.TabIndex = 6;
            label7.Text = "Course Data Type:";
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(21, 141);
            label8.Name = "courseLimitsDataTypeLabel";
            label8.Size = new System.Drawing.Size(152, 16);
            label8.TabIndex = 8;
            label8.Text = "Course Limits Data Type:";
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(21, 170);
            label9.Name = "courseLimitsProtocolLabel";
            label9.Size = new System.Drawing.Size(140, 16);
            label9.TabIndex = 10;
            label9.Text = "Course Limits Protocol:";
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(21, 199);
            label10.Name = "coursePointDataTypeLabel";
            label10.Size = new System.Drawing.Size(147, 16);
            label10.TabIndex = 12;
            label10.Text = "Course Point Data Type:";
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(21, 228);
            label11.Name = "courseProtocolLabel";
            label11.Size = new System.Drawing.Size(103, 16);
            label11.TabIndex = 14;
            label11.Text = "Course Protocol:";
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(21, 257);
            label12.Name = "dateTimeDataTypeLabel";
            label12.Size = new System.Drawing.Size(134, 16);
            label12.TabIndex = 16;
            label12.Text = "Date Time Data Type:";
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(21, 286);
            label13.Name = "dateTimeProtocolLabel";
            label13.Size = new System.Drawing.Size(122, 16);
            label13.TabIndex = 18;
            label13.Text = "Date Time Protocol:";
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(21, 315);
            label14.Name = "fitnessUserProfileDataTypeLabel";
            label14.Size = new System.Drawing.Size(185, 16);
            label14.TabIndex = 20;
            label14.Text = "Fitness User Profile Data Type:";
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(21, 344);
            label15.Name = "fitnessUserProfileProtocolLabel";
            label15.Size = new System.Drawing.Size(173, 16);
            label15.TabIndex = 22;
            label15.Text = "Fitness User Profile Protocol:";
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(21, 373);
            label16.Name = "lapDataTypeLabel";
            label16.Size = new System.Drawing.Size(95, 16);
            label16.TabIndex = 24;
            label16.Text = "Lap Data Type:";
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(21, 402);
            label17.Name = "lapProtocolLabel";
            label17.Size = new System.Drawing.Size(83, 16);
            label17.TabIndex = 26;
            label17.Text = "Lap Protocol:";
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(21, 431);
            label18.Name = "lnkProtocolLabel";
            label18.Size = new System.Drawing.Size(82, 16);
            label18.TabIndex = 28;
            label18.Text = "Lnk Protocol:";
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(21, 460);
            label19.Name = "physProtocolLabel";
            label19.Size = new System.Drawing.Size(89, 16);
            label19.TabIndex = 30;
            label19.Text = "Phys Protocol:";
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(21, 489);
            label20.Name = "positionDataTypeLabel";
            label20.Size = new System.Drawing.Size(119, 16);
            label20.TabIndex = 32;
            label20.Text = "Position Data Type:";
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(21, 518);
            label21.Name = "positionProtocolLabel";
            label21.Size = new System.Drawing.Size(107, 16);
            label21.TabIndex = 34;
            label21.Text = "Position Protocol:";
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(21, 547);
            label22.Name = "prxDataTypeLabel";
            label22.Size = new System.Drawing.Size(93, 16);
            label22.TabIndex = 36;
            label22.Text = "Prx Data Type:";
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(21, 576);
            label23.Name = "prxProtocolLabel";
            label23.Size = new System.Drawing.Size(81, 16);
            label23.TabIndex = 38;
            label23.Text = "Prx Protocol:";
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(21, 605);
            label24.Name = "pVTDataTypeLabel";
            label24.Size = new System.Drawing.Size(94, 16);
            label24.TabIndex = 40;
            label24.Text = "PVTData Type:";
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(21, 634);
            label25.Name = "pVTProtocolLabel";
            label25.Size = new System.Drawing.Size(82, 16);
            label25.TabIndex = 42;
            label25.Text = "PVTProtocol:";
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(21, 663);
            label26.Name = "rteDataTypeLabel";
            label26.Size = new System.Drawing.Size(94, 16);
            label26.TabIndex = 44;
            label26.Text = "Rte Data Type:";
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(21, 692);
            label27.Name = "rteLnkDataTypeLabel";
            label27.Size = new System.Drawing.Size(117, 16);
            label27.TabIndex = 46;
            label27.Text = "Rte Lnk Data Type:";
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(21, 721);
            label28.Name = "rteProtocolLabel";
            label28.Size = new System.Drawing.Size(82, 16);
            label28.TabIndex = 48;
            label28.Text = "Rte Protocol:";
            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(21, 750);
            label29.Name = "rteWptDataTypeLabel";
            label29.Size = new System.Drawing.Size(121, 16);
            label29.TabIndex = 50;
            label29.Text = "Rte Wpt Data Type:";
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(21, 779);
            label30.Name = "runDataTypeLabel";
            label30.Size = new System.Drawing.Size(97, 16);
            label30.TabIndex = 52;
            label30.Text = "Run Data Type:";
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(21, 808);
            label31.Name = "runProtocolLabel";
            label31.Size = new System.Drawing.Size(85, 16);
            label31.TabIndex = 54;
            label31.Text = "Run Protocol:";
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(21, 837);
            label32.Name = "trkHeaderDataTypeLabel";
            label32.Size = new System.Drawing.Size(139, 16);
            label32.TabIndex = 56;
            label32.Text = "Trk Header Data Type:";
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(21, 866);
            label33.Name = "trkPointDataTypeLabel";
            label33.Size = new System.Drawing.Size(126, 16);
            label33.TabIndex = 58;
            label33.Text = "Trk Point Data Type:";
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(21, 895);
            label34.Name = "trkProtocolLabel";
            label34.Size = new System.Drawing.Size(82, 16);
            label34.TabIndex = 60;
            label34.Text = "Trk Protocol:";
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(21, 924);
            label35.Name = "workoutDataTypeLabel";
            label35.Size = new System.Drawing.Size(123, 16);
            label35.TabIndex = 62;
            label35.Text = "Workout Data Type:";
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(21, 953);
            label36.Name = "workoutLimitsDataTypeLabel";
            label36.Size = new System.Drawing.Size(160, 16);
            label36.TabIndex = 64;
            label36.Text = "Workout Limits Data Type:";
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(21, 982);
            label37.Name = "workoutLimitsProtocolLabel";
            label37.Size = new System.Drawing.Size(148, 16);
            label37.TabIndex = 66;
            label37.Text = "Workout Limits Protocol:";
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(21, 1011);
            label38.Name = "workoutOccuranceDataTypeLabel";
            label38.Size = new System.Drawing.Size(187, 16);
            label38.TabIndex = 68;
            label38.Text = "Workout Occurance Data Type:";
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(21, 1040);
            label39.Name = "workoutProtocolLabel";
            label39.Size = new System.Drawing.Size(111, 16);
            label39.TabIndex = 70;
            label39.Text = "Workout Protocol:";
            label40.AutoSize = true;
            label40.Location = new System.Drawing.Point(21, 1069);
            label40.Name = "wptCategoryDataTypeLabel";
            label40.Size = new System.Drawing.Size(153, 16);
            label40.TabIndex = 72;
            label40.Text = "Wpt Category Data Type:";
            label41.AutoSize = true;
            label41.Location = new System.Drawing.Point(21, 1098);
            label41.Name = "wptCategoryProtocolLabel";
            label41.Size = new System.Drawing.Size(141, 16);
            label41.TabIndex = 74;
            label41.Text = "Wpt Category Protocol:";
            label42.AutoSize = true;
            label42.Location = new System.Drawing.Point(21, 1127);
            label42.Name = "wptDataTypeLabel";
            label42.Size = new System.Drawing.Size(98, 16);
            label42.TabIndex = 76;
            label42.Text = "Wpt Data Type:";
            label43.AutoSize = true;
            label43.Location = new System.Drawing.Point(21, 1156);
            label43.Name = "wptProtocolLabel";
            label43.Size = new System.Drawing.Size(86, 16);
            label43.TabIndex = 78;
            label43.Text = "Wpt Protocol:";
            this.myDeviceInfoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myDeviceInfoGroupBox.Controls.Add(label3);
            this.myDeviceInfoGroupBox.Controls.Add(this.swVersionTextBox);
            this.myDeviceInfoGroupBox.Controls.Add(label2);
            this.myDeviceInfoGroupBox.Controls.Add(this.productIDTextBox);
            this.myDeviceInfoGroupBox.Controls.Add(label1);
            this.myDeviceInfoGroupBox.Controls.Add(this.descriptionTextBox);
            this.myDeviceInfoGroupBox.Location = new System.Drawing.Point(13, 13);
            this.myDeviceInfoGroupBox.Name = "myDeviceInfoGroupBox";
            this.myDeviceInfoGroupBox.Size = new System.Drawing.Size(359, 134);
            this.myDeviceInfoGroupBox.TabIndex = 0;
            this.myDeviceInfoGroupBox.TabStop = false;
            this.myDeviceInfoGroupBox.Text = "GPS Device Information";
            // 
            // swVersionTextBox
            // 
            this.swVersionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.swVersionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "SwVersion", true));
            this.swVersionTextBox.Location = new System.Drawing.Point(101, 84);
            this.swVersionTextBox.Name = "swVersionTextBox";
            this.swVersionTextBox.ReadOnly = true;
            this.swVersionTextBox.Size = new System.Drawing.Size(252, 23);
            this.swVersionTextBox.TabIndex = 5;
            // 
            // productDataBindingSource
            // 
            this.productDataBindingSource.DataSource = typeof(GarXface.ProductData);
            // 
            // productIDTextBox
            // 
            this.productIDTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productIDTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProductID", true));
            this.productIDTextBox.Location = new System.Drawing.Point(101, 55);
            this.productIDTextBox.Name = "productIDTextBox";
            this.productIDTextBox.ReadOnly = true;
            this.productIDTextBox.Size = new System.Drawing.Size(252, 23);
            this.productIDTextBox.TabIndex = 3;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "Description", true));
            this.descriptionTextBox.Location = new System.Drawing.Point(101, 26);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.ReadOnly = true;
            this.descriptionTextBox.Size = new System.Drawing.Size(252, 23);
            this.descriptionTextBox.TabIndex = 1;
            // 
            // myProtocolInformationGroupBox
            // 
            this.myProtocolInformationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myProtocolInformationGroupBox.Controls.Add(label4);
            this.myProtocolInformationGroupBox.Controls.Add(this.almDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label5);
            this.myProtocolInformationGroupBox.Controls.Add(this.almProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label6);
            this.myProtocolInformationGroupBox.Controls.Add(this.cmndProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label7);
            this.myProtocolInformationGroupBox.Controls.Add(this.courseDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label8);
            this.myProtocolInformationGroupBox.Controls.Add(this.courseLimitsDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label9);
            this.myProtocolInformationGroupBox.Controls.Add(this.courseLimitsProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label10);
            this.myProtocolInformationGroupBox.Controls.Add(this.coursePointDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label11);
            this.myProtocolInformationGroupBox.Controls.Add(this.courseProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label12);
            this.myProtocolInformationGroupBox.Controls.Add(this.dateTimeDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label13);
            this.myProtocolInformationGroupBox.Controls.Add(this.dateTimeProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label14);
            this.myProtocolInformationGroupBox.Controls.Add(this.fitnessUserProfileDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label15);
            this.myProtocolInformationGroupBox.Controls.Add(this.fitnessUserProfileProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label16);
            this.myProtocolInformationGroupBox.Controls.Add(this.lapDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label17);
            this.myProtocolInformationGroupBox.Controls.Add(this.lapProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label18);
            this.myProtocolInformationGroupBox.Controls.Add(this.lnkProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label19);
            this.myProtocolInformationGroupBox.Controls.Add(this.physProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label20);
            this.myProtocolInformationGroupBox.Controls.Add(this.positionDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label21);
            this.myProtocolInformationGroupBox.Controls.Add(this.positionProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label22);
            this.myProtocolInformationGroupBox.Controls.Add(this.prxDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label23);
            this.myProtocolInformationGroupBox.Controls.Add(this.prxProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label24);
            this.myProtocolInformationGroupBox.Controls.Add(this.pVTDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label25);
            this.myProtocolInformationGroupBox.Controls.Add(this.pVTProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label26);
            this.myProtocolInformationGroupBox.Controls.Add(this.rteDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label27);
            this.myProtocolInformationGroupBox.Controls.Add(this.rteLnkDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label28);
            this.myProtocolInformationGroupBox.Controls.Add(this.rteProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label29);
            this.myProtocolInformationGroupBox.Controls.Add(this.rteWptDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label30);
            this.myProtocolInformationGroupBox.Controls.Add(this.runDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label31);
            this.myProtocolInformationGroupBox.Controls.Add(this.runProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label32);
            this.myProtocolInformationGroupBox.Controls.Add(this.trkHeaderDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label33);
            this.myProtocolInformationGroupBox.Controls.Add(this.trkPointDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label34);
            this.myProtocolInformationGroupBox.Controls.Add(this.trkProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label35);
            this.myProtocolInformationGroupBox.Controls.Add(this.workoutDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label36);
            this.myProtocolInformationGroupBox.Controls.Add(this.workoutLimitsDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label37);
            this.myProtocolInformationGroupBox.Controls.Add(this.workoutLimitsProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label38);
            this.myProtocolInformationGroupBox.Controls.Add(this.workoutOccuranceDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label39);
            this.myProtocolInformationGroupBox.Controls.Add(this.workoutProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label40);
            this.myProtocolInformationGroupBox.Controls.Add(this.wptCategoryDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label41);
            this.myProtocolInformationGroupBox.Controls.Add(this.wptCategoryProtocolTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label42);
            this.myProtocolInformationGroupBox.Controls.Add(this.wptDataTypeTextBox);
            this.myProtocolInformationGroupBox.Controls.Add(label43);
            this.myProtocolInformationGroupBox.Controls.Add(this.wptProtocolTextBox);
            this.myProtocolInformationGroupBox.Location = new System.Drawing.Point(13, 153);
            this.myProtocolInformationGroupBox.Name = "myProtocolInformationGroupBox";
            this.myProtocolInformationGroupBox.Size = new System.Drawing.Size(359, 1189);
            this.myProtocolInformationGroupBox.TabIndex = 1;
            this.myProtocolInformationGroupBox.TabStop = false;
            this.myProtocolInformationGroupBox.Text = "Protocol Information";
            // 
            // almDataTypeTextBox
            // 
            this.almDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.almDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.AlmDataType", true));
            this.almDataTypeTextBox.Location = new System.Drawing.Point(214, 22);
            this.almDataTypeTextBox.Name = "almDataTypeTextBox";
            this.almDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.almDataTypeTextBox.TabIndex = 1;
            // 
            // almProtocolTextBox
            // 
            this.almProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.almProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.AlmProtocol", true));
            this.almProtocolTextBox.Location = new System.Drawing.Point(214, 51);
            this.almProtocolTextBox.Name = "almProtocolTextBox";
            this.almProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.almProtocolTextBox.TabIndex = 3;
            // 
            // cmndProtocolTextBox
            // 
            this.cmndProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmndProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.CmndProtocol", true));
            this.cmndProtocolTextBox.Location = new System.Drawing.Point(214, 80);
            this.cmndProtocolTextBox.Name = "cmndProtocolTextBox";
            this.cmndProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.cmndProtocolTextBox.TabIndex = 5;
            // 
            // courseDataTypeTextBox
            // 
            this.courseDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.courseDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.CourseDataType", true));
            this.courseDataTypeTextBox.Location = new System.Drawing.Point(214, 109);
            this.courseDataTypeTextBox.Name = "courseDataTypeTextBox";
            this.courseDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.courseDataTypeTextBox.TabIndex = 7;
            // 
            // courseLimitsDataTypeTextBox
            // 
            this.courseLimitsDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.courseLimitsDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.CourseLimitsDataType", true));
            this.courseLimitsDataTypeTextBox.Location = new System.Drawing.Point(214, 138);
            this.courseLimitsDataTypeTextBox.Name = "courseLimitsDataTypeTextBox";
            this.courseLimitsDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.courseLimitsDataTypeTextBox.TabIndex = 9;
            // 
            // courseLimitsProtocolTextBox
            // 
            this.courseLimitsProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.courseLimitsProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.CourseLimitsProtocol", true));
            this.courseLimitsProtocolTextBox.Location = new System.Drawing.Point(214, 167);
            this.courseLimitsProtocolTextBox.Name = "courseLimitsProtocolTextBox";
            this.courseLimitsProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.courseLimitsProtocolTextBox.TabIndex = 11;
            // 
            // coursePointDataTypeTextBox
            // 
            this.coursePointDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coursePointDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.CoursePointDataType", true));
            this.coursePointDataTypeTextBox.Location = new System.Drawing.Point(214, 196);
            this.coursePointDataTypeTextBox.Name = "coursePointDataTypeTextBox";
            this.coursePointDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.coursePointDataTypeTextBox.TabIndex = 13;
            // 
            // courseProtocolTextBox
            // 
            this.courseProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.courseProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.CourseProtocol", true));
            this.courseProtocolTextBox.Location = new System.Drawing.Point(214, 225);
            this.courseProtocolTextBox.Name = "courseProtocolTextBox";
            this.courseProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.courseProtocolTextBox.TabIndex = 15;
            // 
            // dateTimeDataTypeTextBox
            // 
            this.dateTimeDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimeDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.DateTimeDataType", true));
            this.dateTimeDataTypeTextBox.Location = new System.Drawing.Point(214, 254);
            this.dateTimeDataTypeTextBox.Name = "dateTimeDataTypeTextBox";
            this.dateTimeDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.dateTimeDataTypeTextBox.TabIndex = 17;
            // 
            // dateTimeProtocolTextBox
            // 
            this.dateTimeProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimeProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.DateTimeProtocol", true));
            this.dateTimeProtocolTextBox.Location = new System.Drawing.Point(214, 283);
            this.dateTimeProtocolTextBox.Name = "dateTimeProtocolTextBox";
            this.dateTimeProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.dateTimeProtocolTextBox.TabIndex = 19;
            // 
            // fitnessUserProfileDataTypeTextBox
            // 
            this.fitnessUserProfileDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fitnessUserProfileDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.FitnessUserProfileDataType", true));
            this.fitnessUserProfileDataTypeTextBox.Location = new System.Drawing.Point(214, 312);
            this.fitnessUserProfileDataTypeTextBox.Name = "fitnessUserProfileDataTypeTextBox";
            this.fitnessUserProfileDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.fitnessUserProfileDataTypeTextBox.TabIndex = 21;
            // 
            // fitnessUserProfileProtocolTextBox
            // 
            this.fitnessUserProfileProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fitnessUserProfileProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.FitnessUserProfileProtocol", true));
            this.fitnessUserProfileProtocolTextBox.Location = new System.Drawing.Point(214, 341);
            this.fitnessUserProfileProtocolTextBox.Name = "fitnessUserProfileProtocolTextBox";
            this.fitnessUserProfileProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.fitnessUserProfileProtocolTextBox.TabIndex = 23;
            // 
            // lapDataTypeTextBox
            // 
            this.lapDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lapDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.LapDataType", true));
            this.lapDataTypeTextBox.Location = new System.Drawing.Point(214, 370);
            this.lapDataTypeTextBox.Name = "lapDataTypeTextBox";
            this.lapDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.lapDataTypeTextBox.TabIndex = 25;
            // 
            // lapProtocolTextBox
            // 
            this.lapProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lapProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.LapProtocol", true));
            this.lapProtocolTextBox.Location = new System.Drawing.Point(214, 399);
            this.lapProtocolTextBox.Name = "lapProtocolTextBox";
            this.lapProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.lapProtocolTextBox.TabIndex = 27;
            // 
            // lnkProtocolTextBox
            // 
            this.lnkProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.LnkProtocol", true));
            this.lnkProtocolTextBox.Location = new System.Drawing.Point(214, 428);
            this.lnkProtocolTextBox.Name = "lnkProtocolTextBox";
            this.lnkProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.lnkProtocolTextBox.TabIndex = 29;
            // 
            // physProtocolTextBox
            // 
            this.physProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.physProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PhysProtocol", true));
            this.physProtocolTextBox.Location = new System.Drawing.Point(214, 457);
            this.physProtocolTextBox.Name = "physProtocolTextBox";
            this.physProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.physProtocolTextBox.TabIndex = 31;
            // 
            // positionDataTypeTextBox
            // 
            this.positionDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.positionDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PositionDataType", true));
            this.positionDataTypeTextBox.Location = new System.Drawing.Point(214, 486);
            this.positionDataTypeTextBox.Name = "positionDataTypeTextBox";
            this.positionDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.positionDataTypeTextBox.TabIndex = 33;
            // 
            // positionProtocolTextBox
            // 
            this.positionProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.positionProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PositionProtocol", true));
            this.positionProtocolTextBox.Location = new System.Drawing.Point(214, 515);
            this.positionProtocolTextBox.Name = "positionProtocolTextBox";
            this.positionProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.positionProtocolTextBox.TabIndex = 35;
            // 
            // prxDataTypeTextBox
            // 
            this.prxDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prxDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PrxDataType", true));
            this.prxDataTypeTextBox.Location = new System.Drawing.Point(214, 544);
            this.prxDataTypeTextBox.Name = "prxDataTypeTextBox";
            this.prxDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.prxDataTypeTextBox.TabIndex = 37;
            // 
            // prxProtocolTextBox
            // 
            this.prxProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prxProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PrxProtocol", true));
            this.prxProtocolTextBox.Location = new System.Drawing.Point(214, 573);
            this.prxProtocolTextBox.Name = "prxProtocolTextBox";
            this.prxProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.prxProtocolTextBox.TabIndex = 39;
            // 
            // pVTDataTypeTextBox
            // 
            this.pVTDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pVTDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PVTDataType", true));
            this.pVTDataTypeTextBox.Location = new System.Drawing.Point(214, 602);
            this.pVTDataTypeTextBox.Name = "pVTDataTypeTextBox";
            this.pVTDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.pVTDataTypeTextBox.TabIndex = 41;
            // 
            // pVTProtocolTextBox
            // 
            this.pVTProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pVTProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.PVTProtocol", true));
            this.pVTProtocolTextBox.Location = new System.Drawing.Point(214, 631);
            this.pVTProtocolTextBox.Name = "pVTProtocolTextBox";
            this.pVTProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.pVTProtocolTextBox.TabIndex = 43;
            // 
            // rteDataTypeTextBox
            // 
            this.rteDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rteDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.RteDataType", true));
            this.rteDataTypeTextBox.Location = new System.Drawing.Point(214, 660);
            this.rteDataTypeTextBox.Name = "rteDataTypeTextBox";
            this.rteDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.rteDataTypeTextBox.TabIndex = 45;
            // 
            // rteLnkDataTypeTextBox
            // 
            this.rteLnkDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rteLnkDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.RteLnkDataType", true));
            this.rteLnkDataTypeTextBox.Location = new System.Drawing.Point(214, 689);
            this.rteLnkDataTypeTextBox.Name = "rteLnkDataTypeTextBox";
            this.rteLnkDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.rteLnkDataTypeTextBox.TabIndex = 47;
            // 
            // rteProtocolTextBox
            // 
            this.rteProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rteProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.RteProtocol", true));
            this.rteProtocolTextBox.Location = new System.Drawing.Point(214, 718);
            this.rteProtocolTextBox.Name = "rteProtocolTextBox";
            this.rteProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.rteProtocolTextBox.TabIndex = 49;
            // 
            // rteWptDataTypeTextBox
            // 
            this.rteWptDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rteWptDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.RteWptDataType", true));
            this.rteWptDataTypeTextBox.Location = new System.Drawing.Point(214, 747);
            this.rteWptDataTypeTextBox.Name = "rteWptDataTypeTextBox";
            this.rteWptDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.rteWptDataTypeTextBox.TabIndex = 51;
            // 
            // runDataTypeTextBox
            // 
            this.runDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.runDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.RunDataType", true));
            this.runDataTypeTextBox.Location = new System.Drawing.Point(214, 776);
            this.runDataTypeTextBox.Name = "runDataTypeTextBox";
            this.runDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.runDataTypeTextBox.TabIndex = 53;
            // 
            // runProtocolTextBox
            // 
            this.runProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.runProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.RunProtocol", true));
            this.runProtocolTextBox.Location = new System.Drawing.Point(214, 805);
            this.runProtocolTextBox.Name = "runProtocolTextBox";
            this.runProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.runProtocolTextBox.TabIndex = 55;
            // 
            // trkHeaderDataTypeTextBox
            // 
            this.trkHeaderDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trkHeaderDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.TrkHeaderDataType", true));
            this.trkHeaderDataTypeTextBox.Location = new System.Drawing.Point(214, 834);
            this.trkHeaderDataTypeTextBox.Name = "trkHeaderDataTypeTextBox";
            this.trkHeaderDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.trkHeaderDataTypeTextBox.TabIndex = 57;
            // 
            // trkPointDataTypeTextBox
            // 
            this.trkPointDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trkPointDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.TrkPointDataType", true));
            this.trkPointDataTypeTextBox.Location = new System.Drawing.Point(214, 863);
            this.trkPointDataTypeTextBox.Name = "trkPointDataTypeTextBox";
            this.trkPointDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.trkPointDataTypeTextBox.TabIndex = 59;
            // 
            // trkProtocolTextBox
            // 
            this.trkProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trkProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.TrkProtocol", true));
            this.trkProtocolTextBox.Location = new System.Drawing.Point(214, 892);
            this.trkProtocolTextBox.Name = "trkProtocolTextBox";
            this.trkProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.trkProtocolTextBox.TabIndex = 61;
            // 
            // workoutDataTypeTextBox
            // 
            this.workoutDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.workoutDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WorkoutDataType", true));
            this.workoutDataTypeTextBox.Location = new System.Drawing.Point(214, 921);
            this.workoutDataTypeTextBox.Name = "workoutDataTypeTextBox";
            this.workoutDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.workoutDataTypeTextBox.TabIndex = 63;
            // 
            // workoutLimitsDataTypeTextBox
            // 
            this.workoutLimitsDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.workoutLimitsDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WorkoutLimitsDataType", true));
            this.workoutLimitsDataTypeTextBox.Location = new System.Drawing.Point(214, 950);
            this.workoutLimitsDataTypeTextBox.Name = "workoutLimitsDataTypeTextBox";
            this.workoutLimitsDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.workoutLimitsDataTypeTextBox.TabIndex = 65;
            // 
            // workoutLimitsProtocolTextBox
            // 
            this.workoutLimitsProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.workoutLimitsProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WorkoutLimitsProtocol", true));
            this.workoutLimitsProtocolTextBox.Location = new System.Drawing.Point(214, 979);
            this.workoutLimitsProtocolTextBox.Name = "workoutLimitsProtocolTextBox";
            this.workoutLimitsProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.workoutLimitsProtocolTextBox.TabIndex = 67;
            // 
            // workoutOccuranceDataTypeTextBox
            // 
            this.workoutOccuranceDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.workoutOccuranceDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WorkoutOccuranceDataType", true));
            this.workoutOccuranceDataTypeTextBox.Location = new System.Drawing.Point(214, 1008);
            this.workoutOccuranceDataTypeTextBox.Name = "workoutOccuranceDataTypeTextBox";
            this.workoutOccuranceDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.workoutOccuranceDataTypeTextBox.TabIndex = 69;
            // 
            // workoutProtocolTextBox
            // 
            this.workoutProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.workoutProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WorkoutProtocol", true));
            this.workoutProtocolTextBox.Location = new System.Drawing.Point(214, 1037);
            this.workoutProtocolTextBox.Name = "workoutProtocolTextBox";
            this.workoutProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.workoutProtocolTextBox.TabIndex = 71;
            // 
            // wptCategoryDataTypeTextBox
            // 
            this.wptCategoryDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wptCategoryDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WptCategoryDataType", true));
            this.wptCategoryDataTypeTextBox.Location = new System.Drawing.Point(214, 1066);
            this.wptCategoryDataTypeTextBox.Name = "wptCategoryDataTypeTextBox";
            this.wptCategoryDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.wptCategoryDataTypeTextBox.TabIndex = 73;
            // 
            // wptCategoryProtocolTextBox
            // 
            this.wptCategoryProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wptCategoryProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WptCategoryProtocol", true));
            this.wptCategoryProtocolTextBox.Location = new System.Drawing.Point(214, 1095);
            this.wptCategoryProtocolTextBox.Name = "wptCategoryProtocolTextBox";
            this.wptCategoryProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.wptCategoryProtocolTextBox.TabIndex = 75;
            // 
            // wptDataTypeTextBox
            // 
            this.wptDataTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wptDataTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WptDataType", true));
            this.wptDataTypeTextBox.Location = new System.Drawing.Point(214, 1124);
            this.wptDataTypeTextBox.Name = "wptDataTypeTextBox";
            this.wptDataTypeTextBox.Size = new System.Drawing.Size(139, 23);
            this.wptDataTypeTextBox.TabIndex = 77;
            // 
            // wptProtocolTextBox
            // 
            this.wptProtocolTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wptProtocolTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.productDataBindingSource, "ProtocolCapabilities.WptProtocol", true));
            this.wptProtocolTextBox.Location = new System.Drawing.Point(214, 1153);
            this.wptProtocolTextBox.Name = "wptProtocolTextBox";
            this.wptProtocolTextBox.Size = new System.Drawing.Size(139, 23);
            this.wptProtocolTextBox.TabIndex = 79;
            // 
            // GpsInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(452, 535);
            this.Controls.Add(this.myProtocolInformationGroupBox);
            this.Controls.Add(this.myDeviceInfoGroupBox);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "GpsInfoDialog";
            this.Text = "Device Information";
            this.myDeviceInfoGroupBox.ResumeLayout(false);
            this.myDeviceInfoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productDataBindingSource)).EndInit();
            this.myProtocolInformationGroupBox.ResumeLayout(false);
            this.myProtocolInformationGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox myDeviceInfoGroupBox;
        private System.Windows.Forms.TextBox swVersionTextBox;
        private System.Windows.Forms.BindingSource productDataBindingSource;
        private System.Windows.Forms.TextBox productIDTextBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.GroupBox myProtocolInformationGroupBox;
        private System.Windows.Forms.TextBox almDataTypeTextBox;
        private System.Windows.Forms.TextBox almProtocolTextBox;
        private System.Windows.Forms.TextBox cmndProtocolTextBox;
        private System.Windows.Forms.TextBox courseDataTypeTextBox;
        private System.Windows.Forms.TextBox courseLimitsDataTypeTextBox;
        private System.Windows.Forms.TextBox courseLimitsProtocolTextBox;
        private System.Windows.Forms.TextBox coursePointDataTypeTextBox;
        private System.Windows.Forms.TextBox courseProtocolTextBox;
        private System.Windows.Forms.TextBox dateTimeDataTypeTextBox;
        private System.Windows.Forms.TextBox dateTimeProtocolTextBox;
        private System.Windows.Forms.TextBox fitnessUserProfileDataTypeTextBox;
        private System.Windows.Forms.TextBox fitnessUserProfileProtocolTextBox;
        private System.Windows.Forms.TextBox lapDataTypeTextBox;
        private System.Windows.Forms.TextBox lapProtocolTextBox;
        private System.Windows.Forms.TextBox lnkProtocolTextBox;
        private System.Windows.Forms.TextBox physProtocolTextBox;
        private System.Windows.Forms.TextBox positionDataTypeTextBox;
        private System.Windows.Forms.TextBox positionProtocolTextBox;
        private System.Windows.Forms.TextBox prxDataTypeTextBox;
        private System.Windows.Forms.TextBox prxProtocolTextBox;
        private System.Windows.Forms.TextBox pVTDataTypeTextBox;
        private System.Windows.Forms.TextBox pVTProtocolTextBox;
        private System.Windows.Forms.TextBox rteDataTypeTextBox;
        private System.Windows.Forms.TextBox rteLnkDataTypeTextBox;
        private System.Windows.Forms.TextBox rteProtocolTextBox;
        private System.Windows.Forms.TextBox rteWptDataTypeTextBox;
        private System.Windows.Forms.TextBox runDataTypeTextBox;
        private System.Windows.Forms.TextBox runProtocolTextBox;
        private System.Windows.Forms.TextBox trkHeaderDataTypeTextBox;
        private System.Windows.Forms.TextBox trkPointDataTypeTextBox;
        private System.Windows.Forms.TextBox trkProtocolTextBox;
        private System.Windows.Forms.TextBox workoutDataTypeTextBox;
        private System.Windows.Forms.TextBox workoutLimitsDataTypeTextBox;
        private System.Windows.Forms.TextBox workoutLimitsProtocolTextBox;
        private System.Windows.Forms.TextBox workoutOccuranceDataTypeTextBox;
        private System.Windows.Forms.TextBox workoutProtocolTextBox;
        private System.Windows.Forms.TextBox wptCategoryDataTypeTextBox;
        private System.Windows.Forms.TextBox wptCategoryProtocolTextBox;
        private System.Windows.Forms.TextBox wptDataTypeTextBox;
        private System.Windows.Forms.TextBox wptProtocolTextBox;
    }
}
