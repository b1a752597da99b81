using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.Core.Data;
using Welririx.Core;
using System.Data;


namespace Welririx.Misc
{
	/// <summary>
	/// Applet that fills the voter-registration tabs for an address or a contact.
	/// </summary>
	public class VoterInfoApplet : ContainedVisualApplet
	{
	
		public VoterInfoApplet()
		{
		}

		/// <summary>
		/// keys[0] is the tab client ID. keys[1], if present, is the int address key. Keys of 1 or
		/// less leave the grid empty.
		/// </summary>
		public Result DMTabVoterInfoAddr(params object[] keys)
		{
			CmdFillTab	cmdTab;
			Result		result;
			int			id = 1;

			Welririx.Property.IAddress	target;

			cmdTab = new CmdFillTab(
				VContext.SourceID,
				(string)keys[0], // This is the ClientID of the Tab that doesn't have its content loaded yet
				PagePath + "/VoterInfoDMAddr.ascx",
				false,
				"");

			result = this.Page.AddCommand(cmdTab);
			target = (Welririx.Property.IAddress)NewComponent("Welririx.Property.Address", CurrentUser);

			if (result.IsSuccess == true)
			{
				// The preload must succeed, or the grid in VoterInfoDMAddr.ascx cannot be found.
				result = cmdTab.PreloadChildControls();
			}


			if (keys.Length > 1)
			{
				id = (int)keys[1];
			}

			if (result.IsSuccess == true)
			{
				if ( id > 1 )
				{

					// WELRIRIX.VOTER.DOB is qualified because of the joined contact tables. ORDER
					// BY 3 sorts by the third selected column, ELECTIONDATE, newest first, so
					// reordering the SELECT list changes the sort.
					string		sql = "SELECT DATE_SIGNATURE, WELRIRIX.VOTER.DOB, ELECTIONDATE, " +
										 "ID_NUMBER, NAMEFIRST, NAMELAST, NAMEMID, PARTY, PRECINCT, " +
                                "TELEPHONE " +
                                "FROM WELRIRIX.VOTER, Resources.CONTACT, Resources.CNTCTID " +
                                "WHERE WELRIRIX.VOTER.CONTACTKEY=Resources.CONTACT.CNTCTKEY AND" +
                                      " Resources.CONTACT.IDKEY=Resources.CNTCTID.IDKEY AND WELRIRIX.VOTER.ADDRESSKEY=" + id.ToString() + " ORDER BY 3 DESC";
					DataSet		ds = null;

					
					result = DataServices.ExecSQL(target.UserInfo.UsersDefaultProvider,sql, null, ref ds);

					if (result.IsSuccess == true)
					{
					
						Grid		grdDM = null;

						if (result.IsSuccess == true)
						{
							//Do any final bindings
							grdDM = (Grid) FindControl("grdDMVoterAddr");
						}

						if ( grdDM != null )
						{
							grdDM.UseBindForId	=true;
							//set up the command for grid
							CmdModifyGrid	modGrid;
							modGrid = new CmdModifyGrid(grdDM.ClientID);
							modGrid.UseCaption = true; // we are inserting rows on the client
	
							if( ds.Tables.Count > 0 )
							{
								modGrid.ClearFirst = true;
								modGrid.AppendRows(ds.Tables[0]);
								VContext.Page.AddCommand(modGrid);
							}
						}
					}
				}
			}
			return result;

		}

		/// <summary>
		/// Same as DMTabVoterInfoAddr, but reads only WELRIRIX.VOTER by contact key and shows
		/// address columns instead of names.
		/// </summary>
		public Result DMTabVoterInfoContact(params object[] keys)
		{
			CmdFillTab	cmdTab;
			Result		result;
			int			id = 1;

			Welririx.Property.IAddress	target;

			cmdTab = new CmdFillTab(
				VContext.SourceID,
				(string)keys[0], // This is the ClientID of the Tab that doesn't have its content loaded yet
				PagePath + "/VoterInfoDMContact.ascx",
				false,
				"");

			result = this.Page.AddCommand(cmdTab);
			target = (Welririx.Property.IAddress)NewComponent("Welririx.Property.Address", CurrentUser);

			if (result.IsSuccess == true)
			{
				result = cmdTab.PreloadChildControls();
			}


			if (keys.Length > 1)
			{
				id = (int)keys[1];
			}

			if (result.IsSuccess == true)
			{
				if ( id > 1 )
				{

					// ORDER BY 3 here sorts by the third selected column, which in this list is
					// DOB, descending.
					string		sql = "SELECT CITY, DATE_SIGNATURE, DOB, ELECTIONDATE, ID, ID_NUMBER, " +
										   "PARTY, PRECINCT, STATE,STREET,SUFFIX,TELEPHONE,ZIP " +
						               	"FROM WELRIRIX.VOTER WHERE CONTACTKEY=" + id.ToString() + " ORDER BY 3 DESC";
					DataSet		ds = null;

					
					result = DataServices.ExecSQL(target.UserInfo.UsersDefaultProvider,sql, null, ref ds);

					if (result.IsSuccess == true)
					{
					
						Grid		grdDM = null;

						if (result.IsSuccess == true)
						{
							//Do any final bindings
							grdDM = (Grid) FindControl("grdDMVoterContact");
						}

						if ( grdDM != null )
						{
							grdDM.UseBindForId	=true;
							//set up the command for grid
							CmdModifyGrid	modGrid;
							modGrid = new CmdModifyGrid(grdDM.ClientID);
							modGrid.UseCaption = true; // we are inserting rows on the client
	
							if( ds.Tables.Count > 0 )
							{
								modGrid.ClearFirst = true;
								modGrid.AppendRows(ds.Tables[0]);
								VContext.Page.AddCommand(modGrid);
							}
						}
					}
				}
			}
			return result;

		}
	}
}
