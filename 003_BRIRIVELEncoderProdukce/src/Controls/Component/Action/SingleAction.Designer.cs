namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    partial class SingleAction<T>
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
            this.components = new System.ComponentModel.Container();
            this.LabelTime = new System.Windows.Forms.Label();
            this.LabelPhase = new System.Windows.Forms.Label();
            this.LabelTeam = new System.Windows.Forms.Label();
            this.LabelState = new System.Windows.Forms.Label();
            this.ButtonEdit = new System.Windows.Forms.Button();
            this.ToolTipAction = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // LabelTime
            // 
            this.LabelTime.BackColor = System.Drawing.Color.Transparent;
            this.LabelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelTime.Location = new System.Drawing.Point(3, 3);
            this.LabelTime.Name = "LabelTime";
            this.LabelTime.Size = new System.Drawing.Size(55, 18);
            this.LabelTime.TabIndex = 0;
            this.LabelTime.Text = "0:00";
            // 
            // LabelPhase
            // 
            this.LabelPhase.BackColor = System.Drawing.Color.Transparent;
            this.LabelPhase.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelPhase.Location = new System.Drawing.Point(3, 22);
            this.LabelPhase.Name = "LabelPhase";
            this.LabelPhase.Size = new System.Drawing.Size(55, 18);
            this.LabelPhase.TabIndex = 1;
            this.LabelPhase.Text = "1.";
            // 
            // LabelTeam
            // 
            this.LabelTeam.BackColor = System.Drawing.Color.Transparent;
            this.LabelTeam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelTeam.Location = new System.Drawing.Point(60, 3);
            this.LabelTeam.Name = "LabelTeam";
            this.LabelTeam.Size = new System.Drawing.Size(50, 18);
            this.LabelTeam.TabIndex = 2;
            this.LabelTeam.Text = "DOM";
            // 
            // LabelState
            // 
            this.LabelState.BackColor = System.Drawing.Color.Transparent;
            this.LabelState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelState.Location = new System.Drawing.Point(230, 22);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(115, 18);
            this.LabelState.TabIndex = 5;
            this.LabelState.Text = "stav";
            // 
            // ButtonEdit
            // 
            this.ButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonEdit.Location = new System.Drawing.Point(385, 8);
            this.ButtonEdit.Name = "ButtonEdit";
            this.ButtonEdit.Size = new System.Drawing.Size(62, 28);
            this.ButtonEdit.TabIndex = 6;
            this.ButtonEdit.Text = "Upravit";
            this.ButtonEdit.UseVisualStyleBackColor = true;
            this.ButtonEdit.Enabled = false;
            this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
            // 
            // SingleAction
            // 
            // AutoScaleDimensions a AutoScaleMode.Font nastaví návrh potomka (SinglePenalty, SingleAlternation) až po jeho
            // popiscích, aby se řádek škáloval celý najednou (Mono škáluje při ResumeLayout, popisky potomka by zůstaly nezměněné)
            this.Controls.Add(this.ButtonEdit);
            this.Controls.Add(this.LabelState);
            this.Controls.Add(this.LabelTeam);
            this.Controls.Add(this.LabelPhase);
            this.Controls.Add(this.LabelTime);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SingleAction";
            this.Size = new System.Drawing.Size(450, 44);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelTime;
        private System.Windows.Forms.Label LabelPhase;
        private System.Windows.Forms.Label LabelTeam;
        protected System.Windows.Forms.Label LabelState;
        private System.Windows.Forms.Button ButtonEdit;
        private System.Windows.Forms.ToolTip ToolTipAction;
    }
}
