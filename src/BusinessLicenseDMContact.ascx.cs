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
    /// Code-behind for the business-license-by-contact tab. BusinessLicenseApplet loads it into the
    /// tab and fills its grid.
    /// </summary>
    public abstract class BusinessLicenseDMContact : System.Web.UI.UserControl
    {
        /// <summary>
        /// BusinessLicenseApplet finds this grid by the name grdDMBusinessLicenseContact, so
        /// renaming it breaks the lookup.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid grdDMBusinessLicenseContact;
        /// <summary>
        /// The column fields share their names with the columns selected in the contact query.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn BUSADDR;
        protected Welririx.UI.Web.Controls.GridColumn BUSHOURS;
        protected Welririx.UI.Web.Controls.GridColumn BUSID;
        protected Welririx.UI.Web.Controls.GridColumn BUSLICNO;
        protected Welririx.UI.Web.Controls.GridColumn BUSNAME;
        protected Welririx.UI.Web.Controls.GridColumn BUSSTATUS;
        protected Welririx.UI.Web.Controls.GridColumn CALLAHEADREQD;
        protected Welririx.UI.Web.Controls.GridColumn CONTACTNAME;
        protected Welririx.UI.Web.Controls.GridColumn DISTRICT;
        protected Welririx.UI.Web.Controls.GridColumn PHONENO;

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
