namespace BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base
{
    partial class EditActionBase<T, TRow>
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
            this.LabelGameTime = new System.Windows.Forms.Label();
            this.NumericMinutes = new System.Windows.Forms.NumericUpDown();
            this.NumericSeconds = new System.Windows.Forms.NumericUpDown();
            this.LabelPhase = new System.Windows.Forms.Label();
            this.ComboBoxPhase = new System.Windows.Forms.ComboBox();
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
            // LabelGameTime
            // 
            this.LabelGameTime.Location = new System.Drawing.Point(10, 138);
            this.LabelGameTime.Name = "LabelGameTime";
            this.LabelGameTime.Size = new System.Drawing.Size(95, 20);
            this.LabelGameTime.TabIndex = 5;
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
            this.NumericMinutes.TabIndex = 6;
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
            this.NumericSeconds.TabIndex = 7;
            // 
            // LabelPhase
            // 
            this.LabelPhase.Location = new System.Drawing.Point(10, 173);
            this.LabelPhase.Name = "LabelPhase";
            this.LabelPhase.Size = new System.Drawing.Size(95, 20);
            this.LabelPhase.TabIndex = 8;
            this.LabelPhase.Text = "Fáze";
            // 
            // ComboBoxPhase
            // 
            this.ComboBoxPhase.DisplayMember = "Name";
            this.ComboBoxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPhase.Location = new System.Drawing.Point(110, 170);
            this.ComboBoxPhase.Name = "ComboBoxPhase";
            this.ComboBoxPhase.Size = new System.Drawing.Size(200, 21);
            this.ComboBoxPhase.TabIndex = 9;
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(110, 285);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(120, 40);
            this.ButtonSave.TabIndex = 14;
            this.ButtonSave.Text = "Uložit";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(240, 285);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(120, 40);
            this.ButtonCancel.TabIndex = 15;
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
            this.FlpPlayers.TabIndex = 16;
            this.FlpPlayers.Visible = false;
            // 
            // EditActionBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.FlpPlayers);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.LabelGameTime);
            this.Controls.Add(this.NumericMinutes);
            this.Controls.Add(this.NumericSeconds);
            this.Controls.Add(this.LabelPhase);
            this.Controls.Add(this.ComboBoxPhase);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonCancel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditActionBase";
            this.Size = new System.Drawing.Size(450, 500);
            ((System.ComponentModel.ISupportInitialize)(this.NumericMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSeconds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTitle;
        protected System.Windows.Forms.Label LabelGameTime;
        protected System.Windows.Forms.NumericUpDown NumericMinutes;
        protected System.Windows.Forms.NumericUpDown NumericSeconds;
        protected System.Windows.Forms.Label LabelPhase;
        protected System.Windows.Forms.ComboBox ComboBoxPhase;
        protected System.Windows.Forms.Button ButtonSave;
        protected System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.FlowLayoutPanel FlpPlayers;
    }
}
