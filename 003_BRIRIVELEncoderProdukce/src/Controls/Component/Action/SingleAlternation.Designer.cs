namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    partial class SingleAlternation
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelIncoming = new System.Windows.Forms.Label();
            this.LabelOutgoing = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelIncoming
            // 
            this.LabelIncoming.BackColor = System.Drawing.Color.Transparent;
            this.LabelIncoming.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelIncoming.Location = new System.Drawing.Point(110, 3);
            this.LabelIncoming.Name = "LabelIncoming";
            this.LabelIncoming.Size = new System.Drawing.Size(235, 18);
            this.LabelIncoming.TabIndex = 3;
            this.LabelIncoming.Text = "přichází";
            // 
            // LabelOutgoing
            // 
            this.LabelOutgoing.BackColor = System.Drawing.Color.Transparent;
            this.LabelOutgoing.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelOutgoing.Location = new System.Drawing.Point(110, 22);
            this.LabelOutgoing.Name = "LabelOutgoing";
            this.LabelOutgoing.Size = new System.Drawing.Size(150, 18);
            this.LabelOutgoing.TabIndex = 4;
            this.LabelOutgoing.Text = "odchází";
            // 
            // LabelState
            // 
            this.LabelState.Location = new System.Drawing.Point(262, 22);
            this.LabelState.Size = new System.Drawing.Size(60, 18);
            // 
            // SingleAlternation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelOutgoing);
            this.Controls.Add(this.LabelIncoming);
            this.Name = "SingleAlternation";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelIncoming;
        private System.Windows.Forms.Label LabelOutgoing;
    }
}
