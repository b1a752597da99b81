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
    /// Code-behind for the voter-by-contact tab. VoterInfoApplet loads it and fills
    /// grdDMVoterContact.
    /// </summary>
    public abstract class VoterInfoDMContact : System.Web.UI.UserControl
    {
        /// <summary>
        /// VoterInfoApplet looks this grid up by name, so the field name must stay
        /// grdDMVoterContact.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid grdDMVoterContact;
        /// <summary>
        /// The query also selects DOB and ID, which have no column field here.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn ELECTIONDATE;
        protected Welririx.UI.Web.Controls.GridColumn STREET;
        protected Welririx.UI.Web.Controls.GridColumn SUFFIX;
        protected Welririx.UI.Web.Controls.GridColumn CITY;
        protected Welririx.UI.Web.Controls.GridColumn STATE;
        protected Welririx.UI.Web.Controls.GridColumn ZIP;
        protected Welririx.UI.Web.Controls.GridColumn TELEPHONE;
        protected Welririx.UI.Web.Controls.GridColumn PRECINCT;
        protected Welririx.UI.Web.Controls.GridColumn PARTY;
        protected Welririx.UI.Web.Controls.GridColumn DATE_SIGNATURE;
        protected Welririx.UI.Web.Controls.GridColumn ID_NUMBER;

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
