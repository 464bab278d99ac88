/*
 * Builds relative file and folder names for upgrade and alarm files by plain string concatenation
 * of DirectionName prefixes and fixed names. The Upgrade prefix ends in a backslash and the Alarms
 * prefix ends in two slashes, so each joined path takes on that separator.
 */
namespace GalmeBex
{
    struct myStrings
    {
        public static string KeyCode
        {
            get
            {
                return "<KEY_CODE>";
            }
        }
        //--------------------------------------[  URL  ]---------------------------
        
        public static string URLString
        {
            // Base address string; it ends in a slash so a file name can be appended directly.
            get
            {
                return "http://ftp.updates.example/FTP_elektro/";
            }
        }

        //--------------------------------------[ FILE NAME  ]--------------------------
        public struct FileName
        {
            public static string FirmwareRelase
            {
                get
                {
                    // Relative path, resolved against the process working directory because the
                    // upgrade prefix has no root.
                    return DirectionName.Upgrade + "firmwareRelase.txt";
                }
            }
            public static string UpgradeFVC
            {
                get
                {
                    return DirectionName.Upgrade + "upgrade.fvc";
                }
            }
            public static string UpgradeEXE
            {
                get
                {
                    // Bare file name with no folder prefix, unlike the names placed under the
                    // upgrade folder.
                    return "PrineNexupgrader.exe";
                }
            }
            public static string UpgradeZIP
            {
                get
                {
                    // Also a bare name without the upgrade folder.
                    return "cmbup.gzip";
                }
            }
            public static string FileFTPStruct
            {
                get
                {
                    // Joins the upgrade folder with FTPStruct.FTPFile, so renaming that file moves
                    // this path too.
                    return DirectionName.Upgrade + FTPStruct.FTPFile;
                }
            }
            public static string AlarmsFile
            {
                get
                {
                    // The name changes with FirmwareVer.Prefix and FirmwareVer.Number, which are
                    // joined by an underscore and given a .csv extension.
                    return DirectionName.Alarms + FirmwareVer.Prefix + "_" + FirmwareVer.Number + ".csv";
                }
            }
        }

        //--------------------------------------[ DERECTION NAME  ]--------------------------------------
        public struct DirectionName
        {
            public static string Upgrade
            {
                get
                {
                    // The escaped backslash is a single separator character, so joined names read
                    // "upgrade" + separator + file.
                    return "upgrade\\";
                }
            }
            public static string Alarms
            {
                get
                {
                    return "Alarms//";
                }
            }
        }
    }
}
