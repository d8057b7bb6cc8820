namespace RoadrunnerIFApp
{
    partial class EditEventsDlg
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.doneBtn = new System.Windows.Forms.Button();
            this.eventsDGV = new System.Windows.Forms.DataGridView();
            this.numberCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventSetCB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.newBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.renameBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.eventsDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // doneBtn
            // 
            this.doneBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.doneBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doneBtn.Location = new System.Drawing.Point(411, 374);
            this.doneBtn.Margin = new System.Windows.Forms.Padding(2);
            this.doneBtn.Name = "doneBtn";
            this.doneBtn.Size = new System.Drawing.Size(56, 24);
            this.doneBtn.TabIndex = 0;
            this.doneBtn.Text = "Done";
            this.doneBtn.UseVisualStyleBackColor = true;
            // 
            // eventsDGV
            // 
            this.eventsDGV.AllowUserToAddRows = false;
            this.eventsDGV.AllowUserToDeleteRows = false;
            this.eventsDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.eventsDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.numberCol,
            this.nameCol});
            this.eventsDGV.Location = new System.Drawing.Point(16, 48);
            this.eventsDGV.Margin = new System.Windows.Forms.Padding(2);
            this.eventsDGV.Name = "eventsDGV";
            this.eventsDGV.RowHeadersVisible = false;
            this.eventsDGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.eventsDGV.RowTemplate.Height = 24;
            this.eventsDGV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.eventsDGV.Size = new System.Drawing.Size(451, 316);
            this.eventsDGV.TabIndex = 1;
            this.eventsDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.eventsDGV_CellEndEdit);
            // 
            // numberCol
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.numberCol.DefaultCellStyle = dataGridViewCellStyle1;
            this.numberCol.HeaderText = "Number";
            this.numberCol.Name = "numberCol";
            this.numberCol.ReadOnly = true;
            this.numberCol.Width = 70;
            // 
            // nameCol
            // 
            this.nameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameCol.HeaderText = "Event Name";
            this.nameCol.MaxInputLength = 50;
            this.nameCol.Name = "nameCol";
            this.nameCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // eventSetCB
            // 
            this.eventSetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eventSetCB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventSetCB.FormattingEnabled = true;
            this.eventSetCB.Location = new System.Drawing.Point(95, 17);
            this.eventSetCB.Margin = new System.Windows.Forms.Padding(2);
            this.eventSetCB.Name = "eventSetCB";
            this.eventSetCB.Size = new System.Drawing.Size(142, 23);
            this.eventSetCB.TabIndex = 2;
            this.eventSetCB.SelectionChangeCommitted += new System.EventHandler(this.eventSetCB_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 18);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 19);
            this.label1.TabIndex = 3;
            this.label1.Text = "Event Set";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // newBtn
            // 
            this.newBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newBtn.Location = new System.Drawing.Point(270, 15);
            this.newBtn.Margin = new System.Windows.Forms.Padding(2);
            this.newBtn.Name = "newBtn";
            this.newBtn.Size = new System.Drawing.Size(64, 24);
            this.newBtn.TabIndex = 4;
            this.newBtn.Text = "New";
            this.newBtn.UseVisualStyleBackColor = true;
            this.newBtn.Click += new System.EventHandler(this.newBtn_Click);
            // 
            // removeBtn
            // 
            this.removeBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.removeBtn.Location = new System.Drawing.Point(405, 15);
            this.removeBtn.Margin = new System.Windows.Forms.Padding(2);
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Size = new System.Drawing.Size(64, 24);
            this.removeBtn.TabIndex = 5;
            this.removeBtn.Text = "Remove";
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // renameBtn
            // 
            this.renameBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.renameBtn.Location = new System.Drawing.Point(338, 15);
            this.renameBtn.Margin = new System.Windows.Forms.Padding(2);
            this.renameBtn.Name = "renameBtn";
            this.renameBtn.Size = new System.Drawing.Size(64, 24);
            this.renameBtn.TabIndex = 6;
            this.renameBtn.Text = "Rename";
            this.renameBtn.UseVisualStyleBackColor = true;
            this.renameBtn.Click += new System.EventHandler(this.renameBtn_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 366);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(386, 59);
            this.label2.TabIndex = 7;
            // 
            // EditEventsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(80)))), ((int)(((byte)(110)))));
            this.ClientSize = new System.Drawing.Size(484, 424);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.renameBtn);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.newBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.eventSetCB);
            this.Controls.Add(this.eventsDGV);
            this.Controls.Add(this.doneBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "EditEventsDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Events";
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EditEventsDlg_MouseDoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.eventsDGV)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button doneBtn;
        private System.Windows.Forms.DataGridView eventsDGV;
        private System.Windows.Forms.ComboBox eventSetCB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button newBtn;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Button renameBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameCol;
        private System.Windows.Forms.Label label2;
    }
}
