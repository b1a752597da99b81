/*
 * Fills the sex offender tab for a contact. DMTabSexOffenderContact loads
 * SexOffenderDMContact.ascx into the requested tab, runs one joined query for the contact key, and
 * hands the DataSet to MakeHTMLReport. Unlike the grid tabs, nothing is sent as a grid command:
 * the HTML string, or a fixed message when there are no rows, is written into the control's
 * SubProcessBox. Each step runs only while the Result stays successful, and the Result of the last
 * step run is returned.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System;
using System.Data;
using System.Web;


namespace Welririx.Misc
{
	public class SexOffenderApplet : ContainedVisualApplet
	{
	
		public SexOffenderApplet()
		{
		}

		/// <summary>
		/// keys[0] must be the tab's client ID as a string, and keys[1], when present, a boxed int;
		/// without it id stays 1, and any id of 1 or less skips the query, returning the preload
		/// Result with the box left as loaded.
		/// </summary>
		public Result DMTabSexOffenderContact(params object[] keys)
		{
			CmdFillTab	cmdTab;
			Result		result;
			int			id = 1;

			Welririx.Property.IAddress	target;
			SubProcessBox		spbSexOffenderContact = null;

			cmdTab = new CmdFillTab(
				VContext.SourceID,
				(string)keys[0], // This is the ClientID of the Tab that doesn't have its content loaded yet
				PagePath + "/SexOffenderDMContact.ascx",
				false,
				"");

			result = this.Page.AddCommand(cmdTab);
			// The Address component only supplies the current user's default data provider for
			// ExecSQL.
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
					
					
					// CITY, DOB, STATE and ZIP are qualified with WELRIRIX.SEXOFFEND so each name
					// resolves to that table across the three joined tables.
					string		sql = "SELECT ADDRESS_DATE, ALIAS1, ALIAS2, ALIAS3, APT, CASE_NUMBER, WELRIRIX.SEXOFFEND.CITY, " +
									     "CONVICTION_DATE, CONVICTION_STATE, COUNTY, DEGREE, " +
										  "WELRIRIX.SEXOFFEND.DOB, EYES, NAMEFIRST, HAIR, HEIGHT, ID, " +
										  "NAMELAST, NAMEMID, MINOR_VICTIM, OFFENSES, RACE, REGISTRATION_DATE, SCARS_MARKS_TATTOO, " + 
										  "SEX, WELRIRIX.SEXOFFEND.STATE, STREET, SUFFIX, TELEPHONE, VICTIM_GENDER, WEIGHT, " +
									     "WELRIRIX.SEXOFFEND.ZIP " +
									     "FROM WELRIRIX.SEXOFFEND, Resources.CNTCTID, Resources.CONTACT " +
										  "WHERE WELRIRIX.SEXOFFEND.CONTACTKEY=Resources.CONTACT.CNTCTKEY AND " +
									     "Resources.CONTACT.IDKEY=Resources.CNTCTID.IDKEY AND " +
									     "WELRIRIX.SEXOFFEND.CONTACTKEY=" + id.ToString();
					
					DataSet		ds = null;

					result = DataServices.ExecSQL(target.UserInfo.UsersDefaultProvider,sql, null, ref ds);
					if (result.IsSuccess == true)
					{
						string		strContent = MakeHTMLReport(ds);

						// MakeHTMLReport returns an empty string only for a null DataSet or a
						// table with no rows, which is when this message replaces it.
						if ( strContent.Length == 0)
						{
							strContent = "There is no Sex Offender information for this address.";
						}
						
						//Do any final bindings
						spbSexOffenderContact = (SubProcessBox)FindControl("spbSexOffenderContact");

						// If the box is not found the report is dropped, yet the successful Result
						// is still returned.
						if ( spbSexOffenderContact != null )
						{
							spbSexOffenderContact.Inner = "<BODY>" + strContent  + "</BODY>";
						}

					}
				}
			}
			return result;

		}

		/// <summary>
		/// Builds a fixed HTML table from the first row only; any further rows are ignored. A null
		/// DataSet or a first table with no rows gives an empty string. Each value is found with
		/// Columns.IndexOf, which returns -1 for a name the query did not return, and GetValue(-1)
		/// then throws, so every name used here must stay in the SELECT list.
		/// </summary>
		private	string	MakeHTMLReport(DataSet ds)
		{
			DataTable	table =	null;
			string		rtnContent = "";

			if (ds != null)
			{
				table = ds.Tables[0];
			}

			if (table != null && table.Rows.Count > 0)
			{
				// Every value passes through HttpUtility.HtmlEncode, so characters such as < and &
				// in the data show as text rather than markup, and DBNull values render as empty
				// text. Date fields are first formatted with {0:d}, the current culture's short
				// date pattern, which drops the time of day. The table has six cells per row: the
				// name row spans four cells and then adds Case #, and each later row holds three
				// label/value pairs, or a label, a three-cell value and one pair.
				rtnContent = " <style>TD { font-size:8pt; } .USATitle { color:#8192b3; font-weight:bold;} .USALabel { color:#8192b3;}</style>"
					+ "<TABLE id='Table1' height='160' class='edit' style='padding-top:0px; padding-bottom:0px;' cellSpacing='0' cellPadding='0' width='600px' border='0'>"
					+ "<TR>"
					+ "<TD colspan='4'>"
					+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("NAMEFIRST"))) + " "
					+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("NAMEMID")))   + " "
					+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("NAMELAST")))
					+ "</TD>"
					+ "<TD class='USALabel'>Case #:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("CASE_NUMBER"))) + "</TD>"
					+ "</TR>"	
					+ "<TR >"
					+ "<TD class='USALabel'>Aliases:</TD>"
					+ "<TD colspan='3'  align='left' >" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("ALIAS1"))) + "  "
					+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("ALIAS2"))) + "  "
					+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("ALIAS3"))) + "</TD>"
					+ "<TD class='USALabel'>DOB</TD>" 
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>"	+ HttpUtility.HtmlEncode(string.Format("{0:d}", table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("DOB")))) + "</TD>"
					+ "</TR>"	
					+ "<TR >"
					+ "<TD class='USALabel'>Address:</TD>"
					+ "<TD colspan='3'  align='left' >" + (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("ADDRESS_DATE")))) 
					+ "  " + (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("STREET")))) +  " " 
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("SUFFIX")))) + " "
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("APT")))) 	 + " "
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("CITY")))) 	 + " "
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("STATE")))) 	 + " "
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("ZIP")))) 	 + " "
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("COUNTY")))) 	 + " "
					+ (HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("TELEPHONE"))))+ "</TD>"
					+ "<TD class='USALabel'>Reg Date:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(string.Format("{0:d}", table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("REGISTRATION_DATE")))) + "</TD>"
					+ "</TR>"
					+ "<TR>"
					+ "<TD class='USALabel'>Offenses:</TD>"
					+ "<TD colspan='3' align='left' style='PADDING-RIGHT: 23px'>"+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("OFFENSES"))) + "</TD>"
					+ "<TD class='USALabel'>Sex</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>"	+ HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("SEX"))) + "</TD>"
					+ "</TR>"	
					+ "<TR>"
					+ "<TD class='USALabel'>Conviction Date:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>"	+ HttpUtility.HtmlEncode(string.Format("{0:d}", table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("CONVICTION_DATE")))) + "</TD>"
					+ "<TD class='USALabel'>ID</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("ID"))) + "</TD>"
				    + "<TD class='USALabel'>Height</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("HEIGHT")))  + "</TD>"
					+ "</TR>"	
					+ "<TR>"
					+ ""
					+ "<TD class='USALabel'>Conviction State:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("CONVICTION_STATE")))+ "</TD>"
					+ "<TD class='USALabel'>Race:</TD>" 
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("RACE"))) + "</TD>" 
					+ "<TD class='USALabel'>Weight</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("WEIGHT"))) + "</TD>"
					+ "</TR>"	
					+ "<TR>"
					+ "<TD class='USALabel'>Victim gender:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("VICTIM_GENDER"))) + "</TD>"
					+ "<TD class='USALabel'>Features:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("SCARS_MARKS_TATTOO"))) + "</TD>"
					+ "<TD class='USALabel'>Eyes</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("EYES"))) + "</TD>"
					+ "</TR>"	
					+ "<TR>"
					+ "<TD class='USALabel'>Victim was minor:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("MINOR_VICTIM"))) + "</TD>"
					+ "<TD class='USALabel'>Degree:</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("DEGREE"))) + "</TD>"
					+ "<TD class='USALabel'>Hair</TD>"
					+ "<TD align='right' style='PADDING-RIGHT: 23px'>" + HttpUtility.HtmlEncode(table.Rows[0].ItemArray.GetValue(table.Columns.IndexOf("HAIR"))) + "</TD>"
					+ "</TR>"
					+ "</TABLE>" ;

			}

			// An empty string here is the signal the caller checks to show its fallback message.
			return rtnContent;
			
		}


	}
}
