/*
 * Loads the business license tabs on demand. Each public method receives the client ID of a tab
 * whose content is not loaded yet, plus an optional key. It sends a CmdFillTab that loads the
 * matching .ascx into that tab, reads WELRIRIX.BUSLIC rows for the key, and sends a CmdModifyGrid
 * that replaces the grid's rows. The two methods differ only in control path, grid name and key
 * column, ADDRKEY or CNTCTKEY. Steps after a failed Result are skipped, and that Result is
 * returned.
 */
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.Core.Data;
using Welririx.Core;
using System.Data;


namespace Welririx.Misc
{
	public class BusinessLicenseApplet : ContainedVisualApplet
	{
	
		public BusinessLicenseApplet()
		{
		}

		/// <summary>
		/// keys[0] must be the tab's client ID as a string, so an empty keys array throws; keys[1],
		/// when given, must be a boxed int, since unboxing to int fails for any other type.
		/// </summary>
		public Result DMTabBusinessLicenseAddr(params object[] keys)
		{
			CmdFillTab	cmdTab;
			Result		result;
			int			id = 1;

			Welririx.Property.IAddress	target;

			cmdTab = new CmdFillTab(
				VContext.SourceID,
				(string)keys[0], // This is the ClientID of the Tab that doesn't have its content loaded yet
				PagePath + "/BusinessLicenseDMAddr.ascx",
				false,
				"");

			result = this.Page.AddCommand(cmdTab);
			// This Address component is used only to reach the current user's default data
			// provider for ExecSQL.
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
				// id stays 1 without a second key, and an id of 1 or less skips the query, so the
				// tab is loaded with its grid unfilled and the preload Result is returned; keys
				// {"tab", 42} queries ADDRKEY=42, while keys {"tab"} queries nothing.
				if ( id > 1 )
				{

					string		sql = "SELECT BUSADDR, BUSHOURS, BUSID, BUSLICNO, BUSNAME, BUSSTATUS, CALLAHEADREQD, " +
										"CONTACTNAME, DISTRICT, PHONENO " +
										"FROM WELRIRIX.BUSLIC " +
										"WHERE WELRIRIX.BUSLIC.ADDRKEY=" + id.ToString() + " ORDER BY BUSLICNO ASC";
					DataSet		ds = null;

					
					result = DataServices.ExecSQL(target.UserInfo.UsersDefaultProvider,sql, null, ref ds);

					if (result.IsSuccess == true)
					{
					
						Grid		grdDM = null;

						if (result.IsSuccess == true)
						{
							//Do any final bindings
							grdDM = (Grid) FindControl("grdDMBusinessLicenseAddr");
						}

						if ( grdDM != null )
						{
							grdDM.UseBindForId	=true;
							//set up the command for grid
							CmdModifyGrid	modGrid;
							modGrid = new CmdModifyGrid(grdDM.ClientID);
							modGrid.UseCaption = true; // we are inserting rows on the client
	
							// ClearFirst makes the fetched rows replace what the grid already
							// shows rather than add to it; when the DataSet holds no table, no
							// grid command is sent.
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
		public Result DMTabBusinessLicenseContact(params object[] keys)
		{
			CmdFillTab	cmdTab;
			Result		result;
			int			id = 1;

			Welririx.Property.IAddress	target;

			cmdTab = new CmdFillTab(
				VContext.SourceID,
				(string)keys[0], // This is the ClientID of the Tab that doesn't have its content loaded yet
				PagePath + "/BusinessLicenseDMContact.ascx",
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

					string		sql = "SELECT BUSADDR, BUSHOURS, BUSID, BUSLICNO, BUSNAME, BUSSTATUS, CALLAHEADREQD, " +
										"CONTACTNAME, DISTRICT, PHONENO " +
										"FROM WELRIRIX.BUSLIC " +
										"WHERE WELRIRIX.BUSLIC.CNTCTKEY=" + id.ToString() + " ORDER BY BUSLICNO ASC";
					DataSet		ds = null;

					
					result = DataServices.ExecSQL(target.UserInfo.UsersDefaultProvider,sql, null, ref ds);

					if (result.IsSuccess == true)
					{
					
						Grid		grdDM = null;

						if (result.IsSuccess == true)
						{
							//Do any final bindings
							grdDM = (Grid) FindControl("grdDMBusinessLicenseContact");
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
