namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
    partial class AlternationList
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
            this.FlpActions = new System.Windows.Forms.FlowLayoutPanel();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.editAlternation1 = new BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditAlternation.EditAlternation();
            this.ButtonEdableEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FlpActions
            // 
            this.FlpActions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlpActions.AutoScroll = true;
            this.FlpActions.Location = new System.Drawing.Point(0, 30);
            this.FlpActions.Margin = new System.Windows.Forms.Padding(0);
            this.FlpActions.Name = "FlpActions";
            this.FlpActions.Size = new System.Drawing.Size(450, 470);
            this.FlpActions.TabIndex = 18;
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
            this.LabelTitle.TabIndex = 19;
            this.LabelTitle.Text = "Přehled střídání";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editAlternation1
            // 
            this.editAlternation1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editAlternation1.DataItem = null;
            this.editAlternation1.Location = new System.Drawing.Point(0, 0);
            this.editAlternation1.Margin = new System.Windows.Forms.Padding(0);
            this.editAlternation1.Name = "editAlternation1";
            this.editAlternation1.SingeActionUc = null;
            this.editAlternation1.Size = new System.Drawing.Size(450, 500);
            this.editAlternation1.TabIndex = 20;
            this.editAlternation1.Title = "Úprava akce";
            this.editAlternation1.Visible = false;
            // 
            // ButtonEdableEdit
            // 
            this.ButtonEdableEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonEdableEdit.Location = new System.Drawing.Point(373, 3);
            this.ButtonEdableEdit.Name = "ButtonEdableEdit";
            this.ButtonEdableEdit.Size = new System.Drawing.Size(75, 23);
            this.ButtonEdableEdit.TabIndex = 21;
            this.ButtonEdableEdit.Text = "Upravit";
            this.ButtonEdableEdit.UseVisualStyleBackColor = true;
            this.ButtonEdableEdit.Click += new System.EventHandler(this.ButtonEdableEdit_Click);
            // 
            // AlternationList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonEdableEdit);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.editAlternation1);
            this.Controls.Add(this.FlpActions);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AlternationList";
            this.Size = new System.Drawing.Size(450, 500);
            this.SizeChanged += new System.EventHandler(this.AlternationList_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel FlpActions;
        private System.Windows.Forms.Label LabelTitle;
        private EditAlternation.EditAlternation editAlternation1;
        private System.Windows.Forms.Button ButtonEdableEdit;
    }
}
