/*
 * Base form that adds each child window to frmCDIMain.ChildForms while it is open and routes
 * clicks and key presses on the window and its controls to frmCDIMain's auto-logout handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	public class ChildFormBase : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

		public ChildFormBase()
		{
			this.Closing += new System.ComponentModel.CancelEventHandler(ChildFormBase_Closing);
			this.Load += new System.EventHandler(ChildFormBase_Load);
		}

		private void ChildFormBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any exception from the removal is swallowed, so it cannot stop the form from
			// closing.
			try {frmCDIMain.ChildForms.Remove(this);} catch {}
		}

		private void ChildFormBase_Load(object sender, System.EventArgs e)
		{
			frmCDIMain.ChildForms.Add(this);
			// Runs at Load rather than in the constructor, so controls created by a derived form's
			// constructor are included; controls added after Load get no handlers.
			RegisterAutoLogoutEvents(this);
		}

		private void RegisterAutoLogoutEvents(System.Windows.Forms.Control control)
		{
			control.Click += new System.EventHandler(frmCDIMain.Autologout_Click);
			control.KeyDown += new System.Windows.Forms.KeyEventHandler(frmCDIMain.Autologout_KeyDown);
			// Recursion reaches controls nested inside panels and group boxes at any depth.
			foreach (System.Windows.Forms.Control child in control.Controls) {RegisterAutoLogoutEvents(child);}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChildFormBase));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChildFormBase";

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}
	}
}
