namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditPenalty
{
    partial class EditPenalty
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
            this.LabelTitle = new System.Windows.Forms.Label();
            this.LabelPlayer = new System.Windows.Forms.Label();
            this.ButtonPlayer = new System.Windows.Forms.Button();
            this.LabelGameTime = new System.Windows.Forms.Label();
            this.NumericMinutes = new System.Windows.Forms.NumericUpDown();
            this.NumericSeconds = new System.Windows.Forms.NumericUpDown();
            this.LabelPhase = new System.Windows.Forms.Label();
            this.ComboBoxPhase = new System.Windows.Forms.ComboBox();
            this.LabelPenaltyType = new System.Windows.Forms.Label();
            this.ComboBoxPenaltyType = new System.Windows.Forms.ComboBox();
            this.LabelCardType = new System.Windows.Forms.Label();
            this.ComboBoxCardType = new System.Windows.Forms.ComboBox();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.FlpPlayers = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.NumericMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSeconds)).BeginInit();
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
            this.LabelTitle.Size = new System.Drawing.Size(450, 30);
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.Text = "Úprava akce";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelPlayer
            // 
            this.LabelPlayer.Location = new System.Drawing.Point(10, 93);
            this.LabelPlayer.Name = "LabelPlayer";
            this.LabelPlayer.Size = new System.Drawing.Size(95, 20);
            this.LabelPlayer.TabIndex = 1;
            this.LabelPlayer.Text = "Hráč";
            // 
            // ButtonPlayer
            // 
            this.ButtonPlayer.Location = new System.Drawing.Point(110, 83);
            this.ButtonPlayer.Name = "ButtonPlayer";
            this.ButtonPlayer.Size = new System.Drawing.Size(270, 40);
            this.ButtonPlayer.TabIndex = 2;
            this.ButtonPlayer.Text = "hráč";
            this.ButtonPlayer.UseVisualStyleBackColor = true;
            this.ButtonPlayer.Click += new System.EventHandler(this.ButtonPlayer_Click);
            // 
            // LabelGameTime
            // 
            this.LabelGameTime.Location = new System.Drawing.Point(10, 138);
            this.LabelGameTime.Name = "LabelGameTime";
            this.LabelGameTime.Size = new System.Drawing.Size(95, 20);
            this.LabelGameTime.TabIndex = 3;
            this.LabelGameTime.Text = "Herní čas (min:s)";
            // 
            // NumericMinutes
            // 
            this.NumericMinutes.Location = new System.Drawing.Point(110, 135);
            this.NumericMinutes.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.NumericMinutes.Name = "NumericMinutes";
            this.NumericMinutes.Size = new System.Drawing.Size(60, 20);
            this.NumericMinutes.TabIndex = 4;
            // 
            // NumericSeconds
            // 
            this.NumericSeconds.Location = new System.Drawing.Point(180, 135);
            this.NumericSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.NumericSeconds.Name = "NumericSeconds";
            this.NumericSeconds.Size = new System.Drawing.Size(60, 20);
            this.NumericSeconds.TabIndex = 5;
            // 
            // LabelPhase
            // 
            this.LabelPhase.Location = new System.Drawing.Point(10, 173);
            this.LabelPhase.Name = "LabelPhase";
            this.LabelPhase.Size = new System.Drawing.Size(95, 20);
            this.LabelPhase.TabIndex = 6;
            this.LabelPhase.Text = "Fáze";
            // 
            // ComboBoxPhase
            // 
            this.ComboBoxPhase.DisplayMember = "Name";
            this.ComboBoxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPhase.Location = new System.Drawing.Point(110, 170);
            this.ComboBoxPhase.Name = "ComboBoxPhase";
            this.ComboBoxPhase.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxPhase.TabIndex = 7;
            // 
            // LabelPenaltyType
            // 
            this.LabelPenaltyType.Location = new System.Drawing.Point(10, 208);
            this.LabelPenaltyType.Name = "LabelPenaltyType";
            this.LabelPenaltyType.Size = new System.Drawing.Size(95, 20);
            this.LabelPenaltyType.TabIndex = 8;
            this.LabelPenaltyType.Text = "Trest";
            // 
            // ComboBoxPenaltyType
            // 
            this.ComboBoxPenaltyType.FormattingEnabled = true;
            this.ComboBoxPenaltyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPenaltyType.Location = new System.Drawing.Point(110, 205);
            this.ComboBoxPenaltyType.Name = "ComboBoxPenaltyType";
            this.ComboBoxPenaltyType.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxPenaltyType.TabIndex = 9;
            this.ComboBoxPenaltyType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboBoxPenaltyType_Format);
            // 
            // LabelCardType
            // 
            this.LabelCardType.Location = new System.Drawing.Point(10, 243);
            this.LabelCardType.Name = "LabelCardType";
            this.LabelCardType.Size = new System.Drawing.Size(95, 20);
            this.LabelCardType.TabIndex = 10;
            this.LabelCardType.Text = "Karta";
            // 
            // ComboBoxCardType
            // 
            this.ComboBoxCardType.FormattingEnabled = true;
            this.ComboBoxCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxCardType.Location = new System.Drawing.Point(110, 240);
            this.ComboBoxCardType.Name = "ComboBoxCardType";
            this.ComboBoxCardType.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxCardType.TabIndex = 11;
            this.ComboBoxCardType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboBoxCardType_Format);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(110, 285);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(120, 40);
            this.ButtonSave.TabIndex = 12;
            this.ButtonSave.Text = "Uložit";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(240, 285);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(120, 40);
            this.ButtonCancel.TabIndex = 13;
            this.ButtonCancel.Text = "Zpět";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FlpPlayers
            // 
            this.FlpPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlpPlayers.AutoScroll = true;
            this.FlpPlayers.BackColor = System.Drawing.SystemColors.Control;
            this.FlpPlayers.Location = new System.Drawing.Point(0, 30);
            this.FlpPlayers.Margin = new System.Windows.Forms.Padding(0);
            this.FlpPlayers.Name = "FlpPlayers";
            this.FlpPlayers.Size = new System.Drawing.Size(450, 470);
            this.FlpPlayers.TabIndex = 14;
            this.FlpPlayers.Visible = false;
            // 
            // EditPenalty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.FlpPlayers);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.LabelPlayer);
            this.Controls.Add(this.ButtonPlayer);
            this.Controls.Add(this.LabelGameTime);
            this.Controls.Add(this.NumericMinutes);
            this.Controls.Add(this.NumericSeconds);
            this.Controls.Add(this.LabelPhase);
            this.Controls.Add(this.ComboBoxPhase);
            this.Controls.Add(this.LabelPenaltyType);
            this.Controls.Add(this.ComboBoxPenaltyType);
            this.Controls.Add(this.LabelCardType);
            this.Controls.Add(this.ComboBoxCardType);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonCancel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditPenalty";
            this.Size = new System.Drawing.Size(450, 500);
            ((System.ComponentModel.ISupportInitialize)(this.NumericMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSeconds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.Label LabelPlayer;
        private System.Windows.Forms.Button ButtonPlayer;
        private System.Windows.Forms.Label LabelGameTime;
        private System.Windows.Forms.NumericUpDown NumericMinutes;
        private System.Windows.Forms.NumericUpDown NumericSeconds;
        private System.Windows.Forms.Label LabelPhase;
        private System.Windows.Forms.ComboBox ComboBoxPhase;
        private System.Windows.Forms.Label LabelPenaltyType;
        private System.Windows.Forms.ComboBox ComboBoxPenaltyType;
        private System.Windows.Forms.Label LabelCardType;
        private System.Windows.Forms.ComboBox ComboBoxCardType;
        private System.Windows.Forms.Button ButtonSave;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.FlowLayoutPanel FlpPlayers;
    }
}
