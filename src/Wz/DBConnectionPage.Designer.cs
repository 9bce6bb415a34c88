namespace PreAgentUpgradeChecker.Wz
{
    partial class DBConnectionPage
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
            this.components = new System.ComponentModel.Container();

            System.Windows.Forms.TableLayoutPanel staticContentPnl = new System.Windows.Forms.TableLayoutPanel();
            this.textHost = new System.Windows.Forms.TextBox();
            this.staticServer = new System.Windows.Forms.Label();
            this.checkUsePassthrough = new System.Windows.Forms.CheckBox();
            this.staticUsername = new System.Windows.Forms.Label();
            this.staticPassword = new System.Windows.Forms.Label();
            this.textUsername = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.mLabelCapsLock = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mStatusLink = new System.Windows.Forms.LinkLabel();
            this.mStatus = new System.Windows.Forms.Label();
            this.dsnComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dbPasswordText = new System.Windows.Forms.TextBox();
            this.dbUserNameText = new System.Windows.Forms.TextBox();
            this.winRadioButton = new System.Windows.Forms.RadioButton();
            this.vcRadioButton = new System.Windows.Forms.RadioButton();
            this.userRadioButton = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mWait = new VpxClientCommon.ImageAnimator();
            staticContentPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticContentPnl
            // 
            staticContentPnl.AutoSize = true;
            staticContentPnl.ColumnCount = 4;
            staticContentPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.Controls.Add(this.textHost, 2, 3);
            staticContentPnl.Controls.Add(this.staticServer, 1, 3);
            staticContentPnl.Controls.Add(this.checkUsePassthrough, 2, 8);
            staticContentPnl.Controls.Add(this.staticUsername, 1, 4);
            staticContentPnl.Controls.Add(this.staticPassword, 1, 5);
            staticContentPnl.Controls.Add(this.textUsername, 2, 4);
            staticContentPnl.Controls.Add(this.textPassword, 2, 5);
            staticContentPnl.Controls.Add(this.mLabelCapsLock, 2, 6);
            staticContentPnl.Controls.Add(this.label1, 0, 2);
            staticContentPnl.Location = new System.Drawing.Point(0, 48);
            staticContentPnl.Name = "staticContentPnl";
            staticContentPnl.RowCount = 9;
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            staticContentPnl.Size = new System.Drawing.Size(200, 100);
            staticContentPnl.TabIndex = 0;
            // 
            // textHost
            // 
            this.textHost.Location = new System.Drawing.Point(43, 63);
            this.textHost.Name = "textHost";
            this.textHost.Size = new System.Drawing.Size(14, 20);
            this.textHost.TabIndex = 47;
            this.textHost.Text = "VMware VirtualCenter";
            // 
            // staticServer
            // 
            this.staticServer.AutoSize = true;
            this.staticServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.staticServer.Location = new System.Drawing.Point(23, 65);
            this.staticServer.Margin = new System.Windows.Forms.Padding(3, 5, 20, 3);
            this.staticServer.Name = "staticServer";
            this.staticServer.Size = new System.Drawing.Size(1, 12);
            this.staticServer.TabIndex = 46;
            this.staticServer.Text = "DSN:";
            // 
            // checkUsePassthrough
            // 
            this.checkUsePassthrough.AutoSize = true;
            this.checkUsePassthrough.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkUsePassthrough.Location = new System.Drawing.Point(43, 163);
            this.checkUsePassthrough.Name = "checkUsePassthrough";
            this.checkUsePassthrough.Size = new System.Drawing.Size(14, 14);
            this.checkUsePassthrough.TabIndex = 45;
            this.checkUsePassthrough.Text = "Use &Windows session credentials";
            this.checkUsePassthrough.UseVisualStyleBackColor = true;
            // 
            // staticUsername
            // 
            this.staticUsername.AutoSize = true;
            this.staticUsername.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.staticUsername.Location = new System.Drawing.Point(23, 85);
            this.staticUsername.Margin = new System.Windows.Forms.Padding(3, 5, 20, 3);
            this.staticUsername.Name = "staticUsername";
            this.staticUsername.Size = new System.Drawing.Size(1, 12);
            this.staticUsername.TabIndex = 25;
            this.staticUsername.Text = "&User name:";
            // 
            // staticPassword
            // 
            this.staticPassword.AutoSize = true;
            this.staticPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.staticPassword.Location = new System.Drawing.Point(23, 105);
            this.staticPassword.Margin = new System.Windows.Forms.Padding(3, 5, 20, 3);
            this.staticPassword.Name = "staticPassword";
            this.staticPassword.Size = new System.Drawing.Size(1, 12);
            this.staticPassword.TabIndex = 27;
            this.staticPassword.Text = "&Password:";
            // 
            // textUsername
            // 
            this.textUsername.Location = new System.Drawing.Point(43, 83);
            this.textUsername.Name = "textUsername";
            this.textUsername.Size = new System.Drawing.Size(14, 20);
            this.textUsername.TabIndex = 26;
            // 
            // textPassword
            // 
            this.textPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textPassword.Location = new System.Drawing.Point(43, 103);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(14, 20);
            this.textPassword.TabIndex = 28;
            // 
            // mLabelCapsLock
            // 
            this.mLabelCapsLock.AutoSize = true;
            this.mLabelCapsLock.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mLabelCapsLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mLabelCapsLock.Location = new System.Drawing.Point(43, 120);
            this.mLabelCapsLock.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.mLabelCapsLock.Name = "mLabelCapsLock";
            this.mLabelCapsLock.Size = new System.Drawing.Size(14, 17);
            this.mLabelCapsLock.TabIndex = 40;
            this.mLabelCapsLock.Text = "Warning: CAPS LOCK is on";
            this.mLabelCapsLock.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            staticContentPnl.SetColumnSpan(this.label1, 4);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(20, 45);
            this.label1.Margin = new System.Windows.Forms.Padding(20, 5, 20, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 5);
            this.label1.TabIndex = 49;
            this.label1.Text = "Please enter the ODBC DSN for the database you would like to connect to.  You may" +
                " either use a database user name and password, or your windows credentials to lo" +
                "gin.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PreAgentUpgradeChecker.Images.Misc_LoginSplash;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.TabIndex = 50;
            this.pictureBox1.TabStop = false;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // mStatusLink
            // 
            this.mStatusLink.AutoSize = true;
            this.mStatusLink.LinkColor = System.Drawing.Color.Red;
            this.mStatusLink.Location = new System.Drawing.Point(105, 217);
            this.mStatusLink.Name = "mStatusLink";
            this.mStatusLink.Size = new System.Drawing.Size(80, 13);
            this.mStatusLink.TabIndex = 58;
            this.mStatusLink.TabStop = true;
            this.mStatusLink.Text = "Show Message";
            this.mStatusLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mStatusLink_LinkClicked);
            // 
            // mStatus
            // 
            this.mStatus.AutoSize = true;
            this.mStatus.Location = new System.Drawing.Point(105, 241);
            this.mStatus.Name = "mStatus";
            this.mStatus.Size = new System.Drawing.Size(96, 13);
            this.mStatus.TabIndex = 56;
            this.mStatus.Text = "This has the status";
            // 
            // dsnComboBox
            // 
            this.dsnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dsnComboBox.FormattingEnabled = true;
            this.dsnComboBox.Location = new System.Drawing.Point(108, 36);
            this.dsnComboBox.Name = "dsnComboBox";
            this.dsnComboBox.Size = new System.Drawing.Size(176, 21);
            this.dsnComboBox.TabIndex = 57;
            this.dsnComboBox.SelectedIndexChanged += new System.EventHandler(this.dsnComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(105, 122);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "Warning: CAPS LOCK is on";
            this.label5.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(10, 100);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 5, 20, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "&Password:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(10, 67);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 5, 20, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "&User name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(10, 39);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 5, 20, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "DSN:";
            // 
            // dbPasswordText
            // 
            this.dbPasswordText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dbPasswordText.Location = new System.Drawing.Point(108, 93);
            this.dbPasswordText.Name = "dbPasswordText";
            this.dbPasswordText.PasswordChar = '*';
            this.dbPasswordText.Size = new System.Drawing.Size(176, 20);
            this.dbPasswordText.TabIndex = 28;
            this.dbPasswordText.TextChanged += new System.EventHandler(this.dbPasswordText_TextChanged);
            // 
            // dbUserNameText
            // 
            this.dbUserNameText.Location = new System.Drawing.Point(108, 64);
            this.dbUserNameText.Name = "dbUserNameText";
            this.dbUserNameText.Size = new System.Drawing.Size(176, 20);
            this.dbUserNameText.TabIndex = 26;
            this.dbUserNameText.TextChanged += new System.EventHandler(this.dbUserNameText_TextChanged);
            // 
            // winRadioButton
            // 
            this.winRadioButton.AutoSize = true;
            this.winRadioButton.Location = new System.Drawing.Point(108, 164);
            this.winRadioButton.Name = "winRadioButton";
            this.winRadioButton.Size = new System.Drawing.Size(146, 17);
            this.winRadioButton.TabIndex = 52;
            this.winRadioButton.Text = "Use Windows Credentials";
            this.winRadioButton.UseVisualStyleBackColor = true;
            // 
            // vcRadioButton
            // 
            this.vcRadioButton.AutoSize = true;
            this.vcRadioButton.Location = new System.Drawing.Point(108, 141);
            this.vcRadioButton.Name = "vcRadioButton";
            this.vcRadioButton.Size = new System.Drawing.Size(165, 17);
            this.vcRadioButton.TabIndex = 53;
            this.vcRadioButton.Text = "Use Virtual Center Credentials";
            this.vcRadioButton.UseVisualStyleBackColor = true;
            // 
            // userRadioButton
            // 
            this.userRadioButton.AutoSize = true;
            this.userRadioButton.Location = new System.Drawing.Point(108, 187);
            this.userRadioButton.Name = "userRadioButton";
            this.userRadioButton.Size = new System.Drawing.Size(101, 17);
            this.userRadioButton.TabIndex = 54;
            this.userRadioButton.Text = "User credentials";
            this.userRadioButton.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(293, 13);
            this.label6.TabIndex = 59;
            this.label6.Text = "Please select the ODBC DSN you would want to connect to.";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mWait);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.userRadioButton);
            this.panel1.Controls.Add(this.mStatus);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.winRadioButton);
            this.panel1.Controls.Add(this.vcRadioButton);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.dsnComboBox);
            this.panel1.Controls.Add(this.mStatusLink);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dbUserNameText);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dbPasswordText);
            this.panel1.Location = new System.Drawing.Point(23, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(629, 369);
            this.panel1.TabIndex = 60;
            // 
            // mWait
            // 
            this.mWait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); ;
            this.mWait.DitherOffset = 1;
            this.mWait.FrameWidth = 16;
            this.mWait.Image = global::PreAgentUpgradeChecker.Images.Misc_Spinner;
            this.mWait.Location = new System.Drawing.Point(84, 241);
            this.mWait.Name = "mWait";
            this.mWait.NumFrames = 7;
            this.mWait.Size = new System.Drawing.Size(15, 12);
            this.mWait.TabIndex = 60;
            this.mWait.TimerInterval = 100;
            this.mWait.Visible = false;
            // 
            // DBConnectionPage
            // 
            this.AutoSize = true;
            this.Controls.Add(this.panel1);
            this.Name = "DBConnectionPage";
            this.Size = new System.Drawing.Size(661, 399);
            staticContentPnl.ResumeLayout(false);
            staticContentPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ErrorProvider _errorProvider;
        private System.Windows.Forms.TextBox textHost;
        private System.Windows.Forms.Label staticServer;
        private System.Windows.Forms.CheckBox checkUsePassthrough;
        private System.Windows.Forms.Label staticUsername;
        private System.Windows.Forms.Label staticPassword;
        private System.Windows.Forms.TextBox textUsername;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label mLabelCapsLock;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton userRadioButton;
        private System.Windows.Forms.RadioButton vcRadioButton;
        private System.Windows.Forms.RadioButton winRadioButton;
        private System.Windows.Forms.TextBox dbUserNameText;
        private System.Windows.Forms.TextBox dbPasswordText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox dsnComboBox;
        private System.Windows.Forms.Label mStatus;
        private System.Windows.Forms.LinkLabel mStatusLink;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private VpxClientCommon.ImageAnimator mWait;
     }
}
