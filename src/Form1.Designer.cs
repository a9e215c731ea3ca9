namespace iPodAlbumArtExtracter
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDrive = new System.Windows.Forms.ComboBox();
            this.chkCustomSize = new System.Windows.Forms.CheckBox();
            this.numSize = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSizeInFilename = new System.Windows.Forms.CheckBox();
            this.chkWithArtist = new System.Windows.Forms.CheckBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.linkWebSite = new System.Windows.Forms.LinkLabel();
            this.linkAlbumArt = new System.Windows.Forms.LinkLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSize)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::iPodAlbumArtExtracter.Properties.Resources.box;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "iPod drive:";
            // 
            // cmbDrive
            // 
            this.cmbDrive.FormattingEnabled = true;
            this.cmbDrive.Location = new System.Drawing.Point(180, 12);
            this.cmbDrive.Name = "cmbDrive";
            this.cmbDrive.Size = new System.Drawing.Size(200, 21);
            this.cmbDrive.TabIndex = 2;
            // 
            // chkCustomSize
            // 
            this.chkCustomSize.AutoSize = true;
            this.chkCustomSize.Location = new System.Drawing.Point(72, 44);
            this.chkCustomSize.Name = "chkCustomSize";
            this.chkCustomSize.Size = new System.Drawing.Size(83, 17);
            this.chkCustomSize.TabIndex = 3;
            this.chkCustomSize.Text = "Custom size";
            this.chkCustomSize.UseVisualStyleBackColor = true;
            this.chkCustomSize.CheckedChanged += new System.EventHandler(this.Options_Changed);
            // 
            // numSize
            // 
            this.numSize.Location = new System.Drawing.Point(180, 43);
            this.numSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSize.Name = "numSize";
            this.numSize.Size = new System.Drawing.Size(60, 20);
            this.numSize.TabIndex = 4;
            this.numSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numSize.ValueChanged += new System.EventHandler(this.Options_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(246, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "pixels";
            // 
            // chkSizeInFilename
            // 
            this.chkSizeInFilename.AutoSize = true;
            this.chkSizeInFilename.Location = new System.Drawing.Point(72, 70);
            this.chkSizeInFilename.Name = "chkSizeInFilename";
            this.chkSizeInFilename.Size = new System.Drawing.Size(164, 17);
            this.chkSizeInFilename.TabIndex = 6;
            this.chkSizeInFilename.Text = "Specify size in each filename";
            this.chkSizeInFilename.UseVisualStyleBackColor = true;
            this.chkSizeInFilename.CheckedChanged += new System.EventHandler(this.Options_Changed);
            // 
            // chkWithArtist
            // 
            this.chkWithArtist.AutoSize = true;
            this.chkWithArtist.Location = new System.Drawing.Point(72, 93);
            this.chkWithArtist.Name = "chkWithArtist";
            this.chkWithArtist.Size = new System.Drawing.Size(146, 17);
            this.chkWithArtist.TabIndex = 7;
            this.chkWithArtist.Text = "Include artist in filename";
            this.chkWithArtist.UseVisualStyleBackColor = true;
            this.chkWithArtist.CheckedChanged += new System.EventHandler(this.Options_Changed);
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.Location = new System.Drawing.Point(72, 116);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(161, 17);
            this.chkOverwrite.TabIndex = 8;
            this.chkOverwrite.Text = "Overwrite existing album art";
            this.chkOverwrite.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 145);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Output format:";
            // 
            // cmbFormat
            // 
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Items.AddRange(new object[] {
            "BMP",
            "JPG"});
            this.cmbFormat.Location = new System.Drawing.Point(180, 142);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(70, 21);
            this.cmbFormat.TabIndex = 10;
            this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.Options_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Example:";
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.Location = new System.Drawing.Point(180, 172);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(0, 13);
            this.lblExample.TabIndex = 12;
            // 
            // btnStart
            // 
            this.btnStart.Image = global::iPodAlbumArtExtracter.Properties.Resources.wizard;
            this.btnStart.Location = new System.Drawing.Point(72, 200);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(95, 30);
            this.btnStart.TabIndex = 13;
            this.btnStart.Text = "Start";
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Image = global::iPodAlbumArtExtracter.Properties.Resources.stop;
            this.btnStop.Location = new System.Drawing.Point(178, 200);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(95, 30);
            this.btnStop.TabIndex = 14;
            this.btnStop.Text = "Stop";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Enabled = false;
            this.btnViewLog.Image = global::iPodAlbumArtExtracter.Properties.Resources.Log;
            this.btnViewLog.Location = new System.Drawing.Point(284, 200);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(95, 30);
            this.btnViewLog.TabIndex = 15;
            this.btnViewLog.Text = "View log";
            this.btnViewLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewLog.UseVisualStyleBackColor = true;
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 245);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(38, 13);
            this.lblStatus.TabIndex = 16;
            this.lblStatus.Text = "Ready";
            // 
            // linkWebSite
            // 
            this.linkWebSite.AutoSize = true;
            this.linkWebSite.Location = new System.Drawing.Point(12, 270);
            this.linkWebSite.Name = "linkWebSite";
            this.linkWebSite.Size = new System.Drawing.Size(51, 13);
            this.linkWebSite.TabIndex = 17;
            this.linkWebSite.TabStop = true;
            this.linkWebSite.Text = "Web site";
            this.linkWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWebSite_LinkClicked);
            // 
            // linkAlbumArt
            // 
            this.linkAlbumArt.AutoSize = true;
            this.linkAlbumArt.Location = new System.Drawing.Point(120, 270);
            this.linkAlbumArt.Name = "linkAlbumArt";
            this.linkAlbumArt.Size = new System.Drawing.Size(125, 13);
            this.linkAlbumArt.TabIndex = 18;
            this.linkAlbumArt.TabStop = true;
            this.linkAlbumArt.Text = "Rockbox album art help";
            this.linkAlbumArt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAlbumArt_LinkClicked);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 295);
            this.Controls.Add(this.linkAlbumArt);
            this.Controls.Add(this.linkWebSite);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnViewLog);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkOverwrite);
            this.Controls.Add(this.chkWithArtist);
            this.Controls.Add(this.chkSizeInFilename);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numSize);
            this.Controls.Add(this.chkCustomSize);
            this.Controls.Add(this.cmbDrive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Album Art Extracter for Rockbox";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDrive;
        private System.Windows.Forms.CheckBox chkCustomSize;
        private System.Windows.Forms.NumericUpDown numSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkSizeInFilename;
        private System.Windows.Forms.CheckBox chkWithArtist;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbFormat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblExample;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.LinkLabel linkWebSite;
        private System.Windows.Forms.LinkLabel linkAlbumArt;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
