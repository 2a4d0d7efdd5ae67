namespace WinApp
{
    partial class Form2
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tvFS = new System.Windows.Forms.TreeView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tvSP = new System.Windows.Forms.TreeView();
            this.tbRootDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLoadFS = new System.Windows.Forms.Button();
            this.cbException = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblReplaceChar = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFSPassword = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbFSDomain = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbFSAccount = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbFBA = new System.Windows.Forms.RadioButton();
            this.rbIWA = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSPPassword = new System.Windows.Forms.TextBox();
            this.btnLoadSP = new System.Windows.Forms.Button();
            this.cBoxHideDocLib = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSPDomain = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbSPUrl = new System.Windows.Forms.TextBox();
            this.tbSPAccount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FSBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SPBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvFS);
            this.groupBox1.Location = new System.Drawing.Point(6, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(571, 323);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File server";
            // 
            // tvFS
            // 
            this.tvFS.AllowDrop = true;
            this.tvFS.Location = new System.Drawing.Point(6, 19);
            this.tvFS.Name = "tvFS";
            this.tvFS.Size = new System.Drawing.Size(552, 296);
            this.tvFS.TabIndex = 7;
            this.tvFS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvFS_MouseDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvSP);
            this.groupBox2.Location = new System.Drawing.Point(6, 134);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(563, 323);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sharepoint";
            // 
            // tvSP
            // 
            this.tvSP.AllowDrop = true;
            this.tvSP.Location = new System.Drawing.Point(6, 19);
            this.tvSP.Name = "tvSP";
            this.tvSP.Size = new System.Drawing.Size(552, 296);
            this.tvSP.TabIndex = 16;
            this.tvSP.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvSP_BeforeExpand);
            this.tvSP.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvSP_DragDrop);
            this.tvSP.DragOver += new System.Windows.Forms.DragEventHandler(this.tvSP_DragOver);
            // 
            // tbRootDir
            // 
            this.tbRootDir.Location = new System.Drawing.Point(8, 39);
            this.tbRootDir.Name = "tbRootDir";
            this.tbRootDir.Size = new System.Drawing.Size(409, 20);
            this.tbRootDir.TabIndex = 1;
            this.tbRootDir.Text = "C:\\Shares";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Root directory";
            // 
            // btnLoadFS
            // 
            this.btnLoadFS.Location = new System.Drawing.Point(335, 109);
            this.btnLoadFS.Name = "btnLoadFS";
            this.btnLoadFS.Size = new System.Drawing.Size(82, 23);
            this.btnLoadFS.TabIndex = 6;
            this.btnLoadFS.Text = "Load";
            this.btnLoadFS.UseVisualStyleBackColor = true;
            this.btnLoadFS.Click += new System.EventHandler(this.btnLoadFS_Click);
            // 
            // cbException
            // 
            this.cbException.AutoSize = true;
            this.cbException.Checked = true;
            this.cbException.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbException.Location = new System.Drawing.Point(6, 111);
            this.cbException.Name = "cbException";
            this.cbException.Size = new System.Drawing.Size(254, 17);
            this.cbException.TabIndex = 5;
            this.cbException.Text = "Use MOSS system account if principal not found";
            this.cbException.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblReplaceChar);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.btnLoadFS);
            this.groupBox3.Controls.Add(this.tbFSPassword);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.tbFSDomain);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.tbFSAccount);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.tbRootDir);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbException);
            this.groupBox3.Location = new System.Drawing.Point(12, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(583, 463);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "File server";
            // 
            // lblReplaceChar
            // 
            this.lblReplaceChar.AutoSize = true;
            this.lblReplaceChar.Location = new System.Drawing.Point(316, 120);
            this.lblReplaceChar.Name = "lblReplaceChar";
            this.lblReplaceChar.Size = new System.Drawing.Size(13, 13);
            this.lblReplaceChar.TabIndex = 39;
            this.lblReplaceChar.Text = "_";
            this.lblReplaceChar.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(248, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Password";
            // 
            // tbFSPassword
            // 
            this.tbFSPassword.Location = new System.Drawing.Point(251, 86);
            this.tbFSPassword.Name = "tbFSPassword";
            this.tbFSPassword.Size = new System.Drawing.Size(166, 20);
            this.tbFSPassword.TabIndex = 4;
            this.tbFSPassword.UseSystemPasswordChar = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "Domain";
            // 
            // tbFSDomain
            // 
            this.tbFSDomain.Location = new System.Drawing.Point(6, 85);
            this.tbFSDomain.Name = "tbFSDomain";
            this.tbFSDomain.Size = new System.Drawing.Size(72, 20);
            this.tbFSDomain.TabIndex = 2;
            this.tbFSDomain.Text = "win2003r2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(81, 68);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 13);
            this.label9.TabIndex = 35;
            this.label9.Text = "Service account";
            // 
            // tbFSAccount
            // 
            this.tbFSAccount.Location = new System.Drawing.Point(84, 85);
            this.tbFSAccount.Name = "tbFSAccount";
            this.tbFSAccount.Size = new System.Drawing.Size(161, 20);
            this.tbFSAccount.TabIndex = 3;
            this.tbFSAccount.Text = "administrator";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.tbSPPassword);
            this.groupBox4.Controls.Add(this.btnLoadSP);
            this.groupBox4.Controls.Add(this.cBoxHideDocLib);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.tbSPDomain);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.tbSPUrl);
            this.groupBox4.Controls.Add(this.tbSPAccount);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new System.Drawing.Point(601, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(576, 463);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "SharePoint (2007)";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbFBA);
            this.groupBox5.Controls.Add(this.rbIWA);
            this.groupBox5.Location = new System.Drawing.Point(369, 39);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(157, 65);
            this.groupBox5.TabIndex = 44;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Authentication mode";
            // 
            // rbFBA
            // 
            this.rbFBA.AutoSize = true;
            this.rbFBA.Location = new System.Drawing.Point(6, 41);
            this.rbFBA.Name = "rbFBA";
            this.rbFBA.Size = new System.Drawing.Size(80, 17);
            this.rbFBA.TabIndex = 13;
            this.rbFBA.Text = "Form-based";
            this.rbFBA.UseVisualStyleBackColor = true;
            // 
            // rbIWA
            // 
            this.rbIWA.AutoSize = true;
            this.rbIWA.Checked = true;
            this.rbIWA.Location = new System.Drawing.Point(6, 18);
            this.rbIWA.Name = "rbIWA";
            this.rbIWA.Size = new System.Drawing.Size(120, 17);
            this.rbIWA.TabIndex = 12;
            this.rbIWA.TabStop = true;
            this.rbIWA.Text = "Integrated Windows";
            this.rbIWA.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "Password";
            // 
            // tbSPPassword
            // 
            this.tbSPPassword.Location = new System.Drawing.Point(224, 84);
            this.tbSPPassword.Name = "tbSPPassword";
            this.tbSPPassword.Size = new System.Drawing.Size(128, 20);
            this.tbSPPassword.TabIndex = 11;
            this.tbSPPassword.UseSystemPasswordChar = true;
            // 
            // btnLoadSP
            // 
            this.btnLoadSP.Location = new System.Drawing.Point(172, 110);
            this.btnLoadSP.Name = "btnLoadSP";
            this.btnLoadSP.Size = new System.Drawing.Size(82, 23);
            this.btnLoadSP.TabIndex = 15;
            this.btnLoadSP.Text = "Load";
            this.btnLoadSP.UseVisualStyleBackColor = true;
            this.btnLoadSP.Click += new System.EventHandler(this.btnLoadSP_Click);
            // 
            // cBoxHideDocLib
            // 
            this.cBoxHideDocLib.AutoSize = true;
            this.cBoxHideDocLib.Checked = true;
            this.cBoxHideDocLib.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxHideDocLib.Location = new System.Drawing.Point(6, 115);
            this.cBoxHideDocLib.Name = "cBoxHideDocLib";
            this.cBoxHideDocLib.Size = new System.Drawing.Size(171, 17);
            this.cBoxHideDocLib.TabIndex = 14;
            this.cBoxHideDocLib.Text = "Hide default document libraries";
            this.cBoxHideDocLib.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Domain";
            // 
            // tbSPDomain
            // 
            this.tbSPDomain.Location = new System.Drawing.Point(6, 85);
            this.tbSPDomain.Name = "tbSPDomain";
            this.tbSPDomain.Size = new System.Drawing.Size(72, 20);
            this.tbSPDomain.TabIndex = 9;
            this.tbSPDomain.Text = "win2003r2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(81, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Service account";
            // 
            // tbSPUrl
            // 
            this.tbSPUrl.Location = new System.Drawing.Point(6, 39);
            this.tbSPUrl.Name = "tbSPUrl";
            this.tbSPUrl.Size = new System.Drawing.Size(346, 20);
            this.tbSPUrl.TabIndex = 8;
            this.tbSPUrl.Text = "http://localhost/sites/";
            // 
            // tbSPAccount
            // 
            this.tbSPAccount.Location = new System.Drawing.Point(84, 85);
            this.tbSPAccount.Name = "tbSPAccount";
            this.tbSPAccount.Size = new System.Drawing.Size(134, 20);
            this.tbSPAccount.TabIndex = 10;
            this.tbSPAccount.Text = "jdoe";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "URL";
            // 
            // FSBackgroundWorker
            // 
            this.FSBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FSBackgroundWorker_DoWork);
            this.FSBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FSBackgroundWorker_RunWorkerCompleted);
            // 
            // SPBackgroundWorker
            // 
            this.SPBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SPBackgroundWorker_DoWork);
            this.SPBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SPBackgroundWorker_RunWorkerCompleted);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 474);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Name = "Form2";
            this.Text = "GSPMigrator";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tvFS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TreeView tvSP;
        private System.Windows.Forms.TextBox tbRootDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLoadFS;
        private System.Windows.Forms.CheckBox cbException;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbSPDomain;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbSPUrl;
        private System.Windows.Forms.TextBox tbSPAccount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbFSDomain;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbFSAccount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbFSPassword;
        private System.Windows.Forms.CheckBox cBoxHideDocLib;
        private System.Windows.Forms.Button btnLoadSP;
        private System.Windows.Forms.RadioButton rbFBA;
        private System.Windows.Forms.RadioButton rbIWA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbSPPassword;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblReplaceChar;
        private System.ComponentModel.BackgroundWorker FSBackgroundWorker;
        private System.ComponentModel.BackgroundWorker SPBackgroundWorker;
    }
}
