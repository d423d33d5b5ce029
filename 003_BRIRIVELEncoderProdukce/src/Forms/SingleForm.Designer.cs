namespace BRIRIVEL.Encoder.Produkce.Forms
{
    partial class SingleForm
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
            this.PanelBottomRow = new System.Windows.Forms.Panel();
            this.PanelCenterColumn = new System.Windows.Forms.FlowLayoutPanel();
            this.penaltyList1 = new BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.PenaltyList();
            this.alternationList1 = new BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.AlternationList();
            this.penaltyShootOut1 = new BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.PenaltyShootOut();
            this.PanelCenterColumn.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBottomRow
            // 
            this.PanelBottomRow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBottomRow.Location = new System.Drawing.Point(0, 520);
            this.PanelBottomRow.Name = "PanelBottomRow";
            this.PanelBottomRow.Size = new System.Drawing.Size(1360, 40);
            this.PanelBottomRow.TabIndex = 0;
            // 
            // PanelCenterColumn
            // 
            this.PanelCenterColumn.AutoScroll = true;
            this.PanelCenterColumn.Controls.Add(this.penaltyList1);
            this.PanelCenterColumn.Controls.Add(this.alternationList1);
            this.PanelCenterColumn.Controls.Add(this.penaltyShootOut1);
            this.PanelCenterColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelCenterColumn.Location = new System.Drawing.Point(0, 0);
            this.PanelCenterColumn.Name = "PanelCenterColumn";
            this.PanelCenterColumn.Size = new System.Drawing.Size(1360, 520);
            this.PanelCenterColumn.TabIndex = 1;
            // 
            // penaltyList1
            // 
            this.penaltyList1.Margin = new System.Windows.Forms.Padding(0);
            this.penaltyList1.Name = "penaltyList1";
            this.penaltyList1.TabIndex = 0;
            // 
            // alternationList1
            // 
            this.alternationList1.Margin = new System.Windows.Forms.Padding(0);
            this.alternationList1.Name = "alternationList1";
            this.alternationList1.TabIndex = 1;
            // 
            // penaltyShootOut1
            // 
            this.penaltyShootOut1.Margin = new System.Windows.Forms.Padding(0);
            this.penaltyShootOut1.Name = "penaltyShootOut1";
            this.penaltyShootOut1.TabIndex = 2;
            // 
            // SingleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1360, 560);
            this.Controls.Add(this.PanelCenterColumn);
            this.Controls.Add(this.PanelBottomRow);
            this.Name = "SingleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRIRIVEL Encoder Produkce";
            this.PanelCenterColumn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PanelBottomRow;
        private System.Windows.Forms.FlowLayoutPanel PanelCenterColumn;
        private BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.PenaltyList penaltyList1;
        private BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.AlternationList alternationList1;
        private BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.PenaltyShootOut penaltyShootOut1;
    }
}
