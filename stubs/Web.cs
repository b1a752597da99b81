// Stand-in for the host web framework: the applets' base, the commands that they queue, the page
// that runs an applet's method and renders its commands, and the program that hosts that page.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;


namespace Welririx.UI.Web
{
	/// <summary>
	/// The page an applet works for, and the control that called it.
	/// </summary>
	public class VisualContext
	{
		public string		SourceID;
		public AppletPage	Page;
	}

	/// <summary>
	/// Base of the applets: the page's context, the folder of its views and the current user.
	/// </summary>
	public abstract class ContainedVisualApplet
	{
		public VisualContext	VContext;
		public string			PagePath = "~";
		public UserInfo			CurrentUser = new UserInfo();

		public AppletPage Page
		{
			get { return VContext.Page; }
		}

		/// <summary>
		/// Makes the class that typeName names, for user.
		/// </summary>
		public object NewComponent(string typeName, UserInfo user)
		{
			return Activator.CreateInstance(AppletPage.FindType(typeName), user);
		}

		/// <summary>
		/// Finds the control with this ID anywhere on the page, inside the loaded views too.
		/// </summary>
		public Control FindControl(string id)
		{
			return AppletPage.Find(Page, control => control.ID == id);
		}
	}

	/// <summary>
	/// A command that an applet queues on the page, applied before the page renders.
	/// </summary>
	public abstract class Command
	{
		public AppletPage	Page;

		public virtual void Apply()
		{
		}
	}

	/// <summary>
	/// Loads the view at controlPath into the tab whose client ID is tabClientId.
	/// </summary>
	public class CmdFillTab : Command
	{
		private string		tabClientId;
		private string		controlPath;

		public CmdFillTab(string sourceId, string tabClientId, string controlPath, bool reload, string arguments)
		{
			this.tabClientId	= tabClientId;
			this.controlPath	= controlPath;
		}

		public Result PreloadChildControls()
		{
			try
			{
				Panel		tab = new Panel();

				tab.ID = tabClientId;
				tab.Controls.Add(Page.LoadControl(controlPath));
				Page.Controls.Add(tab);
				return new Result(true, "");
			}
			catch (HttpException e)
			{
				return new Result(false, e.Message);
			}
		}
	}

	/// <summary>
	/// Carries rows into the grid whose client ID is gridClientId.
	/// </summary>
	public class CmdModifyGrid : Command
	{
		public bool				UseCaption;
		public bool				ClearFirst;
		private string			gridClientId;
		private List<DataRow>	rows = new List<DataRow>();

		public CmdModifyGrid(string gridClientId)
		{
			this.gridClientId = gridClientId;
		}

		public void AppendRows(DataTable table)
		{
			rows.AddRange(table.Rows.Cast<DataRow>());
		}

		public override void Apply()
		{
			Grid		grid = (Grid)AppletPage.Find(Page, control => control.ClientID == gridClientId);

			if (ClearFirst)
			{
				grid.Rows.Clear();
			}
			grid.Rows.AddRange(rows);
		}
	}

	/// <summary>
	/// The page that runs query string's applet method with keys (tab, then key when given) as
	/// the framework would, applies the commands that it queued and renders them.
	/// </summary>
	public class AppletPage : Page
	{
		private List<Command>	commands = new List<Command>();

		public Result AddCommand(Command command)
		{
			command.Page = this;
			commands.Add(command);
			return new Result(true, "");
		}

		protected override void OnLoad(EventArgs e)
		{
			Type					type = FindType(Request["applet"]);
			ContainedVisualApplet	applet = (ContainedVisualApplet)Activator.CreateInstance(type);
			List<object>			keys = new List<object> { Request["tab"] };
			Result					result;

			applet.VContext = new VisualContext { SourceID = Request["applet"], Page = this };
			if (Request["key"] != null)
			{
				keys.Add(int.Parse(Request["key"]));
			}
			result = (Result)type.GetMethod(Request["method"]).Invoke(applet, new object[] { keys.ToArray() });
			foreach (Command command in commands)
			{
				command.Apply();
			}
			if (result.IsSuccess == false)
			{
				Controls.Add(new LiteralControl("<p class=\"error\">" + HttpUtility.HtmlEncode(result.Message) + "</p>"));
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// The public type of the web root's assemblies, or of this one, with this full or short name.
		/// </summary>
		public static Type FindType(string name)
		{
			return BuildManager.GetReferencedAssemblies().Cast<Assembly>().Concat(new[] { typeof(AppletPage).Assembly }).SelectMany(assembly => assembly.GetExportedTypes())
				.First(type => type.FullName == name || type.Name == name);
		}

		public static Control Find(Control parent, Func<Control, bool> match)
		{
			foreach (Control child in parent.Controls)
			{
				Control		found = match(child) ? child : Find(child, match);

				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The program: hosts the web root (the folder above this program's bin) in-process and prints
	/// the page that an applet's method fills, from arguments: applet, method, tab [, key].
	/// </summary>
	public class AppletHost : MarshalByRefObject
	{
		/// <summary>
		/// Requests the page for the applet's method, with key left out when it is null.
		/// </summary>
		public string Request(string applet, string method, string tab, object key)
		{
			StringWriter	writer = new StringWriter();
			string			query = "applet=" + applet + "&method=" + method + "&tab=" + tab + (key == null ? "" : "&key=" + key);

			HttpRuntime.ProcessRequest(new SimpleWorkerRequest("Applet.axd", query, writer));
			return writer.ToString();
		}

		public static AppletHost Create(string webRoot)
		{
			return (AppletHost)ApplicationHost.CreateApplicationHost(typeof(AppletHost), "/", webRoot);
		}

		public static void Main(string[] args)
		{
			string		webRoot = Path.GetDirectoryName(Path.GetDirectoryName(typeof(AppletHost).Assembly.Location));

			Console.WriteLine(Create(webRoot).Request(args[0], args[1], args[2], args.Length > 3 ? args[3] : null));
		}
	}
}
