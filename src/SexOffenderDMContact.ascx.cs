/*
 * Code-behind for the control loaded into the sex offender tab; its SubProcessBox field is the box
 * SexOffenderApplet finds by name and fills with HTML.
 */
using System;
using Welririx.UI.Web.Controls;

namespace Welririx.Misc
{
	public abstract class SexOffenderDMContact : System.Web.UI.UserControl
	{
		protected SubProcessBox spbSexOffenderContact;

		private void Page_Load(object sender, System.EventArgs e)
		{}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify.
		/// </summary>
		private void InitializeComponent()
		{   
			this.Load += new System.EventHandler(this.Page_Load);
		}

	}
}
