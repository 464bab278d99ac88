/*
 * Supplies fixed FTP connection settings and a file name as read-only static properties, and
 * myStrings.FileName joins that file name onto the upgrade folder.
 */
namespace GalmeBex
{
    struct FTPStruct
    {
        public static string FTPFile
        {
            get { return "ftpxml.xml"; }
        }
        public static string ServerName
        {
            get { return "ftp.updates.example"; }
        }
        public static string Login
        {
            get { return "<FTP_LOGIN>"; }
        }
        public static string Password
        {
            get { return "<FTP_PASSWORD>"; }
        }
    }
}
