namespace RoadrunnerIFApp
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editEventsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadTimesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programDeviceItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelProgrammingItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionLbl = new System.Windows.Forms.Label();
            this.liveRaceLbl = new System.Windows.Forms.Label();
            this.lanesDGV = new System.Windows.Forms.DataGridView();
            this.groupDGV = new System.Windows.Forms.DataGridView();
            this.programmingLbl = new System.Windows.Forms.Label();
            this.programmingBar = new System.Windows.Forms.ProgressBar();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lanesDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editEventsItem,
            this.connectionsItem,
            this.downloadTimesItem,
            this.programDeviceItem,
            this.cancelProgrammingItem,
            this.aboutItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(884, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // editEventsItem
            // 
            this.editEventsItem.Name = "editEventsItem";
            this.editEventsItem.Text = "Edit Events";
            this.editEventsItem.Click += new System.EventHandler(this.editEventsItem_Click);
            // 
            // connectionsItem
            // 
            this.connectionsItem.Name = "connectionsItem";
            this.connectionsItem.Text = "Connections";
            this.connectionsItem.Click += new System.EventHandler(this.connectionsItem_Click);
            // 
            // downloadTimesItem
            // 
            this.downloadTimesItem.Name = "downloadTimesItem";
            this.downloadTimesItem.Text = "Download Times";
            this.downloadTimesItem.Click += new System.EventHandler(this.downloadTimesItem_Click);
            // 
            // programDeviceItem
            // 
            this.programDeviceItem.Name = "programDeviceItem";
            this.programDeviceItem.Text = "Program Device";
            this.programDeviceItem.Click += new System.EventHandler(this.programDeviceItem_Click);
            // 
            // cancelProgrammingItem
            // 
            this.cancelProgrammingItem.Name = "cancelProgrammingItem";
            this.cancelProgrammingItem.Text = "Cancel Programming";
            this.cancelProgrammingItem.Click += new System.EventHandler(this.cancelProgrammingItem_Click);
            // 
            // aboutItem
            // 
            this.aboutItem.Name = "aboutItem";
            this.aboutItem.Text = "About";
            this.aboutItem.Click += new System.EventHandler(this.aboutItem_Click);
            // 
            // connectionLbl
            // 
            this.connectionLbl.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectionLbl.ForeColor = System.Drawing.Color.White;
            this.connectionLbl.Location = new System.Drawing.Point(12, 32);
            this.connectionLbl.Name = "connectionLbl";
            this.connectionLbl.Size = new System.Drawing.Size(860, 22);
            this.connectionLbl.TabIndex = 1;
            this.connectionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // liveRaceLbl
            // 
            this.liveRaceLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.liveRaceLbl.ForeColor = System.Drawing.Color.White;
            this.liveRaceLbl.Location = new System.Drawing.Point(12, 60);
            this.liveRaceLbl.Name = "liveRaceLbl";
            this.liveRaceLbl.Size = new System.Drawing.Size(860, 24);
            this.liveRaceLbl.TabIndex = 2;
            this.liveRaceLbl.Text = "No race yet";
            this.liveRaceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lanesDGV
            // 
            this.lanesDGV.AllowUserToAddRows = false;
            this.lanesDGV.AllowUserToDeleteRows = false;
            this.lanesDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.lanesDGV.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lanesDGV.Location = new System.Drawing.Point(12, 90);
            this.lanesDGV.Name = "lanesDGV";
            this.lanesDGV.ReadOnly = true;
            this.lanesDGV.RowHeadersVisible = false;
            this.lanesDGV.Size = new System.Drawing.Size(860, 270);
            this.lanesDGV.TabIndex = 3;
            // 
            // groupDGV
            // 
            this.groupDGV.AllowUserToAddRows = false;
            this.groupDGV.AllowUserToDeleteRows = false;
            this.groupDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.groupDGV.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDGV.Location = new System.Drawing.Point(12, 370);
            this.groupDGV.Name = "groupDGV";
            this.groupDGV.ReadOnly = true;
            this.groupDGV.RowHeadersVisible = false;
            this.groupDGV.Size = new System.Drawing.Size(560, 180);
            this.groupDGV.TabIndex = 4;
            // 
            // programmingLbl
            // 
            this.programmingLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.programmingLbl.ForeColor = System.Drawing.Color.White;
            this.programmingLbl.Location = new System.Drawing.Point(590, 370);
            this.programmingLbl.Name = "programmingLbl";
            this.programmingLbl.Size = new System.Drawing.Size(282, 40);
            this.programmingLbl.TabIndex = 5;
            this.programmingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // programmingBar
            // 
            this.programmingBar.Location = new System.Drawing.Point(590, 415);
            this.programmingBar.Name = "programmingBar";
            this.programmingBar.Size = new System.Drawing.Size(282, 19);
            this.programmingBar.TabIndex = 6;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(80)))), ((int)(((byte)(110)))));
            this.ClientSize = new System.Drawing.Size(884, 562);
            this.Controls.Add(this.programmingBar);
            this.Controls.Add(this.programmingLbl);
            this.Controls.Add(this.groupDGV);
            this.Controls.Add(this.lanesDGV);
            this.Controls.Add(this.liveRaceLbl);
            this.Controls.Add(this.connectionLbl);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RoadRunner";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lanesDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem editEventsItem;
        private System.Windows.Forms.ToolStripMenuItem connectionsItem;
        private System.Windows.Forms.ToolStripMenuItem downloadTimesItem;
        private System.Windows.Forms.ToolStripMenuItem programDeviceItem;
        private System.Windows.Forms.ToolStripMenuItem cancelProgrammingItem;
        private System.Windows.Forms.ToolStripMenuItem aboutItem;
        private System.Windows.Forms.Label connectionLbl;
        private System.Windows.Forms.Label liveRaceLbl;
        private System.Windows.Forms.DataGridView lanesDGV;
        private System.Windows.Forms.DataGridView groupDGV;
        private System.Windows.Forms.Label programmingLbl;
        private System.Windows.Forms.ProgressBar programmingBar;
    }
}
