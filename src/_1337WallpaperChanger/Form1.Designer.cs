namespace _1337WallpaperChanger
{
    partial class Form1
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
            this.formSettings1 = new FormSettings(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txt_WallpaperFolder = new System.Windows.Forms.TextBox();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.chk_MultiMonitor = new System.Windows.Forms.CheckBox();
            this.btn_Sync = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // formSettings1
            // 
            this.formSettings1.HostForm = this;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wallpaper folder:";
            // 
            // txt_WallpaperFolder
            // 
            this.txt_WallpaperFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::_1337WallpaperChanger.Properties.Settings.Default, "WallpaperFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txt_WallpaperFolder.Location = new System.Drawing.Point(104, 6);
            this.txt_WallpaperFolder.Name = "txt_WallpaperFolder";
            this.txt_WallpaperFolder.Size = new System.Drawing.Size(250, 20);
            this.txt_WallpaperFolder.TabIndex = 1;
            this.txt_WallpaperFolder.Text = global::_1337WallpaperChanger.Properties.Settings.Default.WallpaperFolder;
            // 
            // btn_Browse
            // 
            this.btn_Browse.Location = new System.Drawing.Point(360, 5);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(40, 22);
            this.btn_Browse.TabIndex = 2;
            this.btn_Browse.Text = "...";
            this.btn_Browse.UseVisualStyleBackColor = true;
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // chk_MultiMonitor
            // 
            this.chk_MultiMonitor.AutoSize = true;
            this.chk_MultiMonitor.Checked = global::_1337WallpaperChanger.Properties.Settings.Default.MultiMonitor;
            this.chk_MultiMonitor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::_1337WallpaperChanger.Properties.Settings.Default, "MultiMonitor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chk_MultiMonitor.Location = new System.Drawing.Point(12, 34);
            this.chk_MultiMonitor.Name = "chk_MultiMonitor";
            this.chk_MultiMonitor.Size = new System.Drawing.Size(111, 17);
            this.chk_MultiMonitor.TabIndex = 3;
            this.chk_MultiMonitor.Text = "Span all monitors";
            this.chk_MultiMonitor.UseVisualStyleBackColor = true;
            this.chk_MultiMonitor.CheckedChanged += new System.EventHandler(this.chk_MultiMonitor_CheckedChanged);
            // 
            // btn_Sync
            // 
            this.btn_Sync.Location = new System.Drawing.Point(325, 30);
            this.btn_Sync.Name = "btn_Sync";
            this.btn_Sync.Size = new System.Drawing.Size(75, 23);
            this.btn_Sync.TabIndex = 4;
            this.btn_Sync.Text = "Sync...";
            this.btn_Sync.UseVisualStyleBackColor = true;
            this.btn_Sync.Click += new System.EventHandler(this.btn_Sync_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 200);
            this.Controls.Add(this.btn_Sync);
            this.Controls.Add(this.chk_MultiMonitor);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.txt_WallpaperFolder);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "1337 Wallpaper Changer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FormSettings formSettings1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_WallpaperFolder;
        private System.Windows.Forms.Button btn_Browse;
        private System.Windows.Forms.CheckBox chk_MultiMonitor;
        private System.Windows.Forms.Button btn_Sync;
    }
}
