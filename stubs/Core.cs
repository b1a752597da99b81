// Stand-in for the host web framework: the result, the current user and the data services that
// the applets call. The framework itself is not to be had.
using System.Configuration;
using System.Data;
using MySqlConnector;


namespace Welririx.Core
{
	/// <summary>
	/// The outcome of a call, with the message that tells why it failed.
	/// </summary>
	public class Result
	{
		public bool		IsSuccess;
		public string	Message;

		public Result(bool isSuccess, string message)
		{
			IsSuccess	= isSuccess;
			Message		= message;
		}
	}

	/// <summary>
	/// The signed-in user. There is no sign-in: the default provider comes from Web.config.
	/// </summary>
	public class UserInfo
	{
		public string	UsersDefaultProvider = ConfigurationManager.AppSettings["UsersDefaultProvider"];
	}
}

namespace Welririx.Core.Data
{
	public class DataServices
	{
		/// <summary>
		/// Runs sql on the connection string named provider in Web.config and fills ds. A database
		/// error comes back as a failed Result carrying its message.
		/// </summary>
		public static Welririx.Core.Result ExecSQL(string provider, string sql, MySqlParameter[] parameters, ref DataSet ds)
		{
			try
			{
				using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings[provider].ConnectionString))
				using (MySqlCommand command = new MySqlCommand(sql, connection))
				{
					if (parameters != null)
					{
						command.Parameters.AddRange(parameters);
					}
					DataSet		filled = new DataSet();

					new MySqlDataAdapter(command).Fill(filled);
					ds = filled;
				}
				return new Welririx.Core.Result(true, "");
			}
			catch (MySqlException e)
			{
				return new Welririx.Core.Result(false, e.Message);
			}
		}
	}
}

namespace Welririx.Property
{
	public interface IAddress
	{
		Welririx.Core.UserInfo UserInfo { get; }
	}

	/// <summary>
	/// An address component, made for a user by ContainedVisualApplet.NewComponent.
	/// </summary>
	public class Address : IAddress
	{
		public Address(Welririx.Core.UserInfo user)
		{
			UserInfo = user;
		}

		public Welririx.Core.UserInfo UserInfo { get; private set; }
	}
}
