/*
 * A user control holding OK and Cancel buttons in a fixed-size table whose layout and texts come
 * from the resources file. It exposes both buttons, the Cancel button's visibility and the OK
 * button's text to the host. The Cancel button carries DialogResult.Cancel, so clicking it sets
 * that result on a modal form it sits on. The OK button gets no result here, and both click
 * handlers do nothing, so hosts act through the exposed buttons.
 */
namespace be.cyladex.nbtbase.usercontrols
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   public class OKCancelPanel : System.Windows.Forms.UserControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TableLayoutPanel okCancelPanel;
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.Button cancelButton;
      public Button OKButton { get { return this.okButton; } }
      public Button CancelButton { get { return this.cancelButton; } }
      /// <summary>
      /// Reads Button.Visible, which is false while the panel itself is hidden, even after true was
      /// assigned.
      /// </summary>
      public bool CancelVisible
      {
         get { return this.cancelButton.Visible; }
         set { this.cancelButton.Visible = value; }
      }
      public string OKButtonText
      {
         get { return this.okButton.Text; }
         set { this.okButton.Text = value; }
      }
      public OKCancelPanel()
      {
         InitializeComponent();
      }

      private void okButton_Click(object sender, EventArgs e)
      {
      }

      private void cancelButton_Click(object sender, EventArgs e)
      {
      }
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OKCancelPanel));
         this.okCancelPanel = new System.Windows.Forms.TableLayoutPanel();
         this.okButton = new System.Windows.Forms.Button();
         this.cancelButton = new System.Windows.Forms.Button();
         this.okCancelPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // okCancelPanel
         // 
         resources.ApplyResources(this.okCancelPanel, "okCancelPanel");
         this.okCancelPanel.Controls.Add(this.okButton, 1, 0);
         this.okCancelPanel.Controls.Add(this.cancelButton, 2, 0);
         this.okCancelPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
         this.okCancelPanel.Name = "okCancelPanel";
         // 
         // okButton
         // 
         resources.ApplyResources(this.okButton, "okButton");
         this.okButton.MaximumSize = new System.Drawing.Size(100, 25);
         this.okButton.MinimumSize = new System.Drawing.Size(100, 25);
         this.okButton.Name = "okButton";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new System.EventHandler(this.okButton_Click);
         // 
         // cancelButton
         // 
         resources.ApplyResources(this.cancelButton, "cancelButton");
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.MinimumSize = new System.Drawing.Size(100, 25);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
         // 
         // OKCancelPanel
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.okCancelPanel);
         this.Name = "OKCancelPanel";
         this.okCancelPanel.ResumeLayout(false);
         this.okCancelPanel.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
