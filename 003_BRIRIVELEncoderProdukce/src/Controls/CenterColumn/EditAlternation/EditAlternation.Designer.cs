namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditAlternation
{
    partial class EditAlternation
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelOutgoing = new System.Windows.Forms.Label();
            this.ButtonOutgoing = new System.Windows.Forms.Button();
            this.LabelIncoming = new System.Windows.Forms.Label();
            this.ButtonIncoming = new System.Windows.Forms.Button();
            this.CheckBoxDisabled = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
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
            // CheckBoxDisabled
            // 
            this.CheckBoxDisabled.Location = new System.Drawing.Point(110, 250);
            this.CheckBoxDisabled.Name = "CheckBoxDisabled";
            this.CheckBoxDisabled.Size = new System.Drawing.Size(330, 24);
            this.CheckBoxDisabled.TabIndex = 10;
            this.CheckBoxDisabled.Text = "Zrušené střídání (hráči zpět)";
            this.CheckBoxDisabled.UseVisualStyleBackColor = true;
            // 
            // LabelGameTime
            // 
            this.LabelGameTime.Location = new System.Drawing.Point(10, 183);
            // 
            // NumericMinutes
            // 
            this.NumericMinutes.Location = new System.Drawing.Point(110, 180);
            // 
            // NumericSeconds
            // 
            this.NumericSeconds.Location = new System.Drawing.Point(180, 180);
            // 
            // LabelPhase
            // 
            this.LabelPhase.Location = new System.Drawing.Point(10, 218);
            // 
            // ComboBoxPhase
            // 
            this.ComboBoxPhase.Location = new System.Drawing.Point(110, 215);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(110, 290);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(240, 290);
            // 
            // EditAlternation
            // 
            this.Controls.Add(this.LabelOutgoing);
            this.Controls.Add(this.ButtonOutgoing);
            this.Controls.Add(this.LabelIncoming);
            this.Controls.Add(this.ButtonIncoming);
            this.Controls.Add(this.CheckBoxDisabled);
            this.Name = "EditAlternation";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelOutgoing;
        private System.Windows.Forms.Button ButtonOutgoing;
        private System.Windows.Forms.Label LabelIncoming;
        private System.Windows.Forms.Button ButtonIncoming;
        private System.Windows.Forms.CheckBox CheckBoxDisabled;
    }
}
