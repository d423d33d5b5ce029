namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditPenalty
{
    partial class EditPenalty
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelPlayer = new System.Windows.Forms.Label();
            this.ButtonPlayer = new System.Windows.Forms.Button();
            this.LabelPenaltyType = new System.Windows.Forms.Label();
            this.ComboBoxPenaltyType = new System.Windows.Forms.ComboBox();
            this.LabelCardType = new System.Windows.Forms.Label();
            this.ComboBoxCardType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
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
            // LabelPenaltyType
            // 
            this.LabelPenaltyType.Location = new System.Drawing.Point(10, 208);
            this.LabelPenaltyType.Name = "LabelPenaltyType";
            this.LabelPenaltyType.Size = new System.Drawing.Size(95, 20);
            this.LabelPenaltyType.TabIndex = 10;
            this.LabelPenaltyType.Text = "Trest";
            // 
            // ComboBoxPenaltyType
            // 
            this.ComboBoxPenaltyType.FormattingEnabled = true;
            this.ComboBoxPenaltyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPenaltyType.Location = new System.Drawing.Point(110, 205);
            this.ComboBoxPenaltyType.Name = "ComboBoxPenaltyType";
            this.ComboBoxPenaltyType.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxPenaltyType.TabIndex = 11;
            this.ComboBoxPenaltyType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboBoxPenaltyType_Format);
            // 
            // LabelCardType
            // 
            this.LabelCardType.Location = new System.Drawing.Point(10, 243);
            this.LabelCardType.Name = "LabelCardType";
            this.LabelCardType.Size = new System.Drawing.Size(95, 20);
            this.LabelCardType.TabIndex = 12;
            this.LabelCardType.Text = "Karta";
            // 
            // ComboBoxCardType
            // 
            this.ComboBoxCardType.FormattingEnabled = true;
            this.ComboBoxCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxCardType.Location = new System.Drawing.Point(110, 240);
            this.ComboBoxCardType.Name = "ComboBoxCardType";
            this.ComboBoxCardType.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxCardType.TabIndex = 13;
            this.ComboBoxCardType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboBoxCardType_Format);
            // 
            // EditPenalty
            // 
            this.Controls.Add(this.LabelPlayer);
            this.Controls.Add(this.ButtonPlayer);
            this.Controls.Add(this.LabelPenaltyType);
            this.Controls.Add(this.ComboBoxPenaltyType);
            this.Controls.Add(this.LabelCardType);
            this.Controls.Add(this.ComboBoxCardType);
            this.Name = "EditPenalty";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelPlayer;
        private System.Windows.Forms.Button ButtonPlayer;
        private System.Windows.Forms.Label LabelPenaltyType;
        private System.Windows.Forms.ComboBox ComboBoxPenaltyType;
        private System.Windows.Forms.Label LabelCardType;
        private System.Windows.Forms.ComboBox ComboBoxCardType;
    }
}
