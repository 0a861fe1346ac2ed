namespace VeldeVan
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.picExit = new System.Windows.Forms.PictureBox();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.chkViewPanel = new System.Windows.Forms.CheckBox();
            this.picLEDLocal = new System.Windows.Forms.PictureBox();
            this.lblUTC = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnResetLookAt = new System.Windows.Forms.Button();
            this.grpLookAt = new System.Windows.Forms.GroupBox();
            this.cmbLookAt = new System.Windows.Forms.ComboBox();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlMove = new System.Windows.Forms.Panel();
            this.pnlSize = new System.Windows.Forms.Panel();
            this.txtFocus = new System.Windows.Forms.TextBox();
            this.pnlRollBack = new System.Windows.Forms.Panel();
            this.picRollBack = new System.Windows.Forms.PictureBox();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpTimeZone = new System.Windows.Forms.GroupBox();
            this.txtTimeZone = new System.Windows.Forms.TextBox();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.grpViewPoint = new System.Windows.Forms.GroupBox();
            this.txtLookTrack = new System.Windows.Forms.TextBox();
            this.txtLookSlice = new System.Windows.Forms.TextBox();
            this.lblViewTrack = new System.Windows.Forms.Label();
            this.lblViewSlice = new System.Windows.Forms.Label();
            this.grpDefaultDisplay = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbDefDispStars = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbDefDispName = new System.Windows.Forms.ComboBox();
            this.chkDefConstellationLine = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbDefDispArea = new System.Windows.Forms.ComboBox();
            this.chkDefConstellation = new System.Windows.Forms.CheckBox();
            this.chkDefBoundary = new System.Windows.Forms.CheckBox();
            this.chkDefCelestial = new System.Windows.Forms.CheckBox();
            this.chkSunrays = new System.Windows.Forms.CheckBox();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.btnSetup = new System.Windows.Forms.Button();
            this.picMove = new System.Windows.Forms.PictureBox();
            this.grpScale = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblZoom = new System.Windows.Forms.Label();
            this.lblLRCenter = new System.Windows.Forms.Label();
            this.lblZoomCenter = new System.Windows.Forms.Label();
            this.lblUDCenter = new System.Windows.Forms.Label();
            this.vsZoom = new System.Windows.Forms.VScrollBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.vsUpDown = new System.Windows.Forms.VScrollBar();
            this.label8 = new System.Windows.Forms.Label();
            this.hsLeftRight = new System.Windows.Forms.HScrollBar();
            this.lblSliceHour = new System.Windows.Forms.Label();
            this.grpDate = new System.Windows.Forms.GroupBox();
            this.rdom = new System.Windows.Forms.RadioButton();
            this.rdoH = new System.Windows.Forms.RadioButton();
            this.rdoD = new System.Windows.Forms.RadioButton();
            this.radM = new System.Windows.Forms.RadioButton();
            this.hsDay = new System.Windows.Forms.HScrollBar();
            this.hsHour = new System.Windows.Forms.HScrollBar();
            this.hsYear = new System.Windows.Forms.HScrollBar();
            this.hsMonth = new System.Windows.Forms.HScrollBar();
            this.hsMinute = new System.Windows.Forms.HScrollBar();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblDay = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHour = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMinute = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.chkMilkyway = new System.Windows.Forms.CheckBox();
            this.lblDispStars = new System.Windows.Forms.Label();
            this.cmbDispStars = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDispName = new System.Windows.Forms.ComboBox();
            this.chkConstellationLine = new System.Windows.Forms.CheckBox();
            this.chkCelestial = new System.Windows.Forms.CheckBox();
            this.lblDispArea = new System.Windows.Forms.Label();
            this.cmbDispArea = new System.Windows.Forms.ComboBox();
            this.chkLight = new System.Windows.Forms.CheckBox();
            this.chkConstellation = new System.Windows.Forms.CheckBox();
            this.chkBoundary = new System.Windows.Forms.CheckBox();
            this.picBody = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLEDLocal)).BeginInit();
            this.grpLookAt.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.pnlRollBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRollBack)).BeginInit();
            this.pnlSetup.SuspendLayout();
            this.grpTimeZone.SuspendLayout();
            this.grpViewPoint.SuspendLayout();
            this.grpDefaultDisplay.SuspendLayout();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMove)).BeginInit();
            this.grpScale.SuspendLayout();
            this.grpDate.SuspendLayout();
            this.grpOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBody)).BeginInit();
            this.SuspendLayout();
            // 
            // picExit
            // 
            this.picExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExit.Location = new System.Drawing.Point(813, 3);
            this.picExit.Name = "picExit";
            this.picExit.Size = new System.Drawing.Size(85, 22);
            this.picExit.TabIndex = 17;
            this.picExit.TabStop = false;
            // 
            // chkAuto
            // 
            this.chkAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAuto.AutoSize = true;
            this.chkAuto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkAuto.ForeColor = System.Drawing.Color.White;
            this.chkAuto.Location = new System.Drawing.Point(746, 9);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(48, 16);
            this.chkAuto.TabIndex = 16;
            this.chkAuto.Text = "自動";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.Visible = false;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // chkViewPanel
            // 
            this.chkViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkViewPanel.AutoSize = true;
            this.chkViewPanel.Checked = true;
            this.chkViewPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkViewPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkViewPanel.ForeColor = System.Drawing.Color.White;
            this.chkViewPanel.Location = new System.Drawing.Point(665, 9);
            this.chkViewPanel.Name = "chkViewPanel";
            this.chkViewPanel.Size = new System.Drawing.Size(75, 16);
            this.chkViewPanel.TabIndex = 15;
            this.chkViewPanel.Text = "ﾊﾟﾈﾙ表示";
            this.chkViewPanel.UseVisualStyleBackColor = true;
            this.chkViewPanel.Visible = false;
            this.chkViewPanel.CheckedChanged += new System.EventHandler(this.chkViewPanel_CheckedChanged);
            // 
            // picLEDLocal
            // 
            this.picLEDLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLEDLocal.Location = new System.Drawing.Point(898, 3);
            this.picLEDLocal.Name = "picLEDLocal";
            this.picLEDLocal.Size = new System.Drawing.Size(286, 40);
            this.picLEDLocal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLEDLocal.TabIndex = 14;
            this.picLEDLocal.TabStop = false;
            // 
            // lblUTC
            // 
            this.lblUTC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUTC.AutoSize = true;
            this.lblUTC.BackColor = System.Drawing.Color.Black;
            this.lblUTC.ForeColor = System.Drawing.Color.White;
            this.lblUTC.Location = new System.Drawing.Point(744, 31);
            this.lblUTC.Name = "lblUTC";
            this.lblUTC.Size = new System.Drawing.Size(71, 12);
            this.lblUTC.TabIndex = 1;
            this.lblUTC.Text = "yyyy/MM/dd";
            this.lblUTC.Visible = false;
            // 
            // btnReset
            // 
            this.btnReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReset.ForeColor = System.Drawing.Color.Black;
            this.btnReset.Location = new System.Drawing.Point(114, 15);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(69, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "時間戻す";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnResetLookAt
            // 
            this.btnResetLookAt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetLookAt.ForeColor = System.Drawing.Color.Black;
            this.btnResetLookAt.Location = new System.Drawing.Point(320, 15);
            this.btnResetLookAt.Name = "btnResetLookAt";
            this.btnResetLookAt.Size = new System.Drawing.Size(69, 23);
            this.btnResetLookAt.TabIndex = 8;
            this.btnResetLookAt.Text = "角度戻す";
            this.btnResetLookAt.UseVisualStyleBackColor = true;
            this.btnResetLookAt.Click += new System.EventHandler(this.btnResetLookAt_Click);
            // 
            // grpLookAt
            // 
            this.grpLookAt.Controls.Add(this.cmbLookAt);
            this.grpLookAt.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.grpLookAt.ForeColor = System.Drawing.Color.White;
            this.grpLookAt.Location = new System.Drawing.Point(481, 5);
            this.grpLookAt.Name = "grpLookAt";
            this.grpLookAt.Size = new System.Drawing.Size(196, 34);
            this.grpLookAt.TabIndex = 9;
            this.grpLookAt.TabStop = false;
            this.grpLookAt.Text = "視点";
            // 
            // cmbLookAt
            // 
            this.cmbLookAt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLookAt.FormattingEnabled = true;
            this.cmbLookAt.Location = new System.Drawing.Point(33, 10);
            this.cmbLookAt.Name = "cmbLookAt";
            this.cmbLookAt.Size = new System.Drawing.Size(157, 20);
            this.cmbLookAt.TabIndex = 44;
            this.cmbLookAt.SelectedIndexChanged += new System.EventHandler(this.cmbLookAt_SelectedIndexChanged);
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.picLEDLocal);
            this.pnlBody.Controls.Add(this.picExit);
            this.pnlBody.Controls.Add(this.pnlMove);
            this.pnlBody.Controls.Add(this.chkAuto);
            this.pnlBody.Controls.Add(this.lblUTC);
            this.pnlBody.Controls.Add(this.pnlSize);
            this.pnlBody.Controls.Add(this.chkViewPanel);
            this.pnlBody.Controls.Add(this.txtFocus);
            this.pnlBody.Controls.Add(this.pnlRollBack);
            this.pnlBody.Controls.Add(this.pnlSetup);
            this.pnlBody.Controls.Add(this.pnlControl);
            this.pnlBody.Controls.Add(this.picBody);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(1187, 480);
            this.pnlBody.TabIndex = 0;
            // 
            // pnlMove
            // 
            this.pnlMove.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pnlMove.Location = new System.Drawing.Point(0, 0);
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(22, 22);
            this.pnlMove.TabIndex = 7;
            this.pnlMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMove_MouseDown);
            this.pnlMove.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlMove_MouseMove);
            this.pnlMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlMove_MouseUp);
            // 
            // pnlSize
            // 
            this.pnlSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pnlSize.Location = new System.Drawing.Point(1162, 454);
            this.pnlSize.Name = "pnlSize";
            this.pnlSize.Size = new System.Drawing.Size(22, 22);
            this.pnlSize.TabIndex = 6;
            this.pnlSize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlSize_MouseDown);
            this.pnlSize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlSize_MouseMove);
            this.pnlSize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlSize_MouseUp);
            // 
            // txtFocus
            // 
            this.txtFocus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFocus.Location = new System.Drawing.Point(21, 90);
            this.txtFocus.Name = "txtFocus";
            this.txtFocus.Size = new System.Drawing.Size(100, 12);
            this.txtFocus.TabIndex = 5;
            // 
            // pnlRollBack
            // 
            this.pnlRollBack.Controls.Add(this.picRollBack);
            this.pnlRollBack.Location = new System.Drawing.Point(548, 209);
            this.pnlRollBack.Name = "pnlRollBack";
            this.pnlRollBack.Size = new System.Drawing.Size(253, 193);
            this.pnlRollBack.TabIndex = 4;
            this.pnlRollBack.Visible = false;
            // 
            // picRollBack
            // 
            this.picRollBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picRollBack.Location = new System.Drawing.Point(0, 0);
            this.picRollBack.Name = "picRollBack";
            this.picRollBack.Size = new System.Drawing.Size(253, 193);
            this.picRollBack.TabIndex = 0;
            this.picRollBack.TabStop = false;
            // 
            // pnlSetup
            // 
            this.pnlSetup.Controls.Add(this.btnCancel);
            this.pnlSetup.Controls.Add(this.btnOK);
            this.pnlSetup.Controls.Add(this.grpTimeZone);
            this.pnlSetup.Controls.Add(this.grpViewPoint);
            this.pnlSetup.Controls.Add(this.grpDefaultDisplay);
            this.pnlSetup.Location = new System.Drawing.Point(126, 209);
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(295, 320);
            this.pnlSetup.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(146, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(62, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpTimeZone
            // 
            this.grpTimeZone.Controls.Add(this.txtTimeZone);
            this.grpTimeZone.Controls.Add(this.cmbTimeZone);
            this.grpTimeZone.ForeColor = System.Drawing.Color.White;
            this.grpTimeZone.Location = new System.Drawing.Point(20, 12);
            this.grpTimeZone.Name = "grpTimeZone";
            this.grpTimeZone.Size = new System.Drawing.Size(253, 60);
            this.grpTimeZone.TabIndex = 3;
            this.grpTimeZone.TabStop = false;
            this.grpTimeZone.Text = "ﾀｲﾑｿﾞｰﾝ";
            // 
            // txtTimeZone
            // 
            this.txtTimeZone.Location = new System.Drawing.Point(207, 25);
            this.txtTimeZone.Name = "txtTimeZone";
            this.txtTimeZone.Size = new System.Drawing.Size(34, 19);
            this.txtTimeZone.TabIndex = 1;
            this.txtTimeZone.Text = "9.0";
            this.txtTimeZone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.FormattingEnabled = true;
            this.cmbTimeZone.Location = new System.Drawing.Point(18, 24);
            this.cmbTimeZone.Name = "cmbTimeZone";
            this.cmbTimeZone.Size = new System.Drawing.Size(183, 20);
            this.cmbTimeZone.TabIndex = 0;
            // 
            // grpViewPoint
            // 
            this.grpViewPoint.Controls.Add(this.txtLookTrack);
            this.grpViewPoint.Controls.Add(this.txtLookSlice);
            this.grpViewPoint.Controls.Add(this.lblViewTrack);
            this.grpViewPoint.Controls.Add(this.lblViewSlice);
            this.grpViewPoint.ForeColor = System.Drawing.Color.White;
            this.grpViewPoint.Location = new System.Drawing.Point(20, 78);
            this.grpViewPoint.Name = "grpViewPoint";
            this.grpViewPoint.Size = new System.Drawing.Size(253, 62);
            this.grpViewPoint.TabIndex = 4;
            this.grpViewPoint.TabStop = false;
            this.grpViewPoint.Text = "観測点";
            // 
            // txtLookTrack
            // 
            this.txtLookTrack.Location = new System.Drawing.Point(197, 34);
            this.txtLookTrack.Name = "txtLookTrack";
            this.txtLookTrack.Size = new System.Drawing.Size(44, 19);
            this.txtLookTrack.TabIndex = 3;
            this.txtLookTrack.Text = "35.0";
            this.txtLookTrack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLookSlice
            // 
            this.txtLookSlice.Location = new System.Drawing.Point(197, 12);
            this.txtLookSlice.Name = "txtLookSlice";
            this.txtLookSlice.Size = new System.Drawing.Size(44, 19);
            this.txtLookSlice.TabIndex = 1;
            this.txtLookSlice.Text = "135.0";
            this.txtLookSlice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblViewTrack
            // 
            this.lblViewTrack.AutoSize = true;
            this.lblViewTrack.Location = new System.Drawing.Point(16, 37);
            this.lblViewTrack.Name = "lblViewTrack";
            this.lblViewTrack.Size = new System.Drawing.Size(161, 12);
            this.lblViewTrack.TabIndex = 2;
            this.lblViewTrack.Text = "緯度:北緯(0<=90)南緯(0>=-90)";
            // 
            // lblViewSlice
            // 
            this.lblViewSlice.AutoSize = true;
            this.lblViewSlice.Location = new System.Drawing.Point(16, 15);
            this.lblViewSlice.Name = "lblViewSlice";
            this.lblViewSlice.Size = new System.Drawing.Size(175, 12);
            this.lblViewSlice.TabIndex = 0;
            this.lblViewSlice.Text = "経度:東経(0<=180),西経(0>=-180)";
            // 
            // grpDefaultDisplay
            // 
            this.grpDefaultDisplay.Controls.Add(this.label12);
            this.grpDefaultDisplay.Controls.Add(this.cmbDefDispStars);
            this.grpDefaultDisplay.Controls.Add(this.label13);
            this.grpDefaultDisplay.Controls.Add(this.cmbDefDispName);
            this.grpDefaultDisplay.Controls.Add(this.chkDefConstellationLine);
            this.grpDefaultDisplay.Controls.Add(this.label14);
            this.grpDefaultDisplay.Controls.Add(this.cmbDefDispArea);
            this.grpDefaultDisplay.Controls.Add(this.chkDefConstellation);
            this.grpDefaultDisplay.Controls.Add(this.chkDefBoundary);
            this.grpDefaultDisplay.Controls.Add(this.chkDefCelestial);
            this.grpDefaultDisplay.Controls.Add(this.chkSunrays);
            this.grpDefaultDisplay.ForeColor = System.Drawing.Color.White;
            this.grpDefaultDisplay.Location = new System.Drawing.Point(20, 146);
            this.grpDefaultDisplay.Name = "grpDefaultDisplay";
            this.grpDefaultDisplay.Size = new System.Drawing.Size(253, 138);
            this.grpDefaultDisplay.TabIndex = 2;
            this.grpDefaultDisplay.TabStop = false;
            this.grpDefaultDisplay.Text = "表示初期値";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(115, 37);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 41;
            this.label12.Text = "星表示";
            // 
            // cmbDefDispStars
            // 
            this.cmbDefDispStars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefDispStars.FormattingEnabled = true;
            this.cmbDefDispStars.Items.AddRange(new object[] {
            "表示しない",
            "１等星まで",
            "２等星まで",
            "３等星まで",
            "４等星まで",
            "５等星まで",
            "６等星まで",
            "全ての星"});
            this.cmbDefDispStars.Location = new System.Drawing.Point(162, 33);
            this.cmbDefDispStars.Name = "cmbDefDispStars";
            this.cmbDefDispStars.Size = new System.Drawing.Size(79, 20);
            this.cmbDefDispStars.TabIndex = 40;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(103, 89);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 39;
            this.label13.Text = "星名表示";
            // 
            // cmbDefDispName
            // 
            this.cmbDefDispName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefDispName.FormattingEnabled = true;
            this.cmbDefDispName.Items.AddRange(new object[] {
            "表示しない",
            "日本語",
            "英語"});
            this.cmbDefDispName.Location = new System.Drawing.Point(162, 85);
            this.cmbDefDispName.Name = "cmbDefDispName";
            this.cmbDefDispName.Size = new System.Drawing.Size(79, 20);
            this.cmbDefDispName.TabIndex = 38;
            // 
            // chkDefConstellationLine
            // 
            this.chkDefConstellationLine.AutoSize = true;
            this.chkDefConstellationLine.Checked = true;
            this.chkDefConstellationLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefConstellationLine.ForeColor = System.Drawing.Color.White;
            this.chkDefConstellationLine.Location = new System.Drawing.Point(31, 89);
            this.chkDefConstellationLine.Name = "chkDefConstellationLine";
            this.chkDefConstellationLine.Size = new System.Drawing.Size(60, 16);
            this.chkDefConstellationLine.TabIndex = 37;
            this.chkDefConstellationLine.Text = "星座線";
            this.chkDefConstellationLine.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(115, 63);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 36;
            this.label14.Text = "表示域";
            // 
            // cmbDefDispArea
            // 
            this.cmbDefDispArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefDispArea.FormattingEnabled = true;
            this.cmbDefDispArea.Items.AddRange(new object[] {
            "背面のみ",
            "前面のみ",
            "全体表示"});
            this.cmbDefDispArea.Location = new System.Drawing.Point(162, 59);
            this.cmbDefDispArea.Name = "cmbDefDispArea";
            this.cmbDefDispArea.Size = new System.Drawing.Size(79, 20);
            this.cmbDefDispArea.TabIndex = 35;
            // 
            // chkDefConstellation
            // 
            this.chkDefConstellation.AutoSize = true;
            this.chkDefConstellation.Checked = true;
            this.chkDefConstellation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefConstellation.ForeColor = System.Drawing.Color.White;
            this.chkDefConstellation.Location = new System.Drawing.Point(31, 67);
            this.chkDefConstellation.Name = "chkDefConstellation";
            this.chkDefConstellation.Size = new System.Drawing.Size(48, 16);
            this.chkDefConstellation.TabIndex = 33;
            this.chkDefConstellation.Text = "星座";
            this.chkDefConstellation.UseVisualStyleBackColor = true;
            // 
            // chkDefBoundary
            // 
            this.chkDefBoundary.AutoSize = true;
            this.chkDefBoundary.Checked = true;
            this.chkDefBoundary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefBoundary.ForeColor = System.Drawing.Color.White;
            this.chkDefBoundary.Location = new System.Drawing.Point(31, 111);
            this.chkDefBoundary.Name = "chkDefBoundary";
            this.chkDefBoundary.Size = new System.Drawing.Size(84, 16);
            this.chkDefBoundary.TabIndex = 34;
            this.chkDefBoundary.Text = "星座境界線";
            this.chkDefBoundary.UseVisualStyleBackColor = true;
            // 
            // chkDefCelestial
            // 
            this.chkDefCelestial.AutoSize = true;
            this.chkDefCelestial.Location = new System.Drawing.Point(31, 45);
            this.chkDefCelestial.Name = "chkDefCelestial";
            this.chkDefCelestial.Size = new System.Drawing.Size(48, 16);
            this.chkDefCelestial.TabIndex = 3;
            this.chkDefCelestial.Text = "天球";
            this.chkDefCelestial.UseVisualStyleBackColor = true;
            // 
            // chkSunrays
            // 
            this.chkSunrays.AutoSize = true;
            this.chkSunrays.Location = new System.Drawing.Point(31, 23);
            this.chkSunrays.Name = "chkSunrays";
            this.chkSunrays.Size = new System.Drawing.Size(60, 16);
            this.chkSunrays.TabIndex = 2;
            this.chkSunrays.Text = "太陽光";
            this.chkSunrays.UseVisualStyleBackColor = true;
            // 
            // pnlControl
            // 
            this.pnlControl.BackColor = System.Drawing.Color.Black;
            this.pnlControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlControl.Controls.Add(this.picHelp);
            this.pnlControl.Controls.Add(this.btnSetup);
            this.pnlControl.Controls.Add(this.picMove);
            this.pnlControl.Controls.Add(this.grpScale);
            this.pnlControl.Controls.Add(this.grpDate);
            this.pnlControl.Controls.Add(this.btnResetLookAt);
            this.pnlControl.Controls.Add(this.btnReset);
            this.pnlControl.Controls.Add(this.grpLookAt);
            this.pnlControl.Controls.Add(this.grpOption);
            this.pnlControl.Location = new System.Drawing.Point(177, 71);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(748, 168);
            this.pnlControl.TabIndex = 2;
            this.pnlControl.DoubleClick += new System.EventHandler(this.pnlControl_DoubleClick);
            // 
            // picHelp
            // 
            this.picHelp.Cursor = System.Windows.Forms.Cursors.Help;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(427, 8);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(38, 33);
            this.picHelp.TabIndex = 38;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetup.ForeColor = System.Drawing.Color.Black;
            this.btnSetup.Location = new System.Drawing.Point(683, 15);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(40, 23);
            this.btnSetup.TabIndex = 37;
            this.btnSetup.Text = "設定";
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // picMove
            // 
            this.picMove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.picMove.Image = ((System.Drawing.Image)(resources.GetObject("picMove.Image")));
            this.picMove.Location = new System.Drawing.Point(3, 3);
            this.picMove.Name = "picMove";
            this.picMove.Size = new System.Drawing.Size(38, 38);
            this.picMove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picMove.TabIndex = 36;
            this.picMove.TabStop = false;
            this.picMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMove_MouseDown);
            this.picMove.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMove_MouseMove);
            this.picMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMove_MouseUp);
            // 
            // grpScale
            // 
            this.grpScale.Controls.Add(this.label11);
            this.grpScale.Controls.Add(this.label2);
            this.grpScale.Controls.Add(this.lblZoom);
            this.grpScale.Controls.Add(this.lblLRCenter);
            this.grpScale.Controls.Add(this.lblZoomCenter);
            this.grpScale.Controls.Add(this.lblUDCenter);
            this.grpScale.Controls.Add(this.vsZoom);
            this.grpScale.Controls.Add(this.label9);
            this.grpScale.Controls.Add(this.label10);
            this.grpScale.Controls.Add(this.vsUpDown);
            this.grpScale.Controls.Add(this.label8);
            this.grpScale.Controls.Add(this.hsLeftRight);
            this.grpScale.Controls.Add(this.lblSliceHour);
            this.grpScale.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.grpScale.ForeColor = System.Drawing.Color.White;
            this.grpScale.Location = new System.Drawing.Point(232, 45);
            this.grpScale.Name = "grpScale";
            this.grpScale.Size = new System.Drawing.Size(243, 116);
            this.grpScale.TabIndex = 35;
            this.grpScale.TabStop = false;
            this.grpScale.Text = "表示位置";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(196, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 43;
            this.label11.Text = "下";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(160, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 42;
            this.label2.Text = "右";
            // 
            // lblZoom
            // 
            this.lblZoom.AutoSize = true;
            this.lblZoom.ForeColor = System.Drawing.Color.White;
            this.lblZoom.Location = new System.Drawing.Point(54, 20);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(32, 12);
            this.lblZoom.TabIndex = 41;
            this.lblZoom.Text = "ｽﾞｰﾑ";
            // 
            // lblLRCenter
            // 
            this.lblLRCenter.AutoSize = true;
            this.lblLRCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLRCenter.ForeColor = System.Drawing.Color.White;
            this.lblLRCenter.Location = new System.Drawing.Point(120, 69);
            this.lblLRCenter.Name = "lblLRCenter";
            this.lblLRCenter.Size = new System.Drawing.Size(13, 12);
            this.lblLRCenter.TabIndex = 39;
            this.lblLRCenter.Text = "V";
            this.lblLRCenter.Click += new System.EventHandler(this.lblLRCenter_Click);
            // 
            // lblZoomCenter
            // 
            this.lblZoomCenter.AutoSize = true;
            this.lblZoomCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblZoomCenter.ForeColor = System.Drawing.Color.White;
            this.lblZoomCenter.Location = new System.Drawing.Point(14, 53);
            this.lblZoomCenter.Name = "lblZoomCenter";
            this.lblZoomCenter.Size = new System.Drawing.Size(11, 12);
            this.lblZoomCenter.TabIndex = 38;
            this.lblZoomCenter.Text = ">";
            this.lblZoomCenter.Click += new System.EventHandler(this.lblZoomCenter_Click);
            // 
            // lblUDCenter
            // 
            this.lblUDCenter.AutoSize = true;
            this.lblUDCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUDCenter.ForeColor = System.Drawing.Color.White;
            this.lblUDCenter.Location = new System.Drawing.Point(200, 54);
            this.lblUDCenter.Name = "lblUDCenter";
            this.lblUDCenter.Size = new System.Drawing.Size(11, 12);
            this.lblUDCenter.TabIndex = 37;
            this.lblUDCenter.Text = ">";
            this.lblUDCenter.Click += new System.EventHandler(this.lblUDCenter_Click);
            // 
            // vsZoom
            // 
            this.vsZoom.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.vsZoom.Location = new System.Drawing.Point(33, 17);
            this.vsZoom.Maximum = 300;
            this.vsZoom.Minimum = 15;
            this.vsZoom.Name = "vsZoom";
            this.vsZoom.Size = new System.Drawing.Size(17, 85);
            this.vsZoom.TabIndex = 24;
            this.vsZoom.Value = 150;
            this.vsZoom.ValueChanged += new System.EventHandler(this.vsZoom_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(14, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 32;
            this.label9.Text = "-";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(14, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 33;
            this.label10.Text = "+";
            // 
            // vsUpDown
            // 
            this.vsUpDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.vsUpDown.LargeChange = 5;
            this.vsUpDown.Location = new System.Drawing.Point(216, 17);
            this.vsUpDown.Name = "vsUpDown";
            this.vsUpDown.Size = new System.Drawing.Size(17, 85);
            this.vsUpDown.TabIndex = 30;
            this.vsUpDown.Value = 50;
            this.vsUpDown.ValueChanged += new System.EventHandler(this.vsUpDown_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(194, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 31;
            this.label8.Text = "上";
            // 
            // hsLeftRight
            // 
            this.hsLeftRight.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hsLeftRight.LargeChange = 5;
            this.hsLeftRight.Location = new System.Drawing.Point(77, 85);
            this.hsLeftRight.Name = "hsLeftRight";
            this.hsLeftRight.Size = new System.Drawing.Size(100, 17);
            this.hsLeftRight.TabIndex = 11;
            this.hsLeftRight.Value = 50;
            this.hsLeftRight.ValueChanged += new System.EventHandler(this.vsUpDown_ValueChanged);
            // 
            // lblSliceHour
            // 
            this.lblSliceHour.AutoSize = true;
            this.lblSliceHour.ForeColor = System.Drawing.Color.White;
            this.lblSliceHour.Location = new System.Drawing.Point(75, 69);
            this.lblSliceHour.Name = "lblSliceHour";
            this.lblSliceHour.Size = new System.Drawing.Size(17, 12);
            this.lblSliceHour.TabIndex = 11;
            this.lblSliceHour.Text = "左";
            // 
            // grpDate
            // 
            this.grpDate.Controls.Add(this.rdom);
            this.grpDate.Controls.Add(this.rdoH);
            this.grpDate.Controls.Add(this.rdoD);
            this.grpDate.Controls.Add(this.radM);
            this.grpDate.Controls.Add(this.hsDay);
            this.grpDate.Controls.Add(this.hsHour);
            this.grpDate.Controls.Add(this.hsYear);
            this.grpDate.Controls.Add(this.hsMonth);
            this.grpDate.Controls.Add(this.hsMinute);
            this.grpDate.Controls.Add(this.lblYear);
            this.grpDate.Controls.Add(this.lblMonth);
            this.grpDate.Controls.Add(this.lblDay);
            this.grpDate.Controls.Add(this.label1);
            this.grpDate.Controls.Add(this.lblHour);
            this.grpDate.Controls.Add(this.label4);
            this.grpDate.Controls.Add(this.lblMinute);
            this.grpDate.Controls.Add(this.label5);
            this.grpDate.Controls.Add(this.label7);
            this.grpDate.Controls.Add(this.label6);
            this.grpDate.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.grpDate.ForeColor = System.Drawing.Color.White;
            this.grpDate.Location = new System.Drawing.Point(8, 45);
            this.grpDate.Name = "grpDate";
            this.grpDate.Size = new System.Drawing.Size(218, 116);
            this.grpDate.TabIndex = 34;
            this.grpDate.TabStop = false;
            this.grpDate.Text = "ﾛｰｶﾙ日時";
            // 
            // rdom
            // 
            this.rdom.AutoSize = true;
            this.rdom.ForeColor = System.Drawing.Color.White;
            this.rdom.Location = new System.Drawing.Point(15, 90);
            this.rdom.Name = "rdom";
            this.rdom.Size = new System.Drawing.Size(14, 13);
            this.rdom.TabIndex = 33;
            this.rdom.UseVisualStyleBackColor = true;
            // 
            // rdoH
            // 
            this.rdoH.AutoSize = true;
            this.rdoH.ForeColor = System.Drawing.Color.White;
            this.rdoH.Location = new System.Drawing.Point(15, 71);
            this.rdoH.Name = "rdoH";
            this.rdoH.Size = new System.Drawing.Size(14, 13);
            this.rdoH.TabIndex = 32;
            this.rdoH.UseVisualStyleBackColor = true;
            // 
            // rdoD
            // 
            this.rdoD.AutoSize = true;
            this.rdoD.ForeColor = System.Drawing.Color.White;
            this.rdoD.Location = new System.Drawing.Point(15, 52);
            this.rdoD.Name = "rdoD";
            this.rdoD.Size = new System.Drawing.Size(14, 13);
            this.rdoD.TabIndex = 31;
            this.rdoD.UseVisualStyleBackColor = true;
            // 
            // radM
            // 
            this.radM.AutoSize = true;
            this.radM.ForeColor = System.Drawing.Color.White;
            this.radM.Location = new System.Drawing.Point(15, 33);
            this.radM.Name = "radM";
            this.radM.Size = new System.Drawing.Size(14, 13);
            this.radM.TabIndex = 30;
            this.radM.UseVisualStyleBackColor = true;
            // 
            // hsDay
            // 
            this.hsDay.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hsDay.Location = new System.Drawing.Point(73, 52);
            this.hsDay.Maximum = 100000;
            this.hsDay.Minimum = -100000;
            this.hsDay.Name = "hsDay";
            this.hsDay.Size = new System.Drawing.Size(134, 17);
            this.hsDay.TabIndex = 0;
            this.hsDay.ValueChanged += new System.EventHandler(this.hsDay_ValueChanged);
            // 
            // hsHour
            // 
            this.hsHour.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hsHour.Location = new System.Drawing.Point(73, 71);
            this.hsHour.Maximum = 100000;
            this.hsHour.Minimum = -100000;
            this.hsHour.Name = "hsHour";
            this.hsHour.Size = new System.Drawing.Size(134, 17);
            this.hsHour.TabIndex = 3;
            this.hsHour.ValueChanged += new System.EventHandler(this.hsHour_ValueChanged);
            // 
            // hsYear
            // 
            this.hsYear.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hsYear.Location = new System.Drawing.Point(73, 14);
            this.hsYear.Maximum = 1000;
            this.hsYear.Minimum = -1000;
            this.hsYear.Name = "hsYear";
            this.hsYear.Size = new System.Drawing.Size(134, 17);
            this.hsYear.TabIndex = 4;
            this.hsYear.ValueChanged += new System.EventHandler(this.hsYear_ValueChanged);
            // 
            // hsMonth
            // 
            this.hsMonth.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hsMonth.Location = new System.Drawing.Point(73, 33);
            this.hsMonth.Maximum = 1000;
            this.hsMonth.Minimum = -1000;
            this.hsMonth.Name = "hsMonth";
            this.hsMonth.Size = new System.Drawing.Size(134, 17);
            this.hsMonth.TabIndex = 5;
            this.hsMonth.ValueChanged += new System.EventHandler(this.hsMonth_ValueChanged);
            // 
            // hsMinute
            // 
            this.hsMinute.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hsMinute.Location = new System.Drawing.Point(73, 90);
            this.hsMinute.Maximum = 100000;
            this.hsMinute.Minimum = -100000;
            this.hsMinute.Name = "hsMinute";
            this.hsMinute.Size = new System.Drawing.Size(134, 17);
            this.hsMinute.TabIndex = 6;
            this.hsMinute.ValueChanged += new System.EventHandler(this.hsMinute_ValueChanged);
            // 
            // lblYear
            // 
            this.lblYear.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblYear.ForeColor = System.Drawing.Color.White;
            this.lblYear.Location = new System.Drawing.Point(15, 16);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(37, 16);
            this.lblYear.TabIndex = 16;
            this.lblYear.Text = "Year";
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMonth
            // 
            this.lblMonth.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblMonth.ForeColor = System.Drawing.Color.White;
            this.lblMonth.Location = new System.Drawing.Point(16, 35);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(36, 12);
            this.lblMonth.TabIndex = 17;
            this.lblMonth.Text = "01";
            this.lblMonth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDay
            // 
            this.lblDay.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblDay.ForeColor = System.Drawing.Color.White;
            this.lblDay.Location = new System.Drawing.Point(16, 54);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(36, 12);
            this.lblDay.TabIndex = 18;
            this.lblDay.Text = "31";
            this.lblDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(51, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "分";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHour
            // 
            this.lblHour.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblHour.ForeColor = System.Drawing.Color.White;
            this.lblHour.Location = new System.Drawing.Point(16, 73);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(36, 12);
            this.lblHour.TabIndex = 19;
            this.lblHour.Text = "24";
            this.lblHour.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(51, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 17);
            this.label4.TabIndex = 28;
            this.label4.Text = "時";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinute
            // 
            this.lblMinute.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblMinute.ForeColor = System.Drawing.Color.White;
            this.lblMinute.Location = new System.Drawing.Point(16, 92);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(36, 12);
            this.lblMinute.TabIndex = 20;
            this.lblMinute.Text = "60";
            this.lblMinute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(51, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 17);
            this.label5.TabIndex = 27;
            this.label5.Text = "日";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(51, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 17);
            this.label7.TabIndex = 25;
            this.label7.Text = "年";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(51, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 17);
            this.label6.TabIndex = 26;
            this.label6.Text = "月";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpOption
            // 
            this.grpOption.Controls.Add(this.chkMilkyway);
            this.grpOption.Controls.Add(this.lblDispStars);
            this.grpOption.Controls.Add(this.cmbDispStars);
            this.grpOption.Controls.Add(this.label3);
            this.grpOption.Controls.Add(this.cmbDispName);
            this.grpOption.Controls.Add(this.chkConstellationLine);
            this.grpOption.Controls.Add(this.chkCelestial);
            this.grpOption.Controls.Add(this.lblDispArea);
            this.grpOption.Controls.Add(this.cmbDispArea);
            this.grpOption.Controls.Add(this.chkLight);
            this.grpOption.Controls.Add(this.chkConstellation);
            this.grpOption.Controls.Add(this.chkBoundary);
            this.grpOption.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.grpOption.ForeColor = System.Drawing.Color.White;
            this.grpOption.Location = new System.Drawing.Point(481, 46);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(251, 116);
            this.grpOption.TabIndex = 23;
            this.grpOption.TabStop = false;
            this.grpOption.Text = "表示";
            // 
            // chkMilkyway
            // 
            this.chkMilkyway.AutoSize = true;
            this.chkMilkyway.ForeColor = System.Drawing.Color.White;
            this.chkMilkyway.Location = new System.Drawing.Point(154, 90);
            this.chkMilkyway.Name = "chkMilkyway";
            this.chkMilkyway.Size = new System.Drawing.Size(58, 16);
            this.chkMilkyway.TabIndex = 33;
            this.chkMilkyway.Text = "天の川";
            this.chkMilkyway.UseVisualStyleBackColor = true;
            this.chkMilkyway.CheckedChanged += new System.EventHandler(this.chkMilkyway_CheckedChanged);
            // 
            // lblDispStars
            // 
            this.lblDispStars.AutoSize = true;
            this.lblDispStars.ForeColor = System.Drawing.Color.White;
            this.lblDispStars.Location = new System.Drawing.Point(107, 16);
            this.lblDispStars.Name = "lblDispStars";
            this.lblDispStars.Size = new System.Drawing.Size(41, 12);
            this.lblDispStars.TabIndex = 32;
            this.lblDispStars.Text = "星表示";
            // 
            // cmbDispStars
            // 
            this.cmbDispStars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDispStars.FormattingEnabled = true;
            this.cmbDispStars.Items.AddRange(new object[] {
            "表示しない",
            "１等星まで",
            "２等星まで",
            "３等星まで",
            "４等星まで",
            "５等星まで",
            "６等星まで",
            "全ての星"});
            this.cmbDispStars.Location = new System.Drawing.Point(154, 12);
            this.cmbDispStars.Name = "cmbDispStars";
            this.cmbDispStars.Size = new System.Drawing.Size(79, 20);
            this.cmbDispStars.TabIndex = 31;
            this.cmbDispStars.SelectedIndexChanged += new System.EventHandler(this.cmbDispStars_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(95, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 30;
            this.label3.Text = "星名表示";
            // 
            // cmbDispName
            // 
            this.cmbDispName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDispName.FormattingEnabled = true;
            this.cmbDispName.Items.AddRange(new object[] {
            "表示しない",
            "日本語",
            "英語"});
            this.cmbDispName.Location = new System.Drawing.Point(154, 64);
            this.cmbDispName.Name = "cmbDispName";
            this.cmbDispName.Size = new System.Drawing.Size(79, 20);
            this.cmbDispName.TabIndex = 29;
            this.cmbDispName.SelectedIndexChanged += new System.EventHandler(this.cmbDispName_SelectedIndexChanged);
            // 
            // chkConstellationLine
            // 
            this.chkConstellationLine.AutoSize = true;
            this.chkConstellationLine.Checked = true;
            this.chkConstellationLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConstellationLine.ForeColor = System.Drawing.Color.White;
            this.chkConstellationLine.Location = new System.Drawing.Point(15, 72);
            this.chkConstellationLine.Name = "chkConstellationLine";
            this.chkConstellationLine.Size = new System.Drawing.Size(60, 16);
            this.chkConstellationLine.TabIndex = 26;
            this.chkConstellationLine.Text = "星座線";
            this.chkConstellationLine.UseVisualStyleBackColor = true;
            this.chkConstellationLine.CheckedChanged += new System.EventHandler(this.chkConstellationLine_CheckedChanged);
            // 
            // chkCelestial
            // 
            this.chkCelestial.AutoSize = true;
            this.chkCelestial.Checked = true;
            this.chkCelestial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCelestial.ForeColor = System.Drawing.Color.White;
            this.chkCelestial.Location = new System.Drawing.Point(15, 36);
            this.chkCelestial.Name = "chkCelestial";
            this.chkCelestial.Size = new System.Drawing.Size(48, 16);
            this.chkCelestial.TabIndex = 25;
            this.chkCelestial.Text = "天球";
            this.chkCelestial.UseVisualStyleBackColor = true;
            this.chkCelestial.CheckedChanged += new System.EventHandler(this.chkCelestial_CheckedChanged);
            // 
            // lblDispArea
            // 
            this.lblDispArea.AutoSize = true;
            this.lblDispArea.ForeColor = System.Drawing.Color.White;
            this.lblDispArea.Location = new System.Drawing.Point(107, 42);
            this.lblDispArea.Name = "lblDispArea";
            this.lblDispArea.Size = new System.Drawing.Size(41, 12);
            this.lblDispArea.TabIndex = 24;
            this.lblDispArea.Text = "表示域";
            // 
            // cmbDispArea
            // 
            this.cmbDispArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDispArea.FormattingEnabled = true;
            this.cmbDispArea.Items.AddRange(new object[] {
            "背面のみ",
            "前面のみ",
            "全体表示"});
            this.cmbDispArea.Location = new System.Drawing.Point(154, 38);
            this.cmbDispArea.Name = "cmbDispArea";
            this.cmbDispArea.Size = new System.Drawing.Size(79, 20);
            this.cmbDispArea.TabIndex = 16;
            this.cmbDispArea.SelectedIndexChanged += new System.EventHandler(this.cmbCelestial_SelectedIndexChanged);
            // 
            // chkLight
            // 
            this.chkLight.AutoSize = true;
            this.chkLight.ForeColor = System.Drawing.Color.White;
            this.chkLight.Location = new System.Drawing.Point(15, 18);
            this.chkLight.Name = "chkLight";
            this.chkLight.Size = new System.Drawing.Size(60, 16);
            this.chkLight.TabIndex = 10;
            this.chkLight.Text = "太陽光";
            this.chkLight.UseVisualStyleBackColor = true;
            this.chkLight.CheckedChanged += new System.EventHandler(this.chkLight_CheckedChanged);
            // 
            // chkConstellation
            // 
            this.chkConstellation.AutoSize = true;
            this.chkConstellation.Checked = true;
            this.chkConstellation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConstellation.ForeColor = System.Drawing.Color.White;
            this.chkConstellation.Location = new System.Drawing.Point(15, 54);
            this.chkConstellation.Name = "chkConstellation";
            this.chkConstellation.Size = new System.Drawing.Size(48, 16);
            this.chkConstellation.TabIndex = 14;
            this.chkConstellation.Text = "星座";
            this.chkConstellation.UseVisualStyleBackColor = true;
            this.chkConstellation.CheckedChanged += new System.EventHandler(this.chkCelestial_CheckedChanged);
            // 
            // chkBoundary
            // 
            this.chkBoundary.AutoSize = true;
            this.chkBoundary.Checked = true;
            this.chkBoundary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoundary.ForeColor = System.Drawing.Color.White;
            this.chkBoundary.Location = new System.Drawing.Point(15, 90);
            this.chkBoundary.Name = "chkBoundary";
            this.chkBoundary.Size = new System.Drawing.Size(84, 16);
            this.chkBoundary.TabIndex = 15;
            this.chkBoundary.Text = "星座境界線";
            this.chkBoundary.UseVisualStyleBackColor = true;
            this.chkBoundary.CheckedChanged += new System.EventHandler(this.chkCelestial_CheckedChanged);
            // 
            // picBody
            // 
            this.picBody.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.picBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBody.Location = new System.Drawing.Point(0, 0);
            this.picBody.Name = "picBody";
            this.picBody.Size = new System.Drawing.Size(1187, 480);
            this.picBody.TabIndex = 1;
            this.picBody.TabStop = false;
            this.picBody.DoubleClick += new System.EventHandler(this.picBody_DoubleClick);
            this.picBody.Resize += new System.EventHandler(this.picBody_Resize);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 50;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 10;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1187, 480);
            this.Controls.Add(this.pnlBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "frmMain";
            this.Text = "iSp";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLEDLocal)).EndInit();
            this.grpLookAt.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.pnlRollBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRollBack)).EndInit();
            this.pnlSetup.ResumeLayout(false);
            this.grpTimeZone.ResumeLayout(false);
            this.grpTimeZone.PerformLayout();
            this.grpViewPoint.ResumeLayout(false);
            this.grpViewPoint.PerformLayout();
            this.grpDefaultDisplay.ResumeLayout(false);
            this.grpDefaultDisplay.PerformLayout();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMove)).EndInit();
            this.grpScale.ResumeLayout(false);
            this.grpScale.PerformLayout();
            this.grpDate.ResumeLayout(false);
            this.grpDate.PerformLayout();
            this.grpOption.ResumeLayout(false);
            this.grpOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBody)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.PictureBox picBody;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.HScrollBar hsDay;
        private System.Windows.Forms.Label lblUTC;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.HScrollBar hsHour;
        private System.Windows.Forms.HScrollBar hsYear;
        private System.Windows.Forms.HScrollBar hsMinute;
        private System.Windows.Forms.HScrollBar hsMonth;
        private System.Windows.Forms.Button btnResetLookAt;
        private System.Windows.Forms.GroupBox grpLookAt;
        private System.Windows.Forms.CheckBox chkLight;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblSliceHour;
        private System.Windows.Forms.HScrollBar hsLeftRight;
        private System.Windows.Forms.CheckBox chkBoundary;
        private System.Windows.Forms.CheckBox chkConstellation;
        private System.Windows.Forms.PictureBox picLEDLocal;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblMinute;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.ComboBox cmbDispArea;
        private System.Windows.Forms.Label lblDispArea;
        private System.Windows.Forms.CheckBox chkCelestial;
        private System.Windows.Forms.CheckBox chkConstellationLine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDispName;
        private System.Windows.Forms.Label lblDispStars;
        private System.Windows.Forms.ComboBox cmbDispStars;
        private System.Windows.Forms.VScrollBar vsZoom;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.VScrollBar vsUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpScale;
        private System.Windows.Forms.GroupBox grpDate;
        private System.Windows.Forms.CheckBox chkViewPanel;
        private System.Windows.Forms.Label lblUDCenter;
        private System.Windows.Forms.Label lblZoomCenter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblZoom;
        private System.Windows.Forms.Label lblLRCenter;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.GroupBox grpDefaultDisplay;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbDefDispStars;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbDefDispName;
        private System.Windows.Forms.CheckBox chkDefConstellationLine;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbDefDispArea;
        private System.Windows.Forms.CheckBox chkDefConstellation;
        private System.Windows.Forms.CheckBox chkDefBoundary;
        private System.Windows.Forms.CheckBox chkDefCelestial;
        private System.Windows.Forms.CheckBox chkSunrays;
        private System.Windows.Forms.GroupBox grpTimeZone;
        private System.Windows.Forms.TextBox txtTimeZone;
        private System.Windows.Forms.ComboBox cmbTimeZone;
        private System.Windows.Forms.GroupBox grpViewPoint;
        private System.Windows.Forms.TextBox txtLookTrack;
        private System.Windows.Forms.TextBox txtLookSlice;
        private System.Windows.Forms.Label lblViewTrack;
        private System.Windows.Forms.Label lblViewSlice;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Panel pnlRollBack;
        private System.Windows.Forms.PictureBox picRollBack;
        private System.Windows.Forms.PictureBox picMove;
        private System.Windows.Forms.Button btnSetup;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.PictureBox picExit;
        private System.Windows.Forms.CheckBox chkMilkyway;
        private System.Windows.Forms.RadioButton rdom;
        private System.Windows.Forms.RadioButton rdoH;
        private System.Windows.Forms.RadioButton rdoD;
        private System.Windows.Forms.RadioButton radM;
        private System.Windows.Forms.ComboBox cmbLookAt;
        private System.Windows.Forms.TextBox txtFocus;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.Panel pnlSize;
        private System.Windows.Forms.Panel pnlMove;
    }
}
