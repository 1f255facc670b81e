/*
 * Checked exception thrown by the SmarTeam request code, carrying only a message.
 */
using System;
namespace com.quavanex.enovwebsmarteamservlet
{
	public class ENOVWebSmarTeamException:java.lang.Exception
	{
		public ENOVWebSmarTeamException(System.String message):base(message)
		{
		}
	}
}
