namespace TextReportWriter
{
  partial class TextReportWriterSettingsControl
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
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.tbOutputFolder = new System.Windows.Forms.TextBox();
      this.cbReadOnly = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(71, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Output folder:";
      // 
      // tbOutputFolder
      // 
      this.tbOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tbOutputFolder.Location = new System.Drawing.Point(148, 6);
      this.tbOutputFolder.Name = "tbOutputFolder";
      this.tbOutputFolder.Size = new System.Drawing.Size(312, 20);
      this.tbOutputFolder.TabIndex = 1;
      // 
      // cbReadOnly
      // 
      this.cbReadOnly.AutoSize = true;
      this.cbReadOnly.Location = new System.Drawing.Point(148, 32);
      this.cbReadOnly.Name = "cbReadOnly";
      this.cbReadOnly.Size = new System.Drawing.Size(15, 14);
      this.cbReadOnly.TabIndex = 2;
      this.cbReadOnly.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(3, 32);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(80, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "Mark read-only:";
      // 
      // TextReportWriterSettingsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cbReadOnly);
      this.Controls.Add(this.tbOutputFolder);
      this.Controls.Add(this.label1);
      this.Name = "TextReportWriterSettingsControl";
      this.Size = new System.Drawing.Size(465, 57);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox tbOutputFolder;
    private System.Windows.Forms.CheckBox cbReadOnly;
    private System.Windows.Forms.Label label2;
  }
}
