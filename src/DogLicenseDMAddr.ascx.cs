using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

    
namespace Welririx.Misc
{
    /// <summary>
    /// Code-behind for the dog-license tab. DogLicenseApplet loads it and fills
    /// grdDMDogLicenseAddr.
    /// </summary>
    public abstract class DogLicenseDMAddr : System.Web.UI.UserControl
    {
        /// <summary>
        /// DogLicenseApplet looks this grid up by name, so the field name and the control ID must
        /// stay grdDMDogLicenseAddr.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid grdDMDogLicenseAddr;
        /// <summary>
        /// Column names match the columns selected from WELRIRIX.DOGLICENSE. The declaration order
        /// here differs from the SELECT order.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn LICENSENO;
        protected Welririx.UI.Web.Controls.GridColumn ISSUEDDATE;
        protected Welririx.UI.Web.Controls.GridColumn DOGNAME;
        protected Welririx.UI.Web.Controls.GridColumn DOGSEX;
        protected Welririx.UI.Web.Controls.GridColumn PRIMARYBREED;
        protected Welririx.UI.Web.Controls.GridColumn SECONDARYBREED;
        protected Welririx.UI.Web.Controls.GridColumn PRIMARYCOLOR;
        protected Welririx.UI.Web.Controls.GridColumn SECONDARYCOLOR;
        protected Welririx.UI.Web.Controls.GridColumn DOGDOB;
        protected Welririx.UI.Web.Controls.GridColumn LASTRABIESVACC;
        protected Welririx.UI.Web.Controls.GridColumn ALTERED;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent must run before base.OnInit so that Page_Load is hooked before the
        /// Load event fires.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP .NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {   
            this.Load += new System.EventHandler(this.Page_Load);
        }

    }
}
