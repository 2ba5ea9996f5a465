/*
 * Hosts an ActiveX web browser as a workspace control and tracks whether the user is logged in to
 * a member console site. BeginLogin posts the stored credentials as a form to the login URL and
 * sets the login flag. The BeforeNavigate2 handler clears that flag when outgoing form data
 * carries a logout field, and LoggedIn also treats it as expired 30 minutes after the last
 * navigation. Pop-up windows open in a new form that hosts another instance of this control.
 * Logout navigates to a logout URL and pumps messages until that page completes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using SHDocVw;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
	public class Console : IWorkspaceControl
	{
		/// <summary>
		/// Set by BeginLogin and cleared by a logout post or by Logout; LoggedIn reads it together
		/// with lastNavigateTime.
		/// </summary>
		private volatile bool loggedIn;
		private System.ComponentModel.IContainer components;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		/// <summary>
		/// Refreshed on every navigation, so any browsing keeps the 30-minute window open.
		/// </summary>
		DateTime lastNavigateTime = DateTime.Now;

		public Console()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(axWebBrowser1_BeforeNavigate2);
			axWebBrowser1.NewWindow2 += new AxSHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(axWebBrowser1_NewWindow2);
		}

		private void axWebBrowser1_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			lastNavigateTime = DateTime.Now;
			// Any failure, such as post data that is not a byte array, is swallowed so navigation
			// still proceeds.
			try
			{
				if (e.postData != null) 
				{
					// Post data is decoded as UTF-8 so form fields can be matched as text; either
					// logout marker clears the flag.
					string post = Encoding.UTF8.GetString((byte[])e.postData);
					if (post.Contains("btnLogout=Logout") || post.Contains("dologout=true"))
					{
						loggedIn = false;
					}
				}


			}
			catch (Exception)
			{
			}
		}

		private void axWebBrowser1_NewWindow2(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow2Event e)
		{
			try 
			{
				Form frm = new Form();
				frm.SuspendLayout();
				frm.Icon = Properties.Resources.ICO_Info;
				frm.Text = Application.ProductName;
				frm.Size = new Size(800, 500);
				// A fresh instance of this control fills the 800x500 form that hosts the pop-up.
				var ctl = new Console();
				ctl.Dock = DockStyle.Fill;
				frm.Controls.Add(ctl);
				frm.ResumeLayout();
				frm.Show();
				// In order for the new browser instance to share the original's cookie container,
				// it needs to be set "RegisterAsBrowser = true" before its Navigate is called.
				ctl.WebBrowser.RegisterAsBrowser = true;
				// Returning the new browser's Application object makes the pop-up load inside it
				// rather than in a separate window.
				e.ppDisp = ctl.WebBrowser.Application;
			} 
			catch (Exception ex) 
			{
				// The "UI Policy" exception policy decides whether the exception propagates.
				bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
				if(rethrow)
				{
					throw;
				}
			}
		}

		#region Properties

		public bool LoggedIn
		{
			get 
			{
				// Example: with the flag set, a last navigation 29.5 minutes ago yields true, and
				// one 30 minutes ago yields false.
				TimeSpan diff = DateTime.Now - lastNavigateTime;
				return (loggedIn && diff.TotalMinutes < 30);
			}
		}

		public override void LoadData(string directory)
		{
		}

		public AxSHDocVw.AxWebBrowser WebBrowser
		{
			get
			{
				return axWebBrowser1;
			}
		} 

		public void BeginLogin()
		{
			object missingValue = System.Reflection.Missing.Value;
			object headers = "Content-Type: application/x-www-form-urlencoded\r\n";
			// Escaping keeps characters like & or = from splitting fields, so "a&b" is sent as
			// "a%26b"; null preferences become empty values.
			string postDataForm = String.Format("DocuLogin={0}&DocuPass={1}", Uri.EscapeDataString(Preferences.UserEmail ?? String.Empty), Uri.EscapeDataString(Preferences.ApiPassword ?? String.Empty));
			object postData = System.Text.Encoding.UTF8.GetBytes(postDataForm);
			axWebBrowser1.Navigate(Preferences.MemberConsoleLoginURL, ref missingValue, ref missingValue, ref postData, ref headers);
			// The flag is set when navigation starts, not when the server confirms the login.
			loggedIn = true;
		}

		public void Logout()
		{
			try
			{
				try
				{
					string logoutURL = Preferences.GetMemberConsoleLogoutURL(axWebBrowser1.LocationURL);
					axWebBrowser1.Navigate(logoutURL);
					// Pumps messages until the logout page finishes loading; any exception here is
					// ignored.
					while (axWebBrowser1.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE)
					{
						Application.DoEvents();
					}
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				// The finally block clears the flag even if building the URL or navigating fails.
				loggedIn = false;
			}
		}

		/// <summary>
		/// None of the print, delete, move, open, edit or options actions are offered by this
		/// control.
		/// </summary>
		public override bool CanPrint
		{
			get { return false; }
		}

		public override bool CanDelete
		{
			get { return false; }
		}

		public override bool CanMove
		{
			get { return false; }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		public override bool CanEdit
		{
			get { return false; }
		}

		public override bool CanViewOptions
		{
			get { return false; }
		}

		#endregion
		#region Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted=true)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Console));
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
			// 
			// axWebBrowser1
			// 
			resources.ApplyResources(this.axWebBrowser1, "axWebBrowser1");
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			// 
			// Console
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.axWebBrowser1);
			this.Name = "Console";
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
