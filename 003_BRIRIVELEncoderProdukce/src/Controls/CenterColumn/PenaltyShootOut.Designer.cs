namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
    partial class PenaltyShootOut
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.LabelTitle = new System.Windows.Forms.Label();
            this.GroupBoxInfo = new System.Windows.Forms.GroupBox();
            this.LabelAwayName = new System.Windows.Forms.Label();
            this.LabelHomeName = new System.Windows.Forms.Label();
            this.ShootOutsAway = new BRIRIVEL.Encoder.Produkce.Controls.Components.ShootOuts();
            this.PictureBoxAway = new System.Windows.Forms.PictureBox();
            this.PictureBoxHome = new System.Windows.Forms.PictureBox();
            this.TextBoxShootoutAway = new System.Windows.Forms.TextBox();
            this.TextBoxShootoutHome = new System.Windows.Forms.TextBox();
            this.ShootOutsHome = new BRIRIVEL.Encoder.Produkce.Controls.Components.ShootOuts();
            this.ButtonStartingHome = new System.Windows.Forms.Button();
            this.ButtonStartingAway = new System.Windows.Forms.Button();
            this.GroupBoxExecution = new System.Windows.Forms.GroupBox();
            this.actualExecutor = new BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout.Executor();
            this.LabelListTitle = new System.Windows.Forms.Label();
            this.FlpShootouts = new System.Windows.Forms.FlowLayoutPanel();
            this.ButtonEditActions = new System.Windows.Forms.Button();
            this.chooseExecutor1 = new BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout.ChooseExecutor();
            this.GroupBoxInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAway)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxHome)).BeginInit();
            this.GroupBoxExecution.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelTitle
            // 
            this.LabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTitle.BackColor = System.Drawing.Color.Black;
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelTitle.ForeColor = System.Drawing.Color.White;
            this.LabelTitle.Location = new System.Drawing.Point(0, 0);
            this.LabelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(450, 27);
            this.LabelTitle.TabIndex = 20;
            this.LabelTitle.Text = "Penaltovy rozstrel";
            // 
            // GroupBoxInfo
            // 
            this.GroupBoxInfo.Controls.Add(this.ShootOutsAway);
            this.GroupBoxInfo.Controls.Add(this.PictureBoxAway);
            this.GroupBoxInfo.Controls.Add(this.PictureBoxHome);
            this.GroupBoxInfo.Controls.Add(this.TextBoxShootoutAway);
            this.GroupBoxInfo.Controls.Add(this.TextBoxShootoutHome);
            this.GroupBoxInfo.Controls.Add(this.ShootOutsHome);
            this.GroupBoxInfo.Controls.Add(this.ButtonStartingHome);
            this.GroupBoxInfo.Controls.Add(this.ButtonStartingAway);
            this.GroupBoxInfo.Controls.Add(this.LabelAwayName);
            this.GroupBoxInfo.Controls.Add(this.LabelHomeName);
            this.GroupBoxInfo.Location = new System.Drawing.Point(4, 31);
            this.GroupBoxInfo.Margin = new System.Windows.Forms.Padding(0);
            this.GroupBoxInfo.Name = "GroupBoxInfo";
            this.GroupBoxInfo.Padding = new System.Windows.Forms.Padding(0);
            this.GroupBoxInfo.Size = new System.Drawing.Size(443, 64);
            this.GroupBoxInfo.TabIndex = 88;
            this.GroupBoxInfo.TabStop = false;
            this.GroupBoxInfo.Text = "Prubezne skore penalt";
            // 
            // LabelAwayName
            // 
            this.LabelAwayName.Location = new System.Drawing.Point(265, 18);
            this.LabelAwayName.Name = "LabelAwayName";
            this.LabelAwayName.Size = new System.Drawing.Size(122, 13);
            this.LabelAwayName.TabIndex = 90;
            this.LabelAwayName.Text = "label2";
            this.LabelAwayName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelHomeName
            // 
            this.LabelHomeName.Location = new System.Drawing.Point(57, 16);
            this.LabelHomeName.Name = "LabelHomeName";
            this.LabelHomeName.Size = new System.Drawing.Size(114, 13);
            this.LabelHomeName.TabIndex = 89;
            this.LabelHomeName.Text = "label2";
            // 
            // ShootOutsAway
            // 
            this.ShootOutsAway.IsHomeTeam = false;
            this.ShootOutsAway.Location = new System.Drawing.Point(267, 34);
            this.ShootOutsAway.Name = "ShootOutsAway";
            this.ShootOutsAway.Size = new System.Drawing.Size(101, 21);
            this.ShootOutsAway.TabIndex = 88;
            // 
            // PictureBoxAway
            // 
            this.PictureBoxAway.Image = global::BRIRIVEL.Encoder.Produkce.Properties.Resources.Decin;
            this.PictureBoxAway.Location = new System.Drawing.Point(393, 16);
            this.PictureBoxAway.Name = "PictureBoxAway";
            this.PictureBoxAway.Size = new System.Drawing.Size(44, 38);
            this.PictureBoxAway.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBoxAway.TabIndex = 86;
            this.PictureBoxAway.TabStop = false;
            // 
            // PictureBoxHome
            // 
            this.PictureBoxHome.Image = global::BRIRIVEL.Encoder.Produkce.Properties.Resources.Decin;
            this.PictureBoxHome.Location = new System.Drawing.Point(7, 16);
            this.PictureBoxHome.Name = "PictureBoxHome";
            this.PictureBoxHome.Size = new System.Drawing.Size(44, 38);
            this.PictureBoxHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBoxHome.TabIndex = 85;
            this.PictureBoxHome.TabStop = false;
            // 
            // TextBoxShootoutAway
            // 
            this.TextBoxShootoutAway.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxShootoutAway.Enabled = false;
            this.TextBoxShootoutAway.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TextBoxShootoutAway.ForeColor = System.Drawing.Color.Black;
            this.TextBoxShootoutAway.Location = new System.Drawing.Point(226, 12);
            this.TextBoxShootoutAway.Name = "TextBoxShootoutAway";
            this.TextBoxShootoutAway.Size = new System.Drawing.Size(34, 35);
            this.TextBoxShootoutAway.TabIndex = 83;
            this.TextBoxShootoutAway.Text = "98";
            this.TextBoxShootoutAway.Visible = false;
            // 
            // TextBoxShootoutHome
            // 
            this.TextBoxShootoutHome.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxShootoutHome.Enabled = false;
            this.TextBoxShootoutHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TextBoxShootoutHome.ForeColor = System.Drawing.Color.Black;
            this.TextBoxShootoutHome.Location = new System.Drawing.Point(186, 12);
            this.TextBoxShootoutHome.Name = "TextBoxShootoutHome";
            this.TextBoxShootoutHome.Size = new System.Drawing.Size(34, 35);
            this.TextBoxShootoutHome.TabIndex = 82;
            this.TextBoxShootoutHome.Text = "89";
            this.TextBoxShootoutHome.Visible = false;
            // 
            // ShootOutsHome
            // 
            this.ShootOutsHome.IsHomeTeam = true;
            this.ShootOutsHome.Location = new System.Drawing.Point(80, 32);
            this.ShootOutsHome.Name = "ShootOutsHome";
            this.ShootOutsHome.Size = new System.Drawing.Size(101, 21);
            this.ShootOutsHome.TabIndex = 87;
            // 
            // ButtonStartingHome
            // 
            this.ButtonStartingHome.Location = new System.Drawing.Point(177, 12);
            this.ButtonStartingHome.Name = "ButtonStartingHome";
            this.ButtonStartingHome.Size = new System.Drawing.Size(44, 38);
            this.ButtonStartingHome.TabIndex = 84;
            this.ButtonStartingHome.Text = "domaci";
            this.ButtonStartingHome.UseVisualStyleBackColor = true;
            this.ButtonStartingHome.Click += new System.EventHandler(this.ButtonStartingHome_Click);
            // 
            // ButtonStartingAway
            // 
            this.ButtonStartingAway.Location = new System.Drawing.Point(225, 12);
            this.ButtonStartingAway.Name = "ButtonStartingAway";
            this.ButtonStartingAway.Size = new System.Drawing.Size(44, 38);
            this.ButtonStartingAway.TabIndex = 84;
            this.ButtonStartingAway.Text = "hoste";
            this.ButtonStartingAway.UseVisualStyleBackColor = true;
            this.ButtonStartingAway.Click += new System.EventHandler(this.ButtonStartingAway_Click);
            // 
            // GroupBoxExecution
            // 
            this.GroupBoxExecution.Controls.Add(this.actualExecutor);
            this.GroupBoxExecution.Location = new System.Drawing.Point(4, 106);
            this.GroupBoxExecution.Margin = new System.Windows.Forms.Padding(0);
            this.GroupBoxExecution.Name = "GroupBoxExecution";
            this.GroupBoxExecution.Padding = new System.Windows.Forms.Padding(0);
            this.GroupBoxExecution.Size = new System.Drawing.Size(443, 75);
            this.GroupBoxExecution.TabIndex = 89;
            this.GroupBoxExecution.TabStop = false;
            this.GroupBoxExecution.Text = "Execuce penalty";
            this.GroupBoxExecution.Visible = false;
            // 
            // actualExecutor
            // 
            this.actualExecutor.Location = new System.Drawing.Point(7, 17);
            this.actualExecutor.Margin = new System.Windows.Forms.Padding(0);
            this.actualExecutor.Name = "actualExecutor";
            this.actualExecutor.Size = new System.Drawing.Size(430, 50);
            this.actualExecutor.TabIndex = 0;
            // 
            // LabelListTitle
            // 
            this.LabelListTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelListTitle.BackColor = System.Drawing.Color.Black;
            this.LabelListTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelListTitle.ForeColor = System.Drawing.Color.White;
            this.LabelListTitle.Location = new System.Drawing.Point(0, 192);
            this.LabelListTitle.Margin = new System.Windows.Forms.Padding(0);
            this.LabelListTitle.Name = "LabelListTitle";
            this.LabelListTitle.Size = new System.Drawing.Size(450, 27);
            this.LabelListTitle.TabIndex = 91;
            this.LabelListTitle.Text = "Probehle penalty";
            // 
            // FlpShootouts
            // 
            this.FlpShootouts.AutoScroll = true;
            this.FlpShootouts.Location = new System.Drawing.Point(0, 222);
            this.FlpShootouts.Margin = new System.Windows.Forms.Padding(0);
            this.FlpShootouts.Name = "FlpShootouts";
            this.FlpShootouts.Size = new System.Drawing.Size(450, 275);
            this.FlpShootouts.TabIndex = 92;
            // 
            // ButtonEditActions
            // 
            this.ButtonEditActions.Location = new System.Drawing.Point(373, 194);
            this.ButtonEditActions.Name = "ButtonEditActions";
            this.ButtonEditActions.Size = new System.Drawing.Size(75, 23);
            this.ButtonEditActions.TabIndex = 94;
            this.ButtonEditActions.Text = "Upravit";
            this.ButtonEditActions.UseVisualStyleBackColor = true;
            this.ButtonEditActions.Click += new System.EventHandler(this.ButtonEditActions_Click);
            // 
            // chooseExecutor1
            // 
            this.chooseExecutor1.Location = new System.Drawing.Point(0, 192);
            this.chooseExecutor1.Name = "chooseExecutor1";
            this.chooseExecutor1.Size = new System.Drawing.Size(450, 305);
            this.chooseExecutor1.TabIndex = 93;
            this.chooseExecutor1.Visible = false;
            // 
            // PenaltyShootOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonEditActions);
            this.Controls.Add(this.FlpShootouts);
            this.Controls.Add(this.LabelListTitle);
            this.Controls.Add(this.GroupBoxInfo);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.GroupBoxExecution);
            this.Controls.Add(this.chooseExecutor1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PenaltyShootOut";
            this.Size = new System.Drawing.Size(450, 500);
            this.GroupBoxInfo.ResumeLayout(false);
            this.GroupBoxInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAway)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxHome)).EndInit();
            this.GroupBoxExecution.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.GroupBox GroupBoxInfo;
        private System.Windows.Forms.TextBox TextBoxShootoutAway;
        private System.Windows.Forms.TextBox TextBoxShootoutHome;
        private System.Windows.Forms.Button ButtonStartingHome;
        private System.Windows.Forms.Button ButtonStartingAway;
        private System.Windows.Forms.GroupBox GroupBoxExecution;
        private BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout.Executor actualExecutor;
        private System.Windows.Forms.PictureBox PictureBoxHome;
        private System.Windows.Forms.PictureBox PictureBoxAway;
        private System.Windows.Forms.Label LabelListTitle;
        private System.Windows.Forms.FlowLayoutPanel FlpShootouts;
        private BRIRIVEL.Encoder.Produkce.Controls.Components.ShootOuts ShootOutsHome;
        private BRIRIVEL.Encoder.Produkce.Controls.Components.ShootOuts ShootOutsAway;
        private System.Windows.Forms.Label LabelAwayName;
        private System.Windows.Forms.Label LabelHomeName;
        private BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout.ChooseExecutor chooseExecutor1;
        private System.Windows.Forms.Button ButtonEditActions;
    }
}
