namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
    partial class SelectGoaler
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
            this.FlpPlayers = new System.Windows.Forms.FlowLayoutPanel();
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
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.Text = "Vyberte hráče";
            // 
            // FlpPlayers
            // 
            this.FlpPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlpPlayers.AutoScroll = true;
            this.FlpPlayers.Location = new System.Drawing.Point(0, 30);
            this.FlpPlayers.Margin = new System.Windows.Forms.Padding(0);
            this.FlpPlayers.Name = "FlpPlayers";
            this.FlpPlayers.Size = new System.Drawing.Size(450, 275);
            this.FlpPlayers.TabIndex = 1;
            // 
            // SelectGoaler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.FlpPlayers);
            this.Controls.Add(this.LabelTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SelectGoaler";
            this.Size = new System.Drawing.Size(450, 305);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.FlowLayoutPanel FlpPlayers;
    }
}
