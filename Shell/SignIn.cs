// Stand-in for the program's sign-in: the user, office and state come from the Shell's settings.
using System;
using System.Collections.Specialized;
using Common;

namespace Shell
{
    static class SignIn
    {
        /// <summary>
        /// Copies the user's identity, state and FTP details into SecurityInfoClient. App calls it
        /// first, so the steps after it see these values.
        /// </summary>
        public static void Apply(NameValueCollection settings)
        {
            // Convert.ToInt32 gives 0 for a missing key and throws FormatException on text that is
            // not a number.
            SecurityInfoClient.UserId = Convert.ToInt32(settings["UserId"]);
            SecurityInfoClient.OfficeId = Convert.ToInt32(settings["OfficeId"]);
            SecurityInfoClient.StateId = Convert.ToInt32(settings["StateId"]);
            SecurityInfoClient.StateEnglish = settings["StateEnglish"];
            SecurityInfoClient.StateHindi = settings["StateHindi"];
            SecurityInfoClient.DateFormat = settings["DateFormat"];
            SecurityInfoClient.StrFTPServer = settings["FTPServer"];
            SecurityInfoClient.StrFTPUserName = settings["FTPUserName"];
            SecurityInfoClient.StrFTPUserPassword = settings["FTPUserPassword"];
        }
    }
}
