/*
 * Holds the signed-in session as static properties that screens read directly, such as StateId for
 * the address lists and the FTP settings for attachments.
 */
namespace Common
{
    /// <summary>The signed-in user and office; filled at sign-in.</summary>
    public static class SecurityInfoClient
    {
        public static int UserId { get; set; }
        public static int OfficeId { get; set; }
        public static int StateId { get; set; }
        public static string StateEnglish { get; set; }
        public static string StateHindi { get; set; }
        public static string DateFormat { get; set; } = "dd/MM/yyyy";
        public static string StrFTPServer { get; set; }
        public static string StrFTPUserName { get; set; }
        public static string StrFTPUserPassword { get; set; }
    }
}
