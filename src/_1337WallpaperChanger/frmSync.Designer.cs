namespace _1337WallpaperChanger
{
    partial class frmSync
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
            this.chkl_local = new System.Windows.Forms.CheckedListBox();
            this.chkl_remote = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txt_RemotePath = new System.Windows.Forms.TextBox();
            this.txt_FTPPassword = new System.Windows.Forms.TextBox();
            this.txt_FTPUsername = new System.Windows.Forms.TextBox();
            this.txt_Host = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // chkl_local
            // 
            this.chkl_local.CheckOnClick = true;
            this.chkl_local.FormattingEnabled = true;
            this.chkl_local.Location = new System.Drawing.Point(12, 133);
            this.chkl_local.Name = "chkl_local";
            this.chkl_local.Size = new System.Drawing.Size(191, 259);
            this.chkl_local.TabIndex = 0;
            this.toolTip1.SetToolTip(this.chkl_local, "Check the folders that should be uploaded to the FTP");
            // 
            // chkl_remote
            // 
            this.chkl_remote.CheckOnClick = true;
            this.chkl_remote.FormattingEnabled = true;
            this.chkl_remote.Location = new System.Drawing.Point(209, 133);
            this.chkl_remote.Name = "chkl_remote";
            this.chkl_remote.Size = new System.Drawing.Size(191, 259);
            this.chkl_remote.TabIndex = 1;
            this.toolTip1.SetToolTip(this.chkl_remote, "Check the folders that should be downloaded from the FTP");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Host:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Username:";
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.Location = new System.Drawing.Point(12, 398);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(388, 23);
            this.btn_Refresh.TabIndex = 8;
            this.btn_Refresh.Text = "Refresh Remote Folders";
            this.btn_Refresh.UseVisualStyleBackColor = true;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Local Folders";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(206, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Remote Folders";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Remote path:";
            // 
            // txt_RemotePath
            // 
            this.txt_RemotePath.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::_1337WallpaperChanger.Properties.Settings.Default, "FTPRemotePath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txt_RemotePath.Location = new System.Drawing.Point(86, 85);
            this.txt_RemotePath.Name = "txt_RemotePath";
            this.txt_RemotePath.Size = new System.Drawing.Size(314, 20);
            this.txt_RemotePath.TabIndex = 12;
            this.txt_RemotePath.Text = global::_1337WallpaperChanger.Properties.Settings.Default.FTPRemotePath;
            // 
            // txt_FTPPassword
            // 
            this.txt_FTPPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::_1337WallpaperChanger.Properties.Settings.Default, "FTPPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txt_FTPPassword.Location = new System.Drawing.Point(86, 59);
            this.txt_FTPPassword.Name = "txt_FTPPassword";
            this.txt_FTPPassword.PasswordChar = '●';
            this.txt_FTPPassword.Size = new System.Drawing.Size(314, 20);
            this.txt_FTPPassword.TabIndex = 7;
            this.txt_FTPPassword.Text = global::_1337WallpaperChanger.Properties.Settings.Default.FTPPassword;
            // 
            // txt_FTPUsername
            // 
            this.txt_FTPUsername.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::_1337WallpaperChanger.Properties.Settings.Default, "FTPUsername", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txt_FTPUsername.Location = new System.Drawing.Point(86, 32);
            this.txt_FTPUsername.Name = "txt_FTPUsername";
            this.txt_FTPUsername.Size = new System.Drawing.Size(314, 20);
            this.txt_FTPUsername.TabIndex = 6;
            this.txt_FTPUsername.Text = global::_1337WallpaperChanger.Properties.Settings.Default.FTPUsername;
            // 
            // txt_Host
            // 
            this.txt_Host.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::_1337WallpaperChanger.Properties.Settings.Default, "FTPHost", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txt_Host.Location = new System.Drawing.Point(86, 6);
            this.txt_Host.Name = "txt_Host";
            this.txt_Host.Size = new System.Drawing.Size(314, 20);
            this.txt_Host.TabIndex = 3;
            this.txt_Host.Text = global::_1337WallpaperChanger.Properties.Settings.Default.FTPHost;
            // 
            // frmSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 435);
            this.Controls.Add(this.txt_RemotePath);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_Refresh);
            this.Controls.Add(this.txt_FTPPassword);
            this.Controls.Add(this.txt_FTPUsername);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Host);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkl_remote);
            this.Controls.Add(this.chkl_local);
            this.Name = "frmSync";
            this.Text = "frmSync";
            this.Shown += new System.EventHandler(this.frmSync_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSync_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox chkl_local;
        private System.Windows.Forms.CheckedListBox chkl_remote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Host;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_FTPUsername;
        private System.Windows.Forms.TextBox txt_FTPPassword;
        private System.Windows.Forms.Button btn_Refresh;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_RemotePath;
        private System.Windows.Forms.Label label6;
    }
}
