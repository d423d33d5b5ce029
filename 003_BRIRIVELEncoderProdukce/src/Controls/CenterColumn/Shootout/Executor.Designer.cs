namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout
{
    partial class Executor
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
            this.LabelTeam = new System.Windows.Forms.Label();
            this.ButtonExecutor = new System.Windows.Forms.Button();
            this.ButtonSuccess = new System.Windows.Forms.Button();
            this.ButtonFail = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelTeam
            // 
            this.LabelTeam.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelTeam.Location = new System.Drawing.Point(0, 0);
            this.LabelTeam.Margin = new System.Windows.Forms.Padding(0);
            this.LabelTeam.Name = "LabelTeam";
            this.LabelTeam.Size = new System.Drawing.Size(70, 50);
            this.LabelTeam.TabIndex = 0;
            this.LabelTeam.Text = "DOM";
            this.LabelTeam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButtonExecutor
            // 
            this.ButtonExecutor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ButtonExecutor.Location = new System.Drawing.Point(70, 0);
            this.ButtonExecutor.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonExecutor.Name = "ButtonExecutor";
            this.ButtonExecutor.Size = new System.Drawing.Size(190, 50);
            this.ButtonExecutor.TabIndex = 1;
            this.ButtonExecutor.Text = "Vyberte exekutora";
            this.ButtonExecutor.UseVisualStyleBackColor = true;
            this.ButtonExecutor.Click += new System.EventHandler(this.ButtonExecutor_Click);
            // 
            // ButtonSuccess
            // 
            this.ButtonSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ButtonSuccess.Location = new System.Drawing.Point(265, 0);
            this.ButtonSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonSuccess.Name = "ButtonSuccess";
            this.ButtonSuccess.Size = new System.Drawing.Size(80, 50);
            this.ButtonSuccess.TabIndex = 2;
            this.ButtonSuccess.Text = "Gól";
            this.ButtonSuccess.UseVisualStyleBackColor = true;
            this.ButtonSuccess.Click += new System.EventHandler(this.ButtonSuccess_Click);
            // 
            // ButtonFail
            // 
            this.ButtonFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ButtonFail.Location = new System.Drawing.Point(350, 0);
            this.ButtonFail.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonFail.Name = "ButtonFail";
            this.ButtonFail.Size = new System.Drawing.Size(80, 50);
            this.ButtonFail.TabIndex = 3;
            this.ButtonFail.Text = "Neproměnil";
            this.ButtonFail.UseVisualStyleBackColor = true;
            this.ButtonFail.Click += new System.EventHandler(this.ButtonFail_Click);
            // 
            // Executor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ButtonFail);
            this.Controls.Add(this.ButtonSuccess);
            this.Controls.Add(this.ButtonExecutor);
            this.Controls.Add(this.LabelTeam);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Executor";
            this.Size = new System.Drawing.Size(430, 50);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTeam;
        private System.Windows.Forms.Button ButtonExecutor;
        private System.Windows.Forms.Button ButtonSuccess;
        private System.Windows.Forms.Button ButtonFail;
    }
}
