// Stand-in for the host web framework: the grid and the box that the tab views hold.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;


namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A column of a Grid, showing the row's value of DataField, or of the column's ID.
	/// </summary>
	public class GridColumn : Control
	{
		public string	DataField { get; set; }
	}

	/// <summary>
	/// A table with a header of its GridColumns and the rows that CmdModifyGrid carries in.
	/// </summary>
	public class Grid : Control
	{
		public bool				UseBindForId;
		public List<DataRow>	Rows = new List<DataRow>();

		protected override void Render(HtmlTextWriter writer)
		{
			List<GridColumn>	columns = Controls.OfType<GridColumn>().ToList();

			writer.Write("<table id=\"" + ClientID + "\">\n<tr>");
			foreach (GridColumn column in columns)
			{
				writer.Write("<th>" + column.ID + "</th>");
			}
			foreach (DataRow row in Rows)
			{
				writer.Write("</tr>\n<tr>");
				foreach (GridColumn column in columns)
				{
					writer.Write("<td>" + HttpUtility.HtmlEncode(row[column.DataField ?? column.ID]) + "</td>");
				}
			}
			writer.Write("</tr>\n</table>");
		}
	}

	/// <summary>
	/// A box that shows the HTML in Inner.
	/// </summary>
	public class SubProcessBox : Control
	{
		public string	Inner;

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div id=\"" + ClientID + "\">" + Inner + "</div>");
		}
	}
}
