namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    partial class SinglePenalty
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelPlayer = new System.Windows.Forms.Label();
            this.LabelType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelPlayer
            // 
            this.LabelPlayer.BackColor = System.Drawing.Color.Transparent;
            this.LabelPlayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelPlayer.Location = new System.Drawing.Point(110, 3);
            this.LabelPlayer.Name = "LabelPlayer";
            this.LabelPlayer.Size = new System.Drawing.Size(235, 18);
            this.LabelPlayer.TabIndex = 3;
            this.LabelPlayer.Text = "hráč";
            // 
            // LabelType
            // 
            this.LabelType.BackColor = System.Drawing.Color.Transparent;
            this.LabelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelType.Location = new System.Drawing.Point(60, 22);
            this.LabelType.Name = "LabelType";
            this.LabelType.Size = new System.Drawing.Size(170, 18);
            this.LabelType.TabIndex = 4;
            this.LabelType.Text = "trest";
            // 
            // SinglePenalty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelType);
            this.Controls.Add(this.LabelPlayer);
            this.Name = "SinglePenalty";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelPlayer;
        private System.Windows.Forms.Label LabelType;
    }
}
