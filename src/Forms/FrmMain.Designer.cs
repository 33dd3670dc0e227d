namespace Forms
{
    partial class FrmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.ChkOCS = new System.Windows.Forms.CheckBox();
            this.ChkECS = new System.Windows.Forms.CheckBox();
            this.ChkCD32 = new System.Windows.Forms.CheckBox();
            this.ChkAGA = new System.Windows.Forms.CheckBox();
            this.ChkCDTV = new System.Windows.Forms.CheckBox();
            this.BtnCreate = new System.Windows.Forms.Button();
            this.ChkMachineNames = new System.Windows.Forms.CheckBox();
            this.ChkFolderStructure = new System.Windows.Forms.CheckBox();
            this.grpHardware = new AlneNex.Controls.GroupHeader();
            this.GrpOptions = new AlneNex.Controls.GroupHeader();
            this.ChkSingleFolder = new System.Windows.Forms.CheckBox();
            this.BtnCopy = new System.Windows.Forms.Button();
            this.ChkOpenFolder = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ChkOCS
            // 
            this.ChkOCS.AutoSize = true;
            this.ChkOCS.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkOCS.ForeColor = System.Drawing.Color.White;
            this.ChkOCS.Location = new System.Drawing.Point(80, 53);
            this.ChkOCS.Name = "ChkOCS";
            this.ChkOCS.Size = new System.Drawing.Size(136, 21);
            this.ChkOCS.TabIndex = 0;
            this.ChkOCS.Text = "OCS (A500, A1000)";
            this.ChkOCS.UseVisualStyleBackColor = true;
            // 
            // ChkECS
            // 
            this.ChkECS.AutoSize = true;
            this.ChkECS.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkECS.ForeColor = System.Drawing.Color.White;
            this.ChkECS.Location = new System.Drawing.Point(230, 53);
            this.ChkECS.Name = "ChkECS";
            this.ChkECS.Size = new System.Drawing.Size(135, 21);
            this.ChkECS.TabIndex = 1;
            this.ChkECS.Text = "ECS (A500+, A600)";
            this.ChkECS.UseVisualStyleBackColor = true;
            // 
            // ChkCD32
            // 
            this.ChkCD32.AutoSize = true;
            this.ChkCD32.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkCD32.ForeColor = System.Drawing.Color.White;
            this.ChkCD32.Location = new System.Drawing.Point(304, 88);
            this.ChkCD32.Name = "ChkCD32";
            this.ChkCD32.Size = new System.Drawing.Size(58, 21);
            this.ChkCD32.TabIndex = 2;
            this.ChkCD32.Text = "CD32";
            this.ChkCD32.UseVisualStyleBackColor = true;
            // 
            // ChkAGA
            // 
            this.ChkAGA.AutoSize = true;
            this.ChkAGA.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkAGA.ForeColor = System.Drawing.Color.White;
            this.ChkAGA.Location = new System.Drawing.Point(155, 88);
            this.ChkAGA.Name = "ChkAGA";
            this.ChkAGA.Size = new System.Drawing.Size(143, 21);
            this.ChkAGA.TabIndex = 3;
            this.ChkAGA.Text = "AGA (A1200, A4000)";
            this.ChkAGA.UseVisualStyleBackColor = true;
            // 
            // ChkCDTV
            // 
            this.ChkCDTV.AutoSize = true;
            this.ChkCDTV.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkCDTV.ForeColor = System.Drawing.Color.White;
            this.ChkCDTV.Location = new System.Drawing.Point(379, 53);
            this.ChkCDTV.Name = "ChkCDTV";
            this.ChkCDTV.Size = new System.Drawing.Size(58, 21);
            this.ChkCDTV.TabIndex = 4;
            this.ChkCDTV.Text = "CDTV";
            this.ChkCDTV.UseVisualStyleBackColor = true;
            // 
            // BtnCreate
            // 
            this.BtnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCreate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.BtnCreate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCreate.FlatAppearance.BorderSize = 0;
            this.BtnCreate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnCreate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCreate.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCreate.ForeColor = System.Drawing.Color.White;
            this.BtnCreate.Location = new System.Drawing.Point(389, 278);
            this.BtnCreate.Name = "BtnCreate";
            this.BtnCreate.Size = new System.Drawing.Size(115, 45);
            this.BtnCreate.TabIndex = 0;
            this.BtnCreate.TabStop = false;
            this.BtnCreate.Text = "CREATE";
            this.BtnCreate.UseVisualStyleBackColor = false;
            this.BtnCreate.Click += new System.EventHandler(this.BtnCreate_Click);
            // 
            // ChkMachineNames
            // 
            this.ChkMachineNames.AutoSize = true;
            this.ChkMachineNames.Checked = true;
            this.ChkMachineNames.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkMachineNames.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkMachineNames.ForeColor = System.Drawing.Color.White;
            this.ChkMachineNames.Location = new System.Drawing.Point(133, 194);
            this.ChkMachineNames.Name = "ChkMachineNames";
            this.ChkMachineNames.Size = new System.Drawing.Size(250, 21);
            this.ChkMachineNames.TabIndex = 6;
            this.ChkMachineNames.Text = "Use Machine Names for Parent Folder";
            this.ChkMachineNames.UseVisualStyleBackColor = true;
            this.ChkMachineNames.CheckStateChanged += new System.EventHandler(this.ChkMachineNames_CheckStateChanged);
            // 
            // ChkFolderStructure
            // 
            this.ChkFolderStructure.AutoSize = true;
            this.ChkFolderStructure.Checked = true;
            this.ChkFolderStructure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkFolderStructure.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkFolderStructure.ForeColor = System.Drawing.Color.White;
            this.ChkFolderStructure.Location = new System.Drawing.Point(287, 159);
            this.ChkFolderStructure.Name = "ChkFolderStructure";
            this.ChkFolderStructure.Size = new System.Drawing.Size(193, 21);
            this.ChkFolderStructure.TabIndex = 7;
            this.ChkFolderStructure.Text = "Use Folder Structure (#, A-Z)";
            this.ChkFolderStructure.UseVisualStyleBackColor = true;
            // 
            // grpHardware
            // 
            this.grpHardware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpHardware.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpHardware.ForeColor = System.Drawing.Color.Yellow;
            this.grpHardware.LineBottomColour = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.grpHardware.LineTopColour = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145)))));
            this.grpHardware.Location = new System.Drawing.Point(12, 12);
            this.grpHardware.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpHardware.Name = "grpHardware";
            this.grpHardware.Size = new System.Drawing.Size(492, 28);
            this.grpHardware.TabIndex = 8;
            this.grpHardware.Text = "Hardware";
            this.grpHardware.TextAlignment = AlneNex.Controls._GroupHeader.TextAlignment.Left;
            // 
            // GrpOptions
            // 
            this.GrpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpOptions.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GrpOptions.ForeColor = System.Drawing.Color.Yellow;
            this.GrpOptions.LineBottomColour = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.GrpOptions.LineTopColour = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145)))));
            this.GrpOptions.Location = new System.Drawing.Point(12, 120);
            this.GrpOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.GrpOptions.Name = "GrpOptions";
            this.GrpOptions.Size = new System.Drawing.Size(492, 28);
            this.GrpOptions.TabIndex = 9;
            this.GrpOptions.Text = "Options";
            this.GrpOptions.TextAlignment = AlneNex.Controls._GroupHeader.TextAlignment.Left;
            // 
            // ChkSingleFolder
            // 
            this.ChkSingleFolder.AutoSize = true;
            this.ChkSingleFolder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkSingleFolder.ForeColor = System.Drawing.Color.White;
            this.ChkSingleFolder.Location = new System.Drawing.Point(36, 159);
            this.ChkSingleFolder.Name = "ChkSingleFolder";
            this.ChkSingleFolder.Size = new System.Drawing.Size(224, 21);
            this.ChkSingleFolder.TabIndex = 10;
            this.ChkSingleFolder.Text = "All Games Folders in Single folder";
            this.ChkSingleFolder.UseVisualStyleBackColor = true;
            this.ChkSingleFolder.CheckStateChanged += new System.EventHandler(this.ChkSingleFolder_CheckStateChanged);
            // 
            // BtnCopy
            // 
            this.BtnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.BtnCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnCopy.FlatAppearance.BorderSize = 0;
            this.BtnCopy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnCopy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCopy.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCopy.ForeColor = System.Drawing.Color.White;
            this.BtnCopy.Location = new System.Drawing.Point(10, 278);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(115, 45);
            this.BtnCopy.TabIndex = 0;
            this.BtnCopy.TabStop = false;
            this.BtnCopy.Text = "COPY";
            this.BtnCopy.UseVisualStyleBackColor = false;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // ChkOpenFolder
            // 
            this.ChkOpenFolder.AutoSize = true;
            this.ChkOpenFolder.Checked = true;
            this.ChkOpenFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkOpenFolder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkOpenFolder.ForeColor = System.Drawing.Color.White;
            this.ChkOpenFolder.Location = new System.Drawing.Point(36, 231);
            this.ChkOpenFolder.Name = "ChkOpenFolder";
            this.ChkOpenFolder.Size = new System.Drawing.Size(220, 21);
            this.ChkOpenFolder.TabIndex = 11;
            this.ChkOpenFolder.Text = "Open Selected Folder In Explorer";
            this.ChkOpenFolder.UseVisualStyleBackColor = true;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.BarColour = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(516, 333);
            this.Controls.Add(this.ChkOpenFolder);
            this.Controls.Add(this.BtnCopy);
            this.Controls.Add(this.ChkSingleFolder);
            this.Controls.Add(this.GrpOptions);
            this.Controls.Add(this.grpHardware);
            this.Controls.Add(this.ChkFolderStructure);
            this.Controls.Add(this.ChkMachineNames);
            this.Controls.Add(this.BtnCreate);
            this.Controls.Add(this.ChkCDTV);
            this.Controls.Add(this.ChkAGA);
            this.Controls.Add(this.ChkCD32);
            this.Controls.Add(this.ChkECS);
            this.Controls.Add(this.ChkOCS);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShapeDrawType = ShapeDrawTypes.Bar;
            this.ShapeHeight = 65;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ChkOCS;
        private System.Windows.Forms.CheckBox ChkECS;
        private System.Windows.Forms.CheckBox ChkCD32;
        private System.Windows.Forms.CheckBox ChkAGA;
        private System.Windows.Forms.CheckBox ChkCDTV;
        private System.Windows.Forms.Button BtnCreate;
        private System.Windows.Forms.CheckBox ChkMachineNames;
        private System.Windows.Forms.CheckBox ChkFolderStructure;
        private AlneNex.Controls.GroupHeader grpHardware;
        private AlneNex.Controls.GroupHeader GrpOptions;
        private System.Windows.Forms.CheckBox ChkSingleFolder;
        private System.Windows.Forms.Button BtnCopy;
        private System.Windows.Forms.CheckBox ChkOpenFolder;
    }
}
