using System;


using System.Windows.Forms;
using System.Drawing;

namespace ImageManager
{
    partial class Form1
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
            this.textBoxSourceLocation = new System.Windows.Forms.TextBox();
            this.buttonBrowseSource = new System.Windows.Forms.Button();
            this.labelSourceLocation = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTargetLocation = new System.Windows.Forms.TextBox();
            this.buttonBrowseTarget = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSizeChangeRatio = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
            this.labelOutputFileNamePrefix = new System.Windows.Forms.Label();
            this.textBoxOutputFileNamePrefix = new System.Windows.Forms.TextBox();
            this.checkBoxRenameFiles = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFileCountSoFar = new System.Windows.Forms.TextBox();
            this.textBoxFileProcessSoFar = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxSourceLocation
            // 
            this.textBoxSourceLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxSourceLocation.Location = new System.Drawing.Point(32, 54);
            this.textBoxSourceLocation.Name = "textBoxSourceLocation";
            this.textBoxSourceLocation.Size = new System.Drawing.Size(312, 20);
            this.textBoxSourceLocation.TabIndex = 0;
            this.textBoxSourceLocation.TextChanged += new System.EventHandler(this.textBoxSourceLocation_TextChanged);
            // 
            // buttonBrowseSource
            // 
            this.buttonBrowseSource.Location = new System.Drawing.Point(350, 52);
            this.buttonBrowseSource.Name = "buttonBrowseSource";
            this.buttonBrowseSource.Size = new System.Drawing.Size(61, 23);
            this.buttonBrowseSource.TabIndex = 1;
            this.buttonBrowseSource.Text = "Browse";
            this.buttonBrowseSource.UseVisualStyleBackColor = true;
            this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
            // 
            // labelSourceLocation
            // 
            this.labelSourceLocation.AutoSize = true;
            this.labelSourceLocation.Location = new System.Drawing.Point(29, 34);
            this.labelSourceLocation.Name = "labelSourceLocation";
            this.labelSourceLocation.Size = new System.Drawing.Size(117, 13);
            this.labelSourceLocation.TabIndex = 2;
            this.labelSourceLocation.Text = "Source Folder Location";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Target Folder Location";
            // 
            // textBoxTargetLocation
            // 
            this.textBoxTargetLocation.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxTargetLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTargetLocation.Location = new System.Drawing.Point(32, 111);
            this.textBoxTargetLocation.Name = "textBoxTargetLocation";
            this.textBoxTargetLocation.Size = new System.Drawing.Size(312, 20);
            this.textBoxTargetLocation.TabIndex = 4;
            // 
            // buttonBrowseTarget
            // 
            this.buttonBrowseTarget.Location = new System.Drawing.Point(350, 109);
            this.buttonBrowseTarget.Name = "buttonBrowseTarget";
            this.buttonBrowseTarget.Size = new System.Drawing.Size(61, 23);
            this.buttonBrowseTarget.TabIndex = 5;
            this.buttonBrowseTarget.Text = "Browse";
            this.buttonBrowseTarget.UseVisualStyleBackColor = true;
            this.buttonBrowseTarget.Click += new System.EventHandler(this.buttonBrowseTarget_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Size Change Ratio";
            // 
            // textBoxSizeChangeRatio
            // 
            this.textBoxSizeChangeRatio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxSizeChangeRatio.Location = new System.Drawing.Point(132, 155);
            this.textBoxSizeChangeRatio.MaxLength = 3;
            this.textBoxSizeChangeRatio.Name = "textBoxSizeChangeRatio";
            this.textBoxSizeChangeRatio.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBoxSizeChangeRatio.Size = new System.Drawing.Size(212, 20);
            this.textBoxSizeChangeRatio.TabIndex = 7;
            this.textBoxSizeChangeRatio.Text = "30";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(132, 322);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(165, 40);
            this.button1.TabIndex = 8;
            this.button1.Text = "Change Image Size";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(348, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "(%)";
            // 
            // checkBoxRecursive
            // 
            this.checkBoxRecursive.AutoSize = true;
            this.checkBoxRecursive.Checked = true;
            this.checkBoxRecursive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRecursive.Location = new System.Drawing.Point(132, 281);
            this.checkBoxRecursive.Name = "checkBoxRecursive";
            this.checkBoxRecursive.Size = new System.Drawing.Size(172, 17);
            this.checkBoxRecursive.TabIndex = 10;
            this.checkBoxRecursive.Text = "Include Subfolders Recursively";
            this.checkBoxRecursive.UseVisualStyleBackColor = true;
            // 
            // labelOutputFileNamePrefix
            // 
            this.labelOutputFileNamePrefix.AutoSize = true;
            this.labelOutputFileNamePrefix.Location = new System.Drawing.Point(49, 231);
            this.labelOutputFileNamePrefix.Name = "labelOutputFileNamePrefix";
            this.labelOutputFileNamePrefix.Size = new System.Drawing.Size(83, 13);
            this.labelOutputFileNamePrefix.TabIndex = 11;
            this.labelOutputFileNamePrefix.Text = "File Name Prefix";
            // 
            // textBoxOutputFileNamePrefix
            // 
            this.textBoxOutputFileNamePrefix.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxOutputFileNamePrefix.Location = new System.Drawing.Point(132, 229);
            this.textBoxOutputFileNamePrefix.Name = "textBoxOutputFileNamePrefix";
            this.textBoxOutputFileNamePrefix.Size = new System.Drawing.Size(212, 20);
            this.textBoxOutputFileNamePrefix.TabIndex = 12;
            // 
            // checkBoxRenameFiles
            // 
            this.checkBoxRenameFiles.AutoSize = true;
            this.checkBoxRenameFiles.Location = new System.Drawing.Point(32, 200);
            this.checkBoxRenameFiles.Name = "checkBoxRenameFiles";
            this.checkBoxRenameFiles.Size = new System.Drawing.Size(317, 17);
            this.checkBoxRenameFiles.TabIndex = 13;
            this.checkBoxRenameFiles.Text = "Rename Output Image Files ? (PrefixName + AutoNumber.jpg)";
            this.checkBoxRenameFiles.UseVisualStyleBackColor = true;
            this.checkBoxRenameFiles.CheckedChanged += new System.EventHandler(this.checkBoxRenameFiles_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(32, 390);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(379, 23);
            this.progressBar1.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Location = new System.Drawing.Point(125, 466);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(179, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "developed by Jane Doe, April 2008";
            // 
            // textBoxFileCountSoFar
            // 
            this.textBoxFileCountSoFar.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxFileCountSoFar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxFileCountSoFar.Location = new System.Drawing.Point(34, 420);
            this.textBoxFileCountSoFar.Name = "textBoxFileCountSoFar";
            this.textBoxFileCountSoFar.Size = new System.Drawing.Size(55, 13);
            this.textBoxFileCountSoFar.TabIndex = 16;
            this.textBoxFileCountSoFar.Text = "458/976:";
            // 
            // textBoxFileProcessSoFar
            // 
            this.textBoxFileProcessSoFar.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxFileProcessSoFar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxFileProcessSoFar.Location = new System.Drawing.Point(93, 420);
            this.textBoxFileProcessSoFar.Name = "textBoxFileProcessSoFar";
            this.textBoxFileProcessSoFar.Size = new System.Drawing.Size(317, 13);
            this.textBoxFileProcessSoFar.TabIndex = 17;
            this.textBoxFileProcessSoFar.Text = "IMG0245.JPG => jane01.jpg";
            this.textBoxFileProcessSoFar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 481);
            this.Controls.Add(this.textBoxFileProcessSoFar);
            this.Controls.Add(this.textBoxFileCountSoFar);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBoxRenameFiles);
            this.Controls.Add(this.textBoxOutputFileNamePrefix);
            this.Controls.Add(this.labelOutputFileNamePrefix);
            this.Controls.Add(this.checkBoxRecursive);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBoxSizeChangeRatio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonBrowseTarget);
            this.Controls.Add(this.textBoxTargetLocation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelSourceLocation);
            this.Controls.Add(this.buttonBrowseSource);
            this.Controls.Add(this.textBoxSourceLocation);
            this.Name = "Form1";
            this.Text = "Bulk Image Resize Manager";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxSourceLocation;
        private System.Windows.Forms.Button buttonBrowseSource;
        private System.Windows.Forms.Label labelSourceLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTargetLocation;
        private System.Windows.Forms.Button buttonBrowseTarget;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSizeChangeRatio;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxRecursive;
        private System.Windows.Forms.Label labelOutputFileNamePrefix;
        private System.Windows.Forms.TextBox textBoxOutputFileNamePrefix;
        private System.Windows.Forms.CheckBox checkBoxRenameFiles;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxFileCountSoFar;
        private System.Windows.Forms.TextBox textBoxFileProcessSoFar;
    }
}
