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
    /// Code-behind for the voter-by-address tab. VoterInfoApplet loads it and fills grdDMVoterAddr.
    /// </summary>
    public abstract class VoterInfoDMAddr : System.Web.UI.UserControl
    {
        /// <summary>
        /// VoterInfoApplet looks this grid up by name, so the field name must stay grdDMVoterAddr.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid grdDMVoterAddr;
        protected Welririx.UI.Web.Controls.GridColumn DATE_SIGNATURE;
        /// <summary>
        /// The DOB and ID columns use a gc prefix, unlike the other columns, which share their
        /// names with the selected columns.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn gcDOB;
        protected Welririx.UI.Web.Controls.GridColumn ELECTIONDATE;
        protected Welririx.UI.Web.Controls.GridColumn gcID;
        protected Welririx.UI.Web.Controls.GridColumn NAMEFIRST;
        protected Welririx.UI.Web.Controls.GridColumn NAMEMID;
        protected Welririx.UI.Web.Controls.GridColumn NAMELAST;
        protected Welririx.UI.Web.Controls.GridColumn PARTY;
        protected Welririx.UI.Web.Controls.GridColumn PRECINCT;
        protected Welririx.UI.Web.Controls.GridColumn TELEPHONE;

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
