namespace SerialTool
{
    partial class FormCheckUpdate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.linkLabelWeb = new System.Windows.Forms.LinkLabel();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabelWeb
            // 
            this.linkLabelWeb.AutoSize = true;
            this.linkLabelWeb.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabelWeb.Location = new System.Drawing.Point(66, 52);
            this.linkLabelWeb.Name = "linkLabelWeb";
            this.linkLabelWeb.Size = new System.Drawing.Size(69, 19);
            this.linkLabelWeb.TabIndex = 2;
            this.linkLabelWeb.TabStop = true;
            this.linkLabelWeb.Text = "Update";
            this.linkLabelWeb.Click += new System.EventHandler(this.linkLabelWeb_Click);
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCurrentVersion.Location = new System.Drawing.Point(2, 1);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(216, 43);
            this.labelCurrentVersion.TabIndex = 3;
            this.labelCurrentVersion.Text = "等待检测版本";
            // 
            // FormCheckUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(220, 75);
            this.Controls.Add(this.labelCurrentVersion);
            this.Controls.Add(this.linkLabelWeb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckUpdate";
            this.Text = "检测更新";
            this.Load += new System.EventHandler(this.FormCheckUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabelWeb;
        private System.Windows.Forms.Label labelCurrentVersion;
    }
}
