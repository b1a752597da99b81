/*
 * Runs each applet's tab method through an in-process ASP.NET host and checks the HTML it prints
 * against rows that the test writes straight into the local database. xUnit builds a new instance
 * for each test, so the constructor adds two contacts before every test and Dispose deletes them
 * along with every row the tests add under keys 9001 and 9002. The static web root, connection
 * string and host are shared by all tests. A second host, on a copy of the web root whose port is
 * changed, checks the paths that fail or never query.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MySqlConnector;
using Welririx.UI.Web;
using Xunit;


namespace Welririx.Misc.Tests
{
	/// <summary>
	/// Each tab through AppletHost's page in an in-process ASP.NET host, with its own rows in the
	/// local MariaDB that src/Web.config names. The rows go again after each test.
	/// </summary>
	public class TabTests : IDisposable
	{
		/// <summary>
		/// Goes four folders up from the test's base directory and then into src; the host serves
		/// this folder, and the unreachable copy takes its views and bin from it.
		/// </summary>
		static readonly string		webRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src"));
		static readonly string		webConfig = File.ReadAllText(Path.Combine(webRoot, "Web.config"));
		/// <summary>
		/// Single throws unless exactly one add element is named Welririx, so a missing or
		/// duplicated connection string stops every test.
		/// </summary>
		static readonly string		connection = XDocument.Parse(webConfig).Descendants("add").Single(add => (string)add.Attribute("name") == "Welririx").Attribute("connectionString").Value;
		static readonly AppletHost	host = AppletHost.Create(webRoot);

		/// <summary>
		/// These keys match the ADDRKEY and CNTCTKEY values that the inserts use and that Dispose
		/// deletes.
		/// </summary>
		const int	Address = 9001, Contact = 9002;

		/// <summary>
		/// The tab's client ID is always "tab"; a null key is left out of the query, so the page's
		/// keys then hold only the tab.
		/// </summary>
		static string Tab(AppletHost on, string applet, string method, object key)
		{
			return on.Request(applet, method, "tab", key);
		}

		/// <summary>
		/// Most calls join several statements with semicolons, and they run as one command text.
		/// </summary>
		static void Sql(string sql)
		{
			using (MySqlConnection db = new MySqlConnection(connection))
			{
				db.Open();
				new MySqlCommand(sql, db).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// DateTime.ToString uses the current culture, so the expected cells follow the culture the
		/// tests run under rather than a fixed pattern.
		/// </summary>
		static string Date(int year, int month, int day)
		{
			return new DateTime(year, month, day).ToString();
		}

		/// <summary>
		/// Contact 9002 points at ID 9102 (Ann B Cole) and 9003 at ID 9103 (Dan E Fox); the voter
		/// and sex offender tests expect these names.
		/// </summary>
		public TabTests()
		{
			Sql("INSERT INTO Resources.CNTCTID VALUES (9102,'Ann','B','Cole'),(9103,'Dan','E','Fox');" +
				"INSERT INTO Resources.CONTACT VALUES (9002,9102),(9003,9103)");
		}

		/// <summary>
		/// Deletes by the same keys the inserts use, so no test sees another test's rows.
		/// </summary>
		public void Dispose()
		{
			Sql("DELETE FROM WELRIRIX.BUSLIC WHERE ADDRKEY=9001 OR CNTCTKEY=9002;" +
				"DELETE FROM WELRIRIX.DOGLICENSE WHERE ADDRKEY=9001;" +
				"DELETE FROM WELRIRIX.VOTER WHERE ADDRESSKEY=9001 OR CONTACTKEY=9002;" +
				"DELETE FROM WELRIRIX.SEXOFFEND WHERE CONTACTKEY=9002;" +
				"DELETE FROM Resources.CONTACT WHERE CNTCTKEY IN (9002,9003);" +
				"DELETE FROM Resources.CNTCTID WHERE IDKEY IN (9102,9103)");
		}

		/// <summary>
		/// keys fills ADDRKEY and CNTCTKEY: "9001,1" ties the licenses to the test address and
		/// "1,9002" to the test contact, and key is what the tab is given.
		/// </summary>
		[Theory]
		[InlineData("DMTabBusinessLicenseAddr", "9001,1", Address)]
		[InlineData("DMTabBusinessLicenseContact", "1,9002", Contact)]
		public void BusinessLicensesShowInLicenseOrder(string method, string keys, int key)
		{
			// 9902 (BL-2) is inserted first, yet the assertion wants 9901 (BL-1) first, so
			// insertion order cannot make the test pass.
			Sql("INSERT INTO WELRIRIX.BUSLIC VALUES (9902," + keys + ",'BL-2','Bakery','1 Main St','9-5','ACTIVE','Y','Ann Cole','D1','555-1')," +
				"(9901," + keys + ",'BL-1','Barber','2 Main St','8-4','CLOSED','N','Dan Fox','D2','555-2')");

			Assert.Contains("<tr><td>2 Main St</td><td>8-4</td><td>9901</td><td>BL-1</td><td>Barber</td><td>CLOSED</td><td>N</td><td>Dan Fox</td><td>D2</td><td>555-2</td></tr>\n" +
				"<tr><td>1 Main St</td><td>9-5</td><td>9902</td><td>BL-2</td>", Tab(host, "BusinessLicenseApplet", method, key));
		}

		[Fact]
		public void DogLicensesAtAnAddressShowInLicenseOrder()
		{
			// T-2 is inserted before T-1, and the expected HTML puts T-1 first.
			Sql("INSERT INTO WELRIRIX.DOGLICENSE VALUES ('T-2',9001,'2026-01-02','Rex','M','2020-05-06','Y','2025-03-04','Collie','Lab','Black','White')," +
				"('T-1',9001,'2025-01-02','Fido','F','2019-05-06','N','2024-03-04','Pug','Beagle','Tan','Grey')");

			Assert.Contains("<tr><td>T-1</td><td>" + Date(2025, 1, 2) + "</td><td>Fido</td><td>F</td><td>Pug</td><td>Beagle</td><td>Tan</td><td>Grey</td><td>" +
				Date(2019, 5, 6) + "</td><td>" + Date(2024, 3, 4) + "</td><td>N</td></tr>\n<tr><td>T-2</td>", Tab(host, "DogLicenseApplet", "DMTabDogLicenseAddr", Address));
		}

		[Fact]
		public void SexOffenderReportShowsTheFirstRowOfAContact()
		{
			// Both rows belong to contact 9002. The assertions want only C-1, the name from
			// contact 9102, and the offense's <, > and & HTML-encoded.
			Sql("INSERT INTO WELRIRIX.SEXOFFEND VALUES " +
				"(9901,9002,'C-1','Al','Bo','Cy','1970-01-02','M','W','6-0','180','BRN','BLK','scar','2021-01-01','Elm','St','2','Town','NY','10001','Kings','555-3','2021-02-02','2010-03-03','NJ','Offense <A> & B','1','F','Y')," +
				"(9902,9002,'C-2','Xa','Ya','Za','1971-01-02','F','B','5-0','120','BLU','RED','none','2022-01-01','Oak','Ave','3','City','CT','06001','Kent','555-4','2022-02-02','2011-03-03','CT','Offense B','2','M','N')");

			string		html = Tab(host, "SexOffenderApplet", "DMTabSexOffenderContact", Contact);

			Assert.Contains("<BODY> <style>", html);
			Assert.Contains("<TD colspan='4'>Ann B Cole</TD><TD class='USALabel'>Case #:</TD><TD align='right' style='PADDING-RIGHT: 23px'>C-1</TD>", html);
			Assert.Contains(">Al  Bo  Cy</TD>", html);
			Assert.Contains(">" + string.Format("{0:d}", new DateTime(1970, 1, 2)) + "</TD>", html);
			Assert.Contains("  Elm St 2 Town NY 10001 Kings 555-3</TD>", html);
			Assert.Contains(">Offense &lt;A&gt; &amp; B</TD>", html);
			Assert.DoesNotContain("C-2", html);
		}

		[Fact]
		public void VoterRegistrationsAtAnAddressShowNewestElectionFirst()
		{
			// V-2's election date 2024-11-05 is newer than V-1's 2020-11-03, so V-2 must come
			// first; its name, Dan E Fox, comes from contact 9003.
			Sql("INSERT INTO WELRIRIX.VOTER VALUES (9901,9001,9002,'V-1','1980-01-02','2020-11-03','2020-01-01','DEM','P1','Main','St','Town','NY','10001','555-1')," +
				"(9902,9001,9003,'V-2','1990-02-03','2024-11-05','2024-01-01','REP','P2','Oak','Ave','City','NJ','07001','555-2')");

			Assert.Contains("<tr><td>" + Date(2024, 1, 1) + "</td><td>" + Date(1990, 2, 3) + "</td><td>" + Date(2024, 11, 5) +
				"</td><td>V-2</td><td>Dan</td><td>E</td><td>Fox</td><td>REP</td><td>P2</td><td>555-2</td></tr>\n<tr><td>" + Date(2020, 1, 1) +
				"</td><td>" + Date(1980, 1, 2) + "</td><td>" + Date(2020, 11, 3) + "</td><td>V-1</td><td>Ann</td>", Tab(host, "VoterInfoApplet", "DMTabVoterInfoAddr", Address));
		}

		[Fact]
		public void VoterRegistrationsOfAContactShowInTheThirdColumnsOrder()
		{
			// V-2 comes first both by its first cell (2020-11-03 before 2024-11-05) and by its
			// third (Ave before St).
			Sql("INSERT INTO WELRIRIX.VOTER VALUES (9901,1,9002,'V-1','1980-01-02','2024-11-05','2020-01-01','DEM','P1','Main','St','Town','NY','10001','555-1')," +
				"(9902,1,9002,'V-2','1990-02-03','2020-11-03','2024-01-01','REP','P2','Oak','Ave','City','NJ','07001','555-2')");

			Assert.Contains("<tr><td>" + Date(2020, 11, 3) + "</td><td>Oak</td><td>Ave</td><td>City</td><td>NJ</td><td>07001</td><td>555-2</td><td>P2</td><td>REP</td><td>" +
				Date(2024, 1, 1) + "</td><td>V-2</td></tr>\n<tr><td>" + Date(2024, 11, 5) + "</td><td>Main</td>", Tab(host, "VoterInfoApplet", "DMTabVoterInfoContact", Contact));
		}

		[Fact]
		public void ContactWithoutSexOffenderRowSaysSo()
		{
			Assert.Contains("<BODY>There is no Sex Offender information for this address.</BODY>", Tab(host, "SexOffenderApplet", "DMTabSexOffenderContact", Contact));
		}

		/// <summary>
		/// The same web root with its connection string pointed at a closed port.
		/// </summary>
		static readonly Lazy<AppletHost>	unreachable = new Lazy<AppletHost>(() =>
		{
			string		root = Path.Combine(Path.GetTempPath(), "welririx-unreachable");

			Directory.CreateDirectory(Path.Combine(root, "bin"));
			// Copies the .ascx views and the bin files to the same relative paths; the Substring
			// drops the web root and its separator.
			foreach (string file in Directory.GetFiles(webRoot, "*.ascx").Concat(Directory.GetFiles(Path.Combine(webRoot, "bin"))))
			{
				File.Copy(file, Path.Combine(root, file.Substring(webRoot.Length + 1)), true);
			}
			// The copy only fails to connect if Web.config holds the text Port=3306.
			File.WriteAllText(Path.Combine(root, "Web.config"), webConfig.Replace("Port=3306", "Port=1"));
			return AppletHost.Create(root);
		});

		/// <summary>
		/// The unreachable host would fail any query, so an empty grid with no error paragraph
		/// shows that a missing key or a key of 1 runs no query.
		/// </summary>
		[Theory]
		[InlineData(null)]
		[InlineData(1)]
		public void KeyOfOneOrNoneLeavesTheGridEmptyWithoutQuerying(object key)
		{
			string		html = Tab(unreachable.Value, "DogLicenseApplet", "DMTabDogLicenseAddr", key);

			// Grid.Render closes the header row and then the table straight after the last header,
			// which happens only when the grid has no rows.
			Assert.Contains("<th>ALTERED</th></tr>\n</table>", html);
			Assert.DoesNotContain("class=\"error\"", html);
		}

		[Fact]
		public void FailedQueryShowsTheDatabasesMessageAndNoRows()
		{
			// The row sits in the reachable database; the message comes from the driver's
			// exception, passed through DataServices.ExecSQL's Result and HTML-encoded by
			// AppletPage.
			Sql("INSERT INTO WELRIRIX.DOGLICENSE VALUES ('T-1',9001,'2025-01-02','Fido','F','2019-05-06','N','2024-03-04','Pug','Beagle','Tan','Grey')");

			string		html = Tab(unreachable.Value, "DogLicenseApplet", "DMTabDogLicenseAddr", Address);

			Assert.Contains("<th>ALTERED</th></tr>\n</table>", html);
			Assert.Contains("<p class=\"error\">Unable to connect to any of the specified MySQL hosts.</p>", html);
		}
	}
}
