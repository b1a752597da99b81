/*
 * Fills the dog license tab for an address. DMTabDogLicenseAddr loads DogLicenseDMAddr.ascx into
 * the requested tab, and for a key above 1 selects the WELRIRIX.DOGLICENSE rows whose ADDRKEY
 * matches, then sends them to grdDMDogLicenseAddr, replacing its rows. Steps after a failed Result
 * are skipped, and that Result is returned.
 */
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.Core.Data;
using Welririx.Core;
using System.Data;


namespace Welririx.Misc
{
	public class DogLicenseApplet : ContainedVisualApplet
	{
	
		public DogLicenseApplet()
		{
		}

		public Result DMTabDogLicenseAddr(params object[] keys)
		{
			CmdFillTab	cmdTab;
			Result		result;
			int			id = 1;

			Welririx.Property.IAddress	target;

			cmdTab = new CmdFillTab(
				VContext.SourceID,
				(string)keys[0], // This is the ClientID of the Tab that doesn't have its content loaded yet
				PagePath + "/DogLicenseDMAddr.ascx",
				false,
				"");

			result = this.Page.AddCommand(cmdTab);
			target = (Welririx.Property.IAddress)NewComponent("Welririx.Property.Address", CurrentUser);

			if (result.IsSuccess == true)
			{
				result = cmdTab.PreloadChildControls();
			}


			// Without a second key id stays 1, so the tab still loads but the query below never
			// runs.
			if (keys.Length > 1)
			{
				id = (int)keys[1];
			}

			if (result.IsSuccess == true)
			{
				if ( id > 1 )
				{

					string		sql = "SELECT ALTERED, DOGDOB, DOGNAME, DOGSEX, ISSUEDDATE, LASTRABIESVACC, " +
										"LICENSENO, PRIMARYBREED, PRIMARYCOLOR, SECONDARYBREED, " +
										"SECONDARYCOLOR " +
										"FROM WELRIRIX.DOGLICENSE " +
										"WHERE WELRIRIX.DOGLICENSE.ADDRKEY=" + id.ToString() + " ORDER BY LICENSENO ASC";
					DataSet		ds = null;

					
					result = DataServices.ExecSQL(target.UserInfo.UsersDefaultProvider,sql, null, ref ds);

					if (result.IsSuccess == true)
					{
					
						Grid		grdDM = null;

						if (result.IsSuccess == true)
						{
							//Do any final bindings
							grdDM = (Grid) FindControl("grdDMDogLicenseAddr");
						}

						if ( grdDM != null )
						{
							grdDM.UseBindForId	=true;
							//set up the command for grid
							CmdModifyGrid	modGrid;
							modGrid = new CmdModifyGrid(grdDM.ClientID);
							modGrid.UseCaption = true; // we are inserting rows on the client
	
							// With ClearFirst set, the appended rows replace the grid's current
							// rows; an empty DataSet sends no grid command at all.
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
