namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditAlternation
{
    partial class EditAlternation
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
            this.LabelOutgoing = new System.Windows.Forms.Label();
            this.ButtonOutgoing = new System.Windows.Forms.Button();
            this.LabelIncoming = new System.Windows.Forms.Label();
            this.ButtonIncoming = new System.Windows.Forms.Button();
            this.LabelGameTime = new System.Windows.Forms.Label();
            this.NumericMinutes = new System.Windows.Forms.NumericUpDown();
            this.NumericSeconds = new System.Windows.Forms.NumericUpDown();
            this.LabelPhase = new System.Windows.Forms.Label();
            this.ComboBoxPhase = new System.Windows.Forms.ComboBox();
            this.CheckBoxDisabled = new System.Windows.Forms.CheckBox();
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
            // LabelOutgoing
            // 
            this.LabelOutgoing.Location = new System.Drawing.Point(10, 93);
            this.LabelOutgoing.Name = "LabelOutgoing";
            this.LabelOutgoing.Size = new System.Drawing.Size(95, 20);
            this.LabelOutgoing.TabIndex = 1;
            this.LabelOutgoing.Text = "Odchází";
            // 
            // ButtonOutgoing
            // 
            this.ButtonOutgoing.Location = new System.Drawing.Point(110, 83);
            this.ButtonOutgoing.Name = "ButtonOutgoing";
            this.ButtonOutgoing.Size = new System.Drawing.Size(270, 40);
            this.ButtonOutgoing.TabIndex = 2;
            this.ButtonOutgoing.Text = "hráč";
            this.ButtonOutgoing.UseVisualStyleBackColor = true;
            this.ButtonOutgoing.Click += new System.EventHandler(this.ButtonOutgoing_Click);
            // 
            // LabelIncoming
            // 
            this.LabelIncoming.Location = new System.Drawing.Point(10, 138);
            this.LabelIncoming.Name = "LabelIncoming";
            this.LabelIncoming.Size = new System.Drawing.Size(95, 20);
            this.LabelIncoming.TabIndex = 3;
            this.LabelIncoming.Text = "Přichází";
            // 
            // ButtonIncoming
            // 
            this.ButtonIncoming.Location = new System.Drawing.Point(110, 128);
            this.ButtonIncoming.Name = "ButtonIncoming";
            this.ButtonIncoming.Size = new System.Drawing.Size(270, 40);
            this.ButtonIncoming.TabIndex = 4;
            this.ButtonIncoming.Text = "hráč";
            this.ButtonIncoming.UseVisualStyleBackColor = true;
            this.ButtonIncoming.Click += new System.EventHandler(this.ButtonIncoming_Click);
            // 
            // LabelGameTime
            // 
            this.LabelGameTime.Location = new System.Drawing.Point(10, 183);
            this.LabelGameTime.Name = "LabelGameTime";
            this.LabelGameTime.Size = new System.Drawing.Size(95, 20);
            this.LabelGameTime.TabIndex = 5;
            this.LabelGameTime.Text = "Herní čas (min:s)";
            // 
            // NumericMinutes
            // 
            this.NumericMinutes.Location = new System.Drawing.Point(110, 180);
            this.NumericMinutes.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.NumericMinutes.Name = "NumericMinutes";
            this.NumericMinutes.Size = new System.Drawing.Size(60, 20);
            this.NumericMinutes.TabIndex = 6;
            // 
            // NumericSeconds
            // 
            this.NumericSeconds.Location = new System.Drawing.Point(180, 180);
            this.NumericSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.NumericSeconds.Name = "NumericSeconds";
            this.NumericSeconds.Size = new System.Drawing.Size(60, 20);
            this.NumericSeconds.TabIndex = 7;
            // 
            // LabelPhase
            // 
            this.LabelPhase.Location = new System.Drawing.Point(10, 218);
            this.LabelPhase.Name = "LabelPhase";
            this.LabelPhase.Size = new System.Drawing.Size(95, 20);
            this.LabelPhase.TabIndex = 8;
            this.LabelPhase.Text = "Fáze";
            // 
            // ComboBoxPhase
            // 
            this.ComboBoxPhase.DisplayMember = "Name";
            this.ComboBoxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPhase.Location = new System.Drawing.Point(110, 215);
            this.ComboBoxPhase.Name = "ComboBoxPhase";
            this.ComboBoxPhase.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxPhase.TabIndex = 9;
            // 
            // CheckBoxDisabled
            // 
            this.CheckBoxDisabled.Location = new System.Drawing.Point(110, 250);
            this.CheckBoxDisabled.Name = "CheckBoxDisabled";
            this.CheckBoxDisabled.Size = new System.Drawing.Size(330, 24);
            this.CheckBoxDisabled.TabIndex = 10;
            this.CheckBoxDisabled.Text = "Zrušené střídání (hráči zpět)";
            this.CheckBoxDisabled.UseVisualStyleBackColor = true;
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(110, 290);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(120, 40);
            this.ButtonSave.TabIndex = 11;
            this.ButtonSave.Text = "Uložit";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(240, 290);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(120, 40);
            this.ButtonCancel.TabIndex = 12;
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
            this.FlpPlayers.TabIndex = 13;
            this.FlpPlayers.Visible = false;
            // 
            // EditAlternation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.FlpPlayers);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.LabelOutgoing);
            this.Controls.Add(this.ButtonOutgoing);
            this.Controls.Add(this.LabelIncoming);
            this.Controls.Add(this.ButtonIncoming);
            this.Controls.Add(this.LabelGameTime);
            this.Controls.Add(this.NumericMinutes);
            this.Controls.Add(this.NumericSeconds);
            this.Controls.Add(this.LabelPhase);
            this.Controls.Add(this.ComboBoxPhase);
            this.Controls.Add(this.CheckBoxDisabled);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonCancel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditAlternation";
            this.Size = new System.Drawing.Size(450, 500);
            ((System.ComponentModel.ISupportInitialize)(this.NumericMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSeconds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.Label LabelOutgoing;
        private System.Windows.Forms.Button ButtonOutgoing;
        private System.Windows.Forms.Label LabelIncoming;
        private System.Windows.Forms.Button ButtonIncoming;
        private System.Windows.Forms.Label LabelGameTime;
        private System.Windows.Forms.NumericUpDown NumericMinutes;
        private System.Windows.Forms.NumericUpDown NumericSeconds;
        private System.Windows.Forms.Label LabelPhase;
        private System.Windows.Forms.ComboBox ComboBoxPhase;
        private System.Windows.Forms.CheckBox CheckBoxDisabled;
        private System.Windows.Forms.Button ButtonSave;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.FlowLayoutPanel FlpPlayers;
    }
}
