using RoadrunnerIFApp;
using System.Windows.Forms;

namespace RoadrunnerIFApp
{
    partial class ConnectionsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionsDlg));
            this.closeBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.levelControl5 = new RoadrunnerIFApp.LevelControl();
            this.levelControl4 = new RoadrunnerIFApp.LevelControl();
            this.levelControl3 = new RoadrunnerIFApp.LevelControl();
            this.levelControl2 = new RoadrunnerIFApp.LevelControl();
            this.levelControl1 = new RoadrunnerIFApp.LevelControl();
            this.levelControl6 = new RoadrunnerIFApp.LevelControl();
            this.levelControl7 = new RoadrunnerIFApp.LevelControl();
            this.levelControl8 = new RoadrunnerIFApp.LevelControl();
            this.levelControl9 = new RoadrunnerIFApp.LevelControl();
            this.levelControl10 = new RoadrunnerIFApp.LevelControl();
            this.levelControl11 = new RoadrunnerIFApp.LevelControl();
            this.levelControl12 = new RoadrunnerIFApp.LevelControl();
            this.levelControl13 = new RoadrunnerIFApp.LevelControl();
            this.levelControl14 = new RoadrunnerIFApp.LevelControl();
            this.levelControl15 = new RoadrunnerIFApp.LevelControl();
            this.levelControl16 = new RoadrunnerIFApp.LevelControl();
            this.levelControl17 = new RoadrunnerIFApp.LevelControl();
            this.levelControl18 = new RoadrunnerIFApp.LevelControl();
            this.SuspendLayout();
            // 
            // closeBtn
            // 
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeBtn.Location = new System.Drawing.Point(395, 478);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(2);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(62, 24);
            this.closeBtn.TabIndex = 13;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(835, 19);
            this.label1.TabIndex = 14;
            this.label1.Text = "Signal Strength and Battery Levels";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // levelControl5
            // 
            this.levelControl5.BackColor = System.Drawing.Color.Transparent;
            this.levelControl5.battLevel = 0;
            this.levelControl5.level = 0;
            this.levelControl5.Location = new System.Drawing.Point(19, 280);
            this.levelControl5.name = null;
            this.levelControl5.Name = "levelControl5";
            this.levelControl5.Size = new System.Drawing.Size(400, 27);
            this.levelControl5.TabIndex = 37;
            // 
            // levelControl4
            // 
            this.levelControl4.BackColor = System.Drawing.Color.Transparent;
            this.levelControl4.battLevel = 0;
            this.levelControl4.level = 0;
            this.levelControl4.Location = new System.Drawing.Point(19, 200);
            this.levelControl4.name = null;
            this.levelControl4.Name = "levelControl4";
            this.levelControl4.Size = new System.Drawing.Size(400, 27);
            this.levelControl4.TabIndex = 36;
            // 
            // levelControl3
            // 
            this.levelControl3.BackColor = System.Drawing.Color.Transparent;
            this.levelControl3.battLevel = 0;
            this.levelControl3.level = 0;
            this.levelControl3.Location = new System.Drawing.Point(19, 160);
            this.levelControl3.name = null;
            this.levelControl3.Name = "levelControl3";
            this.levelControl3.Size = new System.Drawing.Size(400, 27);
            this.levelControl3.TabIndex = 35;
            // 
            // levelControl2
            // 
            this.levelControl2.BackColor = System.Drawing.Color.Transparent;
            this.levelControl2.battLevel = 0;
            this.levelControl2.level = 0;
            this.levelControl2.Location = new System.Drawing.Point(19, 120);
            this.levelControl2.name = null;
            this.levelControl2.Name = "levelControl2";
            this.levelControl2.Size = new System.Drawing.Size(400, 27);
            this.levelControl2.TabIndex = 34;
            // 
            // levelControl1
            // 
            this.levelControl1.BackColor = System.Drawing.Color.Transparent;
            this.levelControl1.battLevel = 0;
            this.levelControl1.level = 0;
            this.levelControl1.Location = new System.Drawing.Point(19, 40);
            this.levelControl1.name = null;
            this.levelControl1.Name = "levelControl1";
            this.levelControl1.Size = new System.Drawing.Size(400, 27);
            this.levelControl1.TabIndex = 33;
            // 
            // levelControl6
            // 
            this.levelControl6.BackColor = System.Drawing.Color.Transparent;
            this.levelControl6.battLevel = 0;
            this.levelControl6.level = 0;
            this.levelControl6.Location = new System.Drawing.Point(19, 320);
            this.levelControl6.name = null;
            this.levelControl6.Name = "levelControl6";
            this.levelControl6.Size = new System.Drawing.Size(400, 27);
            this.levelControl6.TabIndex = 38;
            // 
            // levelControl7
            // 
            this.levelControl7.BackColor = System.Drawing.Color.Transparent;
            this.levelControl7.battLevel = 0;
            this.levelControl7.level = 0;
            this.levelControl7.Location = new System.Drawing.Point(19, 360);
            this.levelControl7.name = null;
            this.levelControl7.Name = "levelControl7";
            this.levelControl7.Size = new System.Drawing.Size(400, 27);
            this.levelControl7.TabIndex = 39;
            // 
            // levelControl8
            // 
            this.levelControl8.BackColor = System.Drawing.Color.Transparent;
            this.levelControl8.battLevel = 0;
            this.levelControl8.level = 0;
            this.levelControl8.Location = new System.Drawing.Point(19, 400);
            this.levelControl8.name = null;
            this.levelControl8.Name = "levelControl8";
            this.levelControl8.Size = new System.Drawing.Size(400, 27);
            this.levelControl8.TabIndex = 40;
            // 
            // levelControl9
            // 
            this.levelControl9.BackColor = System.Drawing.Color.Transparent;
            this.levelControl9.battLevel = 0;
            this.levelControl9.level = 0;
            this.levelControl9.Location = new System.Drawing.Point(440, 40);
            this.levelControl9.name = null;
            this.levelControl9.Name = "levelControl9";
            this.levelControl9.Size = new System.Drawing.Size(400, 27);
            this.levelControl9.TabIndex = 41;
            // 
            // levelControl10
            // 
            this.levelControl10.BackColor = System.Drawing.Color.Transparent;
            this.levelControl10.battLevel = 0;
            this.levelControl10.level = 0;
            this.levelControl10.Location = new System.Drawing.Point(440, 80);
            this.levelControl10.name = null;
            this.levelControl10.Name = "levelControl10";
            this.levelControl10.Size = new System.Drawing.Size(400, 27);
            this.levelControl10.TabIndex = 42;
            // 
            // levelControl11
            // 
            this.levelControl11.BackColor = System.Drawing.Color.Transparent;
            this.levelControl11.battLevel = 0;
            this.levelControl11.level = 0;
            this.levelControl11.Location = new System.Drawing.Point(440, 120);
            this.levelControl11.name = null;
            this.levelControl11.Name = "levelControl11";
            this.levelControl11.Size = new System.Drawing.Size(400, 27);
            this.levelControl11.TabIndex = 43;
            // 
            // levelControl12
            // 
            this.levelControl12.BackColor = System.Drawing.Color.Transparent;
            this.levelControl12.battLevel = 0;
            this.levelControl12.level = 0;
            this.levelControl12.Location = new System.Drawing.Point(440, 160);
            this.levelControl12.name = null;
            this.levelControl12.Name = "levelControl12";
            this.levelControl12.Size = new System.Drawing.Size(400, 27);
            this.levelControl12.TabIndex = 44;
            // 
            // levelControl13
            // 
            this.levelControl13.BackColor = System.Drawing.Color.Transparent;
            this.levelControl13.battLevel = 0;
            this.levelControl13.level = 0;
            this.levelControl13.Location = new System.Drawing.Point(440, 200);
            this.levelControl13.name = null;
            this.levelControl13.Name = "levelControl13";
            this.levelControl13.Size = new System.Drawing.Size(400, 27);
            this.levelControl13.TabIndex = 45;
            // 
            // levelControl14
            // 
            this.levelControl14.BackColor = System.Drawing.Color.Transparent;
            this.levelControl14.battLevel = 0;
            this.levelControl14.level = 0;
            this.levelControl14.Location = new System.Drawing.Point(440, 240);
            this.levelControl14.name = null;
            this.levelControl14.Name = "levelControl14";
            this.levelControl14.Size = new System.Drawing.Size(400, 27);
            this.levelControl14.TabIndex = 46;
            // 
            // levelControl15
            // 
            this.levelControl15.BackColor = System.Drawing.Color.Transparent;
            this.levelControl15.battLevel = 0;
            this.levelControl15.level = 0;
            this.levelControl15.Location = new System.Drawing.Point(440, 280);
            this.levelControl15.name = null;
            this.levelControl15.Name = "levelControl15";
            this.levelControl15.Size = new System.Drawing.Size(400, 27);
            this.levelControl15.TabIndex = 47;
            // 
            // levelControl16
            // 
            this.levelControl16.BackColor = System.Drawing.Color.Transparent;
            this.levelControl16.battLevel = 0;
            this.levelControl16.level = 0;
            this.levelControl16.Location = new System.Drawing.Point(440, 320);
            this.levelControl16.name = null;
            this.levelControl16.Name = "levelControl16";
            this.levelControl16.Size = new System.Drawing.Size(400, 27);
            this.levelControl16.TabIndex = 48;
            // 
            // levelControl17
            // 
            this.levelControl17.BackColor = System.Drawing.Color.Transparent;
            this.levelControl17.battLevel = 0;
            this.levelControl17.level = 0;
            this.levelControl17.Location = new System.Drawing.Point(440, 360);
            this.levelControl17.name = null;
            this.levelControl17.Name = "levelControl17";
            this.levelControl17.Size = new System.Drawing.Size(400, 27);
            this.levelControl17.TabIndex = 49;
            // 
            // levelControl18
            // 
            this.levelControl18.BackColor = System.Drawing.Color.Transparent;
            this.levelControl18.battLevel = 0;
            this.levelControl18.level = 0;
            this.levelControl18.Location = new System.Drawing.Point(440, 400);
            this.levelControl18.name = null;
            this.levelControl18.Name = "levelControl18";
            this.levelControl18.Size = new System.Drawing.Size(400, 27);
            this.levelControl18.TabIndex = 50;
            // 
            // ConnectionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(80)))), ((int)(((byte)(110)))));
            this.ClientSize = new System.Drawing.Size(857, 528);
            this.ControlBox = false;
            this.Controls.Add(this.levelControl18);
            this.Controls.Add(this.levelControl17);
            this.Controls.Add(this.levelControl16);
            this.Controls.Add(this.levelControl15);
            this.Controls.Add(this.levelControl14);
            this.Controls.Add(this.levelControl13);
            this.Controls.Add(this.levelControl12);
            this.Controls.Add(this.levelControl11);
            this.Controls.Add(this.levelControl10);
            this.Controls.Add(this.levelControl9);
            this.Controls.Add(this.levelControl8);
            this.Controls.Add(this.levelControl7);
            this.Controls.Add(this.levelControl6);
            this.Controls.Add(this.levelControl5);
            this.Controls.Add(this.levelControl4);
            this.Controls.Add(this.levelControl3);
            this.Controls.Add(this.levelControl2);
            this.Controls.Add(this.levelControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closeBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionsDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connections";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectionsDlg_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Label label1;
        private LevelControl levelControl1;
        private LevelControl levelControl2;
        private LevelControl levelControl3;
        private LevelControl levelControl4;
        private LevelControl levelControl5;
        private LevelControl levelControl6;
        private LevelControl levelControl7;
        private LevelControl levelControl8;
        private LevelControl levelControl9;
        private LevelControl levelControl10;
        private LevelControl levelControl11;
        private LevelControl levelControl12;
        private LevelControl levelControl13;
        private LevelControl levelControl14;
        private LevelControl levelControl15;
        private LevelControl levelControl16;
        private LevelControl levelControl17;
        private LevelControl levelControl18;
    }
}
