/*
 * Serves all user-interface text from one XML language document, which is held in a static
 * XmlDocument shared by the whole class. Load() reads Lang\english.xml under the application base
 * directory and records that file's root NAME text in defaultLang. Load(string) then swaps another
 * file into the same document. Each nested struct mirrors a branch of the XML tree: its getters
 * pass the element names from the root down to getText, which walks them and returns the node's
 * inner markup. When a lookup fails, the outcome depends on whether the loaded file's NAME equals
 * defaultLang, so that comparison only means something once Load() has run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace GalmeBex
{
    /*Klasa odpowiedzialna za wczytanie pliku XML:
    1) defaultLang - nazwa jezyka angielskiego w pliku xml.
    2) xmlFileGet - właściwość dostępna za pozwala "dostąpić" do załadowanego pliku XML.
    3) Load() - w wersji bez paramentrów ładuje angielskie XML.
    4) Load(string) - paremtetrem podajemy lokalizację pliku XML.
    
    UWAGA: należy pamiętać by po załadowaniu pliku, używać właściwości LangName która zwraca nazwę jezyka z danego pliku XML.
    */
    internal class lng
    {
        /// <summary>
        /// Set only by Load(), from the English file's root NAME text. getText's failure branch and
        /// Licence both compare the current file's NAME against it. A file whose NAME equals this
        /// value therefore counts as the default language even when it arrives through
        /// Load(string). The field is public and writable, so assigning it from outside moves that
        /// boundary as well.
        /// </summary>
        public static string defaultLang = "";
        /// <summary>
        /// The one document every getter reads. Both Load overloads reload it in place, so after a
        /// load every struct below sees the new language at once and nothing of the previous
        /// language is kept. The LOWBOX setters edit only this in-memory copy, because this class
        /// never calls Save.
        /// </summary>
        private static XmlDocument xmlFile = new XmlDocument();
        /// <summary>
        /// Path given to the last successful Load(string); Load() does not change it.
        /// </summary>
        private static string fileName = (string)null;

        /// <summary>
        /// Hands out the live shared document, not a copy. Any edit a caller makes through it
        /// changes what every getter here returns until the next Load replaces the content.
        /// </summary>
        public static XmlDocument xmlFileGet
        {
            get
            {
                return lng.xmlFile;
            }
        }

        /// <summary>
        /// The path is built from AppDomain.CurrentDomain.BaseDirectory, not the current working
        /// directory; for a base directory D it resolves to D\Lang\english.xml. Errors from
        /// XmlDocument.Load for a missing file or bad XML are not caught here and reach the caller
        /// with their own types. A file with no root NAME element makes the LangName read throw,
        /// because getText's failure branch finds the same NAME missing, and a null read never
        /// equals a string defaultLang.
        /// </summary>
        public static string Load()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang", "english.xml");
            lng.xmlFile.Load(path);
            // Must follow the load, since it reads NAME from the file just loaded. Until this
            // assignment runs, defaultLang still holds whatever it held before, and that older
            // value is what getText compares against if NAME is missing.
            lng.defaultLang = lng.LangName;
            return lng.defaultLang;
        }

        /// <summary>
        /// Replaces the shared document with the given file and returns that file's root NAME text.
        /// It does not touch defaultLang, so later comparisons still run against the English file's
        /// NAME. Errors other than XmlException, for example a missing file, pass through with
        /// their own types.
        /// </summary>
        public static string Load(string langFile)
        {
            try
            {
                lng.xmlFile.Load(langFile);
                // Assigned only after XmlDocument.Load has returned, so a file that fails to parse
                // never becomes fileName.
                lng.fileName = langFile;
                // If the new file has no root NAME element, getText throws a plain Exception here.
                // The catch below only handles XmlException, so that exception escapes, and by
                // then the document and fileName already hold the new file.
                return lng.LangName;
            }
            catch (XmlException ex)
            {
                // The new Exception carries only the message text. Callers lose the XmlException
                // type and its LineNumber and LinePosition properties, and no inner exception is
                // attached.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reads the root element's own NAME child through getText, so the comparison text is
        /// InnerXml and keeps any surrounding whitespace or entity markup exactly as written. While
        /// defaultLang holds a string, a missing NAME always throws rather than returning the
        /// bar-joined path. The failure branch looks for that same missing element, and its null
        /// result never matches.
        /// </summary>
        public static string LangName
        {
            get
            {
                return lng.getText("NAME");
            }
        }

        /// <summary>
        /// Returns one of two fixed license texts written into this class rather than read from the
        /// XML. The English text is returned when the loaded file's NAME equals defaultLang, the
        /// Polish text for every other language. A third language such as a German file therefore
        /// still yields the Polish terms. Reloading english.xml through Load(string) yields the
        /// English terms, because the names match. Since this reads LangName, a file without NAME
        /// makes this getter throw.
        /// </summary>
        public static string Licence
        {
            get
            {
                return lng.LangName != lng.defaultLang ? "Warunki użytkowania programu PrineNex-03 autorstwa firmy Northwind Devices\n\nDefinicje\n--------------\nLicencjodawca - podmiot posiadający prawa autorskie do oprogramowania – firma Northwind Devices\nLicencjobiorca – podmiot nabywający oprogramowanie\nOprogramowanie - program PrineNex-03\n\nTreść Licencji\n----------------------\n1. Program PrineNex-03 autorstwa firmy Northwind Devices należy do grupy oprogramowania freeware.\n\n2. Niniejsza licencja upoważnia do zainstalowania nieograniczonej liczby kopii oprogramowania na komputerach klienckich lub serwerach w środowisku licencjobiorcy.\n\n3. Zabrania się odsprzedaży lub czerpania korzyści materialnych wynikających z wykorzystywania oprogramowania do celów zarobkowych.\n\n4. Oprogramowanie nie może być modyfikowane. Zabrania się również dekompilowania oprogramowania lub wykorzystywania fragmentów kodu źródłowego bez wiedzy i pisemnej zgody autora.\n\n5. Autor oprogramowania dołożył wszelkich starań, aby programy działały prawidłowo w zakresie technicznym, a szczególnie merytorycznym. Jako twór myśli ludzkiej, nie można wykluczyć istnienia błędów. Z tego powodu firma Northwind Devices nie ponosi żadnej odpowiedzialności za jakiekolwiek szkody materialne i niematerialne.\n\n6. Zabrania się usuwania, modyfikacji i ukrywania adnotacji o prawach autorskich do skryptu - dotyczy to m.in. adnotacji na ten temat zawartych w kodzie źródłowym.\n\n7. Oprogramowanie przeznaczone jest do użytku z systemami operacyjnymi rodziny Windows z czego rekomendowane są wszystkie edycje systemu Windows XP (niezalecany XP:Starter Edition).\n\n8. Licencjodawca nie udziela żadnej gwarancji oraz rękojmi, że oprogramowanie będzie w pełni funkcjonalne na wszystkich komputerach.\n\n9. Licencjodawca nie ponosi odpowiedzialności za straty powstałe na komputerze bądź w systemie operacyjnym w skutek zainstalowania i korzystania z oprogramowania firmy Northwind Devices\n\n10. Oprogramowanie firmy Northwind Devices jest przeznaczone do współpracy z urządzeniem CMB-03 produkcji firmy Northwind Devices\n\n11. Licencjodawca ma prawo do zmiany niniejszego regulaminu bez obowiązku indywidualnego powiadamiania licencjobiorców.\n\n--------------------------------------------------------------------------------" : "Conditions of using the PrineNex-03 program created by Northwind Devices company\n\nDefinitions\n----------------\nLicenser - Entity holding copyrights on the software - Northwind Devices company hereinafter called Northwind Devices\nLicensee - Entity acquiring the software\nSoftware - The PrineNex-03 program\n\nContent of the license\n-----------------------------------\n1. The PrineNex-03 program belongs to the group of freeware programs.\n\n2. This license is an authorization to install the unlimited number of copies on the client’s computers or servers in the client’s environment.\n\n3. It is forbidden to sell the program or derive financial profits from using it commercially\n\n4. Program cannot be a subject to modifications. Decompilation or using parts of the source code without the knowledge of the author is highly forbidden.\n\n5. Author of this program did his best to make the program run properly in technical range as well as in the merits. However, as a creation of human’s thought errors cannot be excluded. Thus, the Northwind Devices doesn’t bear any responsibility for material and non-material damages.\n\n6. It is forbidden to erase, modify or hide annotations about copyright on this scripts, especially annotations included in the source code.\n\n7. The program is dedicated to work with the Windows Operating Systems whereas the most welcome are All editions of Windows XP (not recommended XP:Starter Edition).\n\n8. Licenser doesn’t give any guarantee or warranty that this program will work smoothly on each and every computer.\n\n9. Licenser doesn’t bear any responsibility for losses which came into being after installing, using or updating the program created by Northwind Devices\n\n10. The program is designed to collaborate with the CMB-03 devices manufactured by Northwind Devices\n\n11. The licenser has the right to change contents of the license without the responsibility of giving information to the individual licensees.\n\n--------------------------------------------------------------------------------";
            }
        }

        /// <summary>
        /// Walks the given names down from the root, one child level per name, using XmlElement's
        /// string indexer. The indexer returns the first direct child element with exactly that
        /// case-sensitive name, or null. A null at any step makes the next indexer access, or the
        /// final InnerXml read, throw. The bare catch turns each such failure into the reporting
        /// branch, including when no document has been loaded. Duplicate siblings are not an error:
        /// with two BUTTONS/OK elements, only the first one's text is returned.
        /// </summary>
        private static string getText(params string[] elements)
        {
            try
            {
                // Every lookup starts at the root, so paths are absolute. The single name NAME
                // reads the root's own NAME, while MENU_UP, MENU, NAME reads a different element,
                // because the indexer never searches more than one level down.
                XmlElement xmlElement = lng.xmlFile.DocumentElement;
                // With zero names the loop would leave xmlElement at the root and return the whole
                // document body; each caller in this class passes at least one name.
                foreach (string name in elements)
                    xmlElement = xmlElement[name];
                // InnerXml returns markup, not decoded text. Escaped characters stay escaped, so
                // "&amp;" in the file comes back as "&amp;" rather than "&". Child tags are also
                // returned as markup.
                return xmlElement.InnerXml;
            }
            catch
            {
                // Builds the path for the message by appending each name followed by a bar. TABS,
                // ALARMS, DATE becomes TABS|ALARMS|DATE|, with a trailing bar, and that same
                // string is what the caller receives in place of the text.
                string str = "";
                foreach (string str2 in elements)
                    str = str + str2 + "|";
                // With the default language loaded, a missing text is only reported in a message
                // box, and the path string is returned in its place so the interface still gets a
                // label. With any other language, the missing text becomes an exception for the
                // caller. This branch reads the root NAME element directly, not through getText.
                XmlElement nameElement = lng.xmlFile.DocumentElement != null ? lng.xmlFile.DocumentElement["NAME"] : null;
                // Both sides come from InnerXml of a NAME element. The English file reloaded by
                // path therefore matches itself exactly, while any difference in spacing or entity
                // markup between two files' NAME makes them different languages here.
                if ((nameElement != null ? nameElement.InnerXml : null) == lng.defaultLang)
                    MessageBoxEx.Show("Error load Text from XML file:\n" + str);
                else
                    throw new Exception("Error load Text from XML file:\n" + str);
                // Reached only on the default-language branch, because the other branch throws. A
                // missing MENU_UP/HELP/ABOUT, for example, comes back as MENU_UP|HELP|ABOUT| and
                // is used wherever the real text would have been.
                return str;
            }
        }

        /// <summary>
        /// Button captions, each a direct child of the root's BUTTONS element, so every getter here
        /// is a two-name path. A missing SEND element under the default language returns
        /// BUTTONS|SEND|.
        /// </summary>
        public struct Buttons
        {
            private const string node = "BUTTONS";
            private const string send = "SEND";
            private const string exit = "EXIT";
            private const string save = "SAVE";
            private const string edit = "EDIT";
            private const string connect = "CONNECT";
            private const string disconnect = "DISCONNECT";
            private const string adrbook = "ADRBOOK";
            private const string simulation = "SIMULATION";
            private const string get = "GET";
            private const string export = "EXPORT";
            private const string erase = "ERASE";
            private const string start = "START";
            private const string refresh = "REFRESH";
            private const string active24h = "ACTIVE24H";
            private const string atmodeOn = "ATMODEON";
            private const string atmodeOff = "ATMODEOFF";
            private const string ok = "OK";
            private const string open = "OPEN";
            private const string actualizationCheck = "ACTUALIZATIONCHECK";
            private const string load = "LOAD";
            private const string useToChecked = "USETOCHECKED";
            private const string calendar = "CALENDAR";
            private const string test = "TEST";
            private const string close = "CLOSE";
            private const string cancel = "CANCEL";
            private const string keep = "KEEP";
            private const string passChange = "PASSCHANGE";
            private const string stop = "STOP";

            /// <summary>
            /// Reads BUTTONS/CANCEL; a missing element yields BUTTONS|CANCEL| under the default
            /// language and an exception under any other.
            /// </summary>
            public static string Cancel
            {
                get
                {
                    return lng.getText("BUTTONS", "CANCEL");
                }
            }

            /// <summary>
            /// Reads BUTTONS/STOP. MESSAGEBOXTEXT/LABELS/OPERATIONSTOP is a separate element, so
            /// the two are translated independently.
            /// </summary>
            public static string Stop
            {
                get
                {
                    return lng.getText("BUTTONS", "STOP");
                }
            }

            /// <summary>
            /// Reads BUTTONS/PASSCHANGE, which is a different element from OTHERFORMS/PASSCHANGE
            /// used by OtherForms.PassChange. The shared name does not clash because each lookup
            /// starts from its own parent.
            /// </summary>
            public static string PassChange
            {
                get
                {
                    return lng.getText("BUTTONS", "PASSCHANGE");
                }
            }

            /// <summary>
            /// BUTTONS/CLOSE is separate from the CLOSE element under TABS/SMS/SMSCONFIG/INSTATE,
            /// so the button and the input-state text can differ.
            /// </summary>
            public static string Close
            {
                get
                {
                    return lng.getText("BUTTONS", "CLOSE");
                }
            }

            /// <summary>
            /// Reads BUTTONS/KEEP; the AUTOMATICOFF window reads its own KEEPCON and KEEPCONASK
            /// elements, not this one.
            /// </summary>
            public static string Keep
            {
                get
                {
                    return lng.getText("BUTTONS", "KEEP");
                }
            }

            /// <summary>
            /// Reads BUTTONS/TEST; under the default language a missing element gives
            /// BUTTONS|TEST|.
            /// </summary>
            public static string Test
            {
                get
                {
                    return lng.getText("BUTTONS", "TEST");
                }
            }

            /// <summary>
            /// Reads BUTTONS/CALENDAR. The calendar window's caption comes from
            /// OTHERFORMS/CALENDAR/FORMNAME, a separate text.
            /// </summary>
            public static string Calendar
            {
                get
                {
                    return lng.getText("BUTTONS", "CALENDAR");
                }
            }

            /// <summary>
            /// Reads BUTTONS/USETOCHECKED; the element name has no separators and must appear in
            /// the file exactly so.
            /// </summary>
            public static string UseToChecked
            {
                get
                {
                    return lng.getText("BUTTONS", "USETOCHECKED");
                }
            }

            /// <summary>
            /// BUTTONS/OPEN, distinct from the OPEN element under TABS/SMS/SMSCONFIG/INSTATE read
            /// by InState.Open.
            /// </summary>
            public static string Open
            {
                get
                {
                    return lng.getText("BUTTONS", "OPEN");
                }
            }

            /// <summary>
            /// Reads BUTTONS/ACTUALIZATIONCHECK, a different element from
            /// MESSAGEBOXTEXT/LABELS/ACTUALIZATION.
            /// </summary>
            public static string ActualizationCheck
            {
                get
                {
                    return lng.getText("BUTTONS", "ACTUALIZATIONCHECK");
                }
            }

            /// <summary>
            /// A property of this nested struct, not the lng.Load methods. lng.Buttons.Load only
            /// reads the BUTTONS/LOAD text, while lng.Load() reloads the whole document.
            /// </summary>
            public static string Load
            {
                get
                {
                    return lng.getText("BUTTONS", "LOAD");
                }
            }

            /// <summary>
            /// Reads BUTTONS/ACTIVE24H; MessageBoxText.Ask.Active24h reads a same-named element
            /// under MESSAGEBOXTEXT/ASK, so the button and the question are separate texts.
            /// </summary>
            public static string Active24h
            {
                get
                {
                    return lng.getText("BUTTONS", "ACTIVE24H");
                }
            }

            /// <summary>
            /// The name OK is matched case-sensitively, so an element spelled Ok or ok is not found
            /// and the lookup takes the failure path BUTTONS|OK|.
            /// </summary>
            public static string OK
            {
                get
                {
                    return lng.getText("BUTTONS", "OK");
                }
            }

            /// <summary>
            /// Reads BUTTONS/SEND; a missing element returns BUTTONS|SEND| under the default
            /// language.
            /// </summary>
            public static string Send
            {
                get
                {
                    return lng.getText("BUTTONS", "SEND");
                }
            }

            /// <summary>
            /// Reads BUTTONS/EXIT; the exit question and label in MessageBoxText read PROGRAMEXIT
            /// elements instead.
            /// </summary>
            public static string Exit
            {
                get
                {
                    return lng.getText("BUTTONS", "EXIT");
                }
            }

            /// <summary>
            /// Reads BUTTONS/SAVE; the save questions come from MESSAGEBOXTEXT/ASK/SAVEASK and
            /// SAVEBEFOREEXIT.
            /// </summary>
            public static string Save
            {
                get
                {
                    return lng.getText("BUTTONS", "SAVE");
                }
            }

            /// <summary>
            /// Reads BUTTONS/EDIT; missing under a non-default language, it throws with the message
            /// ending BUTTONS|EDIT|.
            /// </summary>
            public static string Edit
            {
                get
                {
                    return lng.getText("BUTTONS", "EDIT");
                }
            }

            /// <summary>
            /// Reads BUTTONS/CONNECT; INFOFORM holds separate progress texts for the connection
            /// steps.
            /// </summary>
            public static string Connect
            {
                get
                {
                    return lng.getText("BUTTONS", "CONNECT");
                }
            }

            /// <summary>
            /// Property spelled DisConnect reads the element DISCONNECT.
            /// </summary>
            public static string DisConnect
            {
                get
                {
                    return lng.getText("BUTTONS", "DISCONNECT");
                }
            }

            /// <summary>
            /// Property AdrBook reads BUTTONS/ADRBOOK; the address book window's texts live under
            /// OTHERFORMS/ADDRESSBOOK.
            /// </summary>
            public static string AdrBook
            {
                get
                {
                    return lng.getText("BUTTONS", "ADRBOOK");
                }
            }

            /// <summary>
            /// Reads BUTTONS/SIMULATION; a missing element gives BUTTONS|SIMULATION| in the default
            /// language.
            /// </summary>
            public static string Simulation
            {
                get
                {
                    return lng.getText("BUTTONS", "SIMULATION");
                }
            }

            /// <summary>
            /// A property named Get that returns the BUTTONS/GET text. It is unrelated to
            /// AlarmsString.Get, which is a method taking an event code.
            /// </summary>
            public static string Get
            {
                get
                {
                    return lng.getText("BUTTONS", "GET");
                }
            }

            /// <summary>
            /// Reads BUTTONS/EXPORT.
            /// </summary>
            public static string Export
            {
                get
                {
                    return lng.getText("BUTTONS", "EXPORT");
                }
            }

            /// <summary>
            /// Reads BUTTONS/ERASE; the confirmation for deleting alarms is
            /// MESSAGEBOXTEXT/ASK/DELETEALARMS.
            /// </summary>
            public static string Erase
            {
                get
                {
                    return lng.getText("BUTTONS", "ERASE");
                }
            }

            /// <summary>
            /// Reads BUTTONS/START.
            /// </summary>
            public static string Start
            {
                get
                {
                    return lng.getText("BUTTONS", "START");
                }
            }

            /// <summary>
            /// Reads BUTTONS/REFRESH.
            /// </summary>
            public static string Refresh
            {
                get
                {
                    return lng.getText("BUTTONS", "REFRESH");
                }
            }

            /// <summary>
            /// ATMODEON and ATMODEOFF are two separate elements rather than one text toggled in
            /// code. TABS/DIAGNOSTIC/ATMODE is a third AT-mode text.
            /// </summary>
            public static string ATModeOn
            {
                get
                {
                    return lng.getText("BUTTONS", "ATMODEON");
                }
            }

            /// <summary>
            /// Reads BUTTONS/ATMODEOFF; a missing element yields BUTTONS|ATMODEOFF| under the
            /// default language.
            /// </summary>
            public static string ATModeOff
            {
                get
                {
                    return lng.getText("BUTTONS", "ATMODEOFF");
                }
            }
        }

        /// <summary>
        /// Tab-page texts, all under the root's TABS element. Each nested struct adds one path
        /// step, so Tabs.CONNECTING.COM.Port resolves TABS, CONNECTING, COM, PORT. Each tab struct
        /// exposes TabName from its TABNAME child. Every group struct except InState exposes
        /// GroupName from a GROUPNAME child.
        /// </summary>
        public struct Tabs
        {
            private const string node = "TABS";
            private const string groupname = "GROUPNAME";
            private const string tabnameget = "TABNAME";
            private const string cmb03terminal = "CMB03TERMIANAL";

            /// <summary>
            /// Reads a direct child of TABS named by this literal. The file must spell the element
            /// exactly as written here, letter for letter, because the indexer compares names
            /// character by character.
            /// </summary>
            public static string CMB03Terminal
            {
                get
                {
                    return lng.getText("TABS", "CMB03TERMIANAL");
                }
            }

            /// <summary>
            /// Connection tab at TABS/CONNECTING. Its title is the TABNAME child, a sibling of the
            /// group elements, so a missing group element does not affect the tab title.
            /// </summary>
            public struct CONNECTING
            {
                private const string tabname = "CONNECTING";

                /// <summary>
                /// Three-name path; under the default language a missing title returns
                /// TABS|CONNECTING|TABNAME|.
                /// </summary>
                public static string TabName
                {
                    get
                    {
                        return lng.getText("TABS", "CONNECTING", "TABNAME");
                    }
                }

                /// <summary>
                /// Group at TABS/CONNECTING/CONNECTIONMODE with a GROUPNAME heading and TCP and UDP
                /// option labels. These are display texts only; nothing here decides which protocol
                /// is used.
                /// </summary>
                public struct CONNECTIONMODE
                {
                    private const string thisnode = "CONNECTIONMODE";
                    private const string tcp = "TCP";
                    private const string udp = "UDP";

                    /// <summary>
                    /// Reads TABS/CONNECTING/CONNECTIONMODE/GROUPNAME, a four-name path.
                    /// </summary>
                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "CONNECTIONMODE", "GROUPNAME");
                        }
                    }

                    /// <summary>
                    /// Fallback text when missing in the default language:
                    /// TABS|CONNECTING|CONNECTIONMODE|TCP|.
                    /// </summary>
                    public static string TCP
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "CONNECTIONMODE", "TCP");
                        }
                    }

                    public static string UDP
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "CONNECTIONMODE", "UDP");
                        }
                    }
                }

                /// <summary>
                /// Login group at TABS/CONNECTING/VERIFY with USER, PASS and GUEST labels and a
                /// GROUPNAME heading.
                /// </summary>
                public struct VERIFY
                {
                    private const string thisnode = "VERIFY";
                    private const string user = "USER";
                    private const string password = "PASS";
                    private const string guest = "GUEST";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "VERIFY", "GROUPNAME");
                        }
                    }

                    public static string User
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "VERIFY", "USER");
                        }
                    }

                    /// <summary>
                    /// The path ends in PASS, not PASSWORD, so an element named PASSWORD in a
                    /// language file is never read. The PASS element under TABS/SETTING/SIM_SET is
                    /// a separate text read by SETTING.SIM.Password.
                    /// </summary>
                    public static string Password
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "VERIFY", "PASS");
                        }
                    }

                    /// <summary>
                    /// Reads VERIFY/GUEST; under the default language a missing element yields
                    /// TABS|CONNECTING|VERIFY|GUEST|.
                    /// </summary>
                    public static string Guest
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "VERIFY", "GUEST");
                        }
                    }
                }

                /// <summary>
                /// Serial-link group at TABS/CONNECTING/COM. Several property names differ from
                /// their elements: BaudRate reads BR, Timeout TIM_OUT, USBPower USB_POW,
                /// TerminalOnly TERMINAL and LocalConnection LOC_CON.
                /// </summary>
                public struct COM
                {
                    private const string thisnode = "COM";
                    private const string localConnection = "LOC_CON";
                    private const string port = "PORT";
                    private const string baudRate = "BR";
                    private const string timeout = "TIM_OUT";
                    private const string onlyCMBPorts = "CMB_COMS";
                    private const string uSBPower = "USB_POW";
                    private const string terminalOnly = "TERMINAL";
                    private const string rtsActive = "RTSACTIVE";
                    private const string dtrActive = "DTRACTIVE";
                    private const string nrTel = "NRTEL";
                    private const string none = "NONE";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "GROUPNAME");
                        }
                    }

                    /// <summary>
                    /// Reads COM/NONE, a label text; it is not a null or empty marker for a port.
                    /// </summary>
                    public static string None
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "NONE");
                        }
                    }

                    public static string LocalConnection
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "LOC_CON");
                        }
                    }

                    public static string Port
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "PORT");
                        }
                    }

                    /// <summary>
                    /// Element BR. The settings group RSGAZ_SET uses BAUD for its own baud label,
                    /// so the two texts are translated independently.
                    /// </summary>
                    public static string BaudRate
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "BR");
                        }
                    }

                    /// <summary>
                    /// Element TIM_OUT here, whereas the groups under TABS/SETTING use TIMEO for
                    /// their timeout labels.
                    /// </summary>
                    public static string Timeout
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "TIM_OUT");
                        }
                    }

                    public static string OnlyCMBPorts
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "CMB_COMS");
                        }
                    }

                    public static string USBPower
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "USB_POW");
                        }
                    }

                    public static string TerminalOnly
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "TERMINAL");
                        }
                    }

                    /// <summary>
                    /// RTSACTIVE and DTRACTIVE are two independent labels. A missing one falls back
                    /// on its own path, TABS|CONNECTING|COM|RTSACTIVE| or …|DTRACTIVE|.
                    /// </summary>
                    public static string RTSActive
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "RTSACTIVE");
                        }
                    }

                    public static string DTRActive
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "DTRACTIVE");
                        }
                    }

                    /// <summary>
                    /// Reads COM/NRTEL as a single text. The NRTEL element under TABS/SMS/SMSCONFIG
                    /// is a different element with its own children, read by SMSConfig.NRTel.
                    /// </summary>
                    public static string NrTel
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "COM", "NRTEL");
                        }
                    }
                }

                /// <summary>
                /// Group at TABS/CONNECTING/I_LAB whose four labels read the short elements FIRMW,
                /// IMP, SER and YEAR, plus a GROUPNAME heading.
                /// </summary>
                public struct I_LAB
                {
                    private const string thisnode = "I_LAB";
                    private const string firmware = "FIRMW";
                    private const string implement = "IMP";
                    private const string serial = "SER";
                    private const string year = "YEAR";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "I_LAB", "GROUPNAME");
                        }
                    }

                    public static string Firmware
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "I_LAB", "FIRMW");
                        }
                    }

                    public static string Implement
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "I_LAB", "IMP");
                        }
                    }

                    public static string Serial
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "I_LAB", "SER");
                        }
                    }

                    /// <summary>
                    /// I_LAB/YEAR is separate from the YEAR element under
                    /// TABS/HARMONOGRAM/ACTIVE_HARM used by ACTIVE_HARM.Yearly.
                    /// </summary>
                    public static string Year
                    {
                        get
                        {
                            return lng.getText("TABS", "CONNECTING", "I_LAB", "YEAR");
                        }
                    }
                }
            }

            /// <summary>
            /// Settings tab at TABS/SETTING. Most group structs use element names that differ from
            /// their own names: RSGAZ reads RSGAZ_SET, RRSET reads RR_SETUP, RCSET reads RC_SETUP,
            /// SIM reads SIM_SET, and the time group reads TIMECMB.
            /// </summary>
            public struct SETTING
            {
                private const string tabname = "SETTING";

                public static string TabName
                {
                    get
                    {
                        // Fallback under the default language: TABS|SETTING|TABNAME|.
                        return lng.getText("TABS", "SETTING", "TABNAME");
                    }
                }

                /// <summary>
                /// Group at TABS/SETTING/RSGAZ_SET. It holds a text under POWERMODE plus three
                /// numbered texts POWERMODE1 to POWERMODE3, and labels read from BAUD and TIMEO.
                /// The numbers come from the element names; nothing here links them to setting
                /// values.
                /// </summary>
                public struct RSGAZ
                {
                    private const string thisnode = "RSGAZ_SET";
                    private const string powerMode = "POWERMODE";
                    private const string powerMode1 = "POWERMODE1";
                    private const string powerMode2 = "POWERMODE2";
                    private const string powerMode3 = "POWERMODE3";
                    private const string baudRate = "BAUD";
                    private const string timeout = "TIMEO";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "GROUPNAME");
                        }
                    }

                    /// <summary>
                    /// Reads RSGAZ_SET/POWERMODE, the unnumbered sibling of the three numbered
                    /// power-mode texts.
                    /// </summary>
                    public static string RSGAZPowerMode
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "POWERMODE");
                        }
                    }

                    public static string RSGAZPowerMode1
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "POWERMODE1");
                        }
                    }

                    public static string RSGAZPowerMode2
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "POWERMODE2");
                        }
                    }

                    public static string RSGAZPowerMode3
                    {
                        get
                        {
                            // Highest numbered power-mode text; a missing one yields
                            // TABS|SETTING|RSGAZ_SET|POWERMODE3|.
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "POWERMODE3");
                        }
                    }

                    public static string BaudRate
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "BAUD");
                        }
                    }

                    public static string Timeout
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RSGAZ_SET", "TIMEO");
                        }
                    }
                }

                /// <summary>
                /// Group at TABS/SETTING/RR_SETUP with five numbered labels read from T1 to T5. The
                /// property number matches the element digit, so Tel3 reads T3.
                /// </summary>
                public struct RRSET
                {
                    private const string thisnode = "RR_SETUP";
                    private const string tel1 = "T1";
                    private const string tel2 = "T2";
                    private const string tel3 = "T3";
                    private const string tel4 = "T4";
                    private const string tel5 = "T5";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RR_SETUP", "GROUPNAME");
                        }
                    }

                    public static string Tel1
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RR_SETUP", "T1");
                        }
                    }

                    public static string Tel2
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RR_SETUP", "T2");
                        }
                    }

                    public static string Tel3
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RR_SETUP", "T3");
                        }
                    }

                    public static string Tel4
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RR_SETUP", "T4");
                        }
                    }

                    public static string Tel5
                    {
                        get
                        {
                            // Reads RR_SETUP/T5, the last of the five; SMSConfig.NRTel has only
                            // four numbered labels, read from TEL1 to TEL4.
                            return lng.getText("TABS", "SETTING", "RR_SETUP", "T5");
                        }
                    }
                }

                /// <summary>
                /// Group at TABS/SETTING/RC_SETUP. Its Timeout reads TIMEO, the same element name
                /// used in RSGAZ_SET, but the different parent keeps them separate texts.
                /// </summary>
                public struct RCSET
                {
                    private const string thisnode = "RC_SETUP";
                    private const string timeout = "TIMEO";
                    private const string gprsmode = "GPRSMODE";
                    private const string gprsport = "GPRSPORT";
                    private const string serverGprsRestart = "SERVERGPRSRESTART";
                    private const string afterTransmitRestart = "AFTERTRANSMITRESTART";
                    private const string cycleRestart = "CYCLERESTART";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "GROUPNAME");
                        }
                    }

                    public static string Timeout
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "TIMEO");
                        }
                    }

                    /// <summary>
                    /// GPRSMODE here is distinct from OTHERFORMS/ADDRESSBOOK/GPRSMODE.
                    /// </summary>
                    public static string GPRSMode
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "GPRSMODE");
                        }
                    }

                    public static string GPRSPort
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "GPRSPORT");
                        }
                    }

                    /// <summary>
                    /// Reads AFTERTRANSMITRESTART; getter order in this struct does not matter,
                    /// since each reads only its own element.
                    /// </summary>
                    public static string AfterTransmitRestart
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "AFTERTRANSMITRESTART");
                        }
                    }

                    public static string ServerGprsRestart
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "SERVERGPRSRESTART");
                        }
                    }

                    /// <summary>
                    /// Reads CYCLERESTART; under the default language a missing element yields
                    /// TABS|SETTING|RC_SETUP|CYCLERESTART|.
                    /// </summary>
                    public static string CycleRestart
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "RC_SETUP", "CYCLERESTART");
                        }
                    }
                }

                /// <summary>
                /// Time group read from the element TIMECMB. ChangeMode reads CHM, and the four
                /// options read CHM1_AUTO, CHM2_OFFICIAL, CHM3_WINTER and CHM4_SUMMER, so the
                /// option number in each property name matches its element.
                /// </summary>
                public struct TCMB
                {
                    private const string thisnode = "TIMECMB";
                    private const string changeMode = "CHM";
                    private const string changeMode1 = "CHM1_AUTO";
                    private const string changeMode2 = "CHM2_OFFICIAL";
                    private const string changeMode3 = "CHM3_WINTER";
                    private const string changeMode4 = "CHM4_SUMMER";
                    private const string update = "UPD";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "TIMECMB", "GROUPNAME");
                        }
                    }

                    public static string ChangeMode
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "TIMECMB", "CHM");
                        }
                    }

                    public static string ChangeMode1
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "TIMECMB", "CHM1_AUTO");
                        }
                    }

                    public static string ChangeMode2
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "TIMECMB", "CHM2_OFFICIAL");
                        }
                    }

                    public static string ChangeMode3
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "TIMECMB", "CHM3_WINTER");
                        }
                    }

                    public static string ChangeMode4
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "TIMECMB", "CHM4_SUMMER");
                        }
                    }

                    public static string Update
                    {
                        get
                        {
                            // Reads TIMECMB/UPD through the property Update.
                            return lng.getText("TABS", "SETTING", "TIMECMB", "UPD");
                        }
                    }
                }

                /// <summary>
                /// SIM card field labels at TABS/SETTING/SIM_SET, read from TEL_NUM, PIN, APN,
                /// LOGIN and PASS. These are only captions; the values entered for them are not
                /// read or stored here.
                /// </summary>
                public struct SIM
                {
                    private const string thisnode = "SIM_SET";
                    private const string telNumber = "TEL_NUM";
                    private const string pIN = "PIN";
                    private const string aPN = "APN";
                    private const string login = "LOGIN";
                    private const string password = "PASS";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "SIM_SET", "GROUPNAME");
                        }
                    }

                    public static string TelNumber
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "SIM_SET", "TEL_NUM");
                        }
                    }

                    /// <summary>
                    /// Reads SIM_SET/PIN; a missing element yields TABS|SETTING|SIM_SET|PIN|.
                    /// </summary>
                    public static string PIN
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "SIM_SET", "PIN");
                        }
                    }

                    public static string APN
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "SIM_SET", "APN");
                        }
                    }

                    public static string Login
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "SIM_SET", "LOGIN");
                        }
                    }

                    public static string Password
                    {
                        get
                        {
                            return lng.getText("TABS", "SETTING", "SIM_SET", "PASS");
                        }
                    }
                }
            }

            /// <summary>
            /// Schedule tab at TABS/HARMONOGRAM with two groups, GSM_SWITCHS and ACTIVE_HARM.
            /// </summary>
            public struct HARMONOGRAM
            {
                private const string tabname = "HARMONOGRAM";

                public static string TabName
                {
                    get
                    {
                        return lng.getText("TABS", "HARMONOGRAM", "TABNAME");
                    }
                }

                /// <summary>
                /// Group at GSM_SWITCHS. Two properties keep the element names as their own names,
                /// GSM_SW_SOFT and GSM_SW_HARD. The on and off labels are GSMSwOn and GSMSwOff,
                /// reading GSM_SW_ON and GSM_SW_OFF.
                /// </summary>
                public struct GSM_SWITCHS
                {
                    private const string thisnode = "GSM_SWITCHS";
                    private const string gsmSwSoft = "GSM_SW_SOFT";
                    private const string gsmSwHard = "GSM_SW_HARD";
                    private const string gsmSwOn = "GSM_SW_ON";
                    private const string gsmSwOFF = "GSM_SW_OFF";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "GSM_SWITCHS", "GROUPNAME");
                        }
                    }

                    public static string GSM_SW_SOFT
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "GSM_SWITCHS", "GSM_SW_SOFT");
                        }
                    }

                    public static string GSM_SW_HARD
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "GSM_SWITCHS", "GSM_SW_HARD");
                        }
                    }

                    public static string GSMSwOn
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "GSM_SWITCHS", "GSM_SW_ON");
                        }
                    }

                    public static string GSMSwOff
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "GSM_SWITCHS", "GSM_SW_OFF");
                        }
                    }
                }

                /// <summary>
                /// Group at ACTIVE_HARM with short element names: WEEK, YEAR, EXC, BY, FWDIM, EVERY
                /// and DF back Weekly, Yearly, Exclusions, FirstWorkDaysBy, FirstWorkDays, Every
                /// and DaysFrom.
                /// </summary>
                public struct ACTIVE_HARM
                {
                    private const string thisnode = "ACTIVE_HARM";
                    private const string weekly = "WEEK";
                    private const string yearly = "YEAR";
                    private const string exclusions = "EXC";
                    private const string firstWorkDaysBy = "BY";
                    private const string firstWorkDays = "FWDIM";
                    private const string every = "EVERY";
                    private const string daysFrom = "DF";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "GROUPNAME");
                        }
                    }

                    public static string Weekly
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "WEEK");
                        }
                    }

                    public static string Yearly
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "YEAR");
                        }
                    }

                    public static string Exclusions
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "EXC");
                        }
                    }

                    public static string FirstWorkDaysBy
                    {
                        get
                        {
                            // The element BY is looked up only under ACTIVE_HARM. Under the
                            // default language a missing one returns
                            // TABS|HARMONOGRAM|ACTIVE_HARM|BY|.
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "BY");
                        }
                    }

                    public static string FirstWorkDays
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "FWDIM");
                        }
                    }

                    public static string Every
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "EVERY");
                        }
                    }

                    public static string DaysFrom
                    {
                        get
                        {
                            return lng.getText("TABS", "HARMONOGRAM", "ACTIVE_HARM", "DF");
                        }
                    }
                }
            }

            /// <summary>
            /// SMS tab at TABS/SMS with two sub-tabs, SMSCONFIG and SMSTEXT, each with its own
            /// TABNAME. SMS.TabName reads TABS/SMS/TABNAME, while SMSConfig.TabName reads
            /// TABS/SMS/SMSCONFIG/TABNAME.
            /// </summary>
            public struct SMS
            {
                private const string tabname = "SMS";

                public static string TabName
                {
                    get
                    {
                        return lng.getText("TABS", "SMS", "TABNAME");
                    }
                }

                /// <summary>
                /// Sub-tab whose groups sit one level deeper than other tab groups. That gives the
                /// longest paths in this class, five names such as TABS, SMS, SMSCONFIG, NRTEL,
                /// TEL1.
                /// </summary>
                public struct SMSConfig
                {
                    private const string tabname1 = "SMSCONFIG";

                    public static string TabName
                    {
                        get
                        {
                            return lng.getText("TABS", "SMS", "SMSCONFIG", "TABNAME");
                        }
                    }

                    /// <summary>
                    /// Group at SMSCONFIG/NRTEL with four numbered labels, TEL1 to TEL4, plus
                    /// TELNUM. Here the element names carry the TEL prefix, unlike the T1 to T5
                    /// names under RR_SETUP.
                    /// </summary>
                    public struct NRTel
                    {
                        private const string thisnode = "NRTEL";
                        private const string tel1 = "TEL1";
                        private const string tel2 = "TEL2";
                        private const string tel3 = "TEL3";
                        private const string tel4 = "TEL4";
                        private const string telnum = "TELNUM";

                        public static string GroupName
                        {
                            get
                            {
                                // Five-name path; under the default language a missing heading
                                // returns TABS|SMS|SMSCONFIG|NRTEL|GROUPNAME|.
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "NRTEL", "GROUPNAME");
                            }
                        }

                        public static string Tel1
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "NRTEL", "TEL1");
                            }
                        }

                        public static string Tel2
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "NRTEL", "TEL2");
                            }
                        }

                        public static string Tel3
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "NRTEL", "TEL3");
                            }
                        }

                        public static string Tel4
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "NRTEL", "TEL4");
                            }
                        }

                        public static string TelNum
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "NRTEL", "TELNUM");
                            }
                        }
                    }

                    /// <summary>
                    /// Reads an element spelled BATERRY; both the group heading and the single BAT
                    /// text depend on that exact spelling in the file.
                    /// </summary>
                    public struct Battery
                    {
                        private const string thisnode = "BATERRY";
                        private const string battery = "BAT";

                        public static string GroupName
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "BATERRY", "GROUPNAME");
                            }
                        }

                        public static string Baterry
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "BATERRY", "BAT");
                            }
                        }
                    }

                    /// <summary>
                    /// Unlike its sibling groups, this struct has no GroupName. It exposes only the
                    /// OPEN, CLOSE, ONLINEMODE and ALLONOFF texts under INSTATE.
                    /// </summary>
                    public struct InState
                    {
                        private const string thisnode = "INSTATE";
                        private const string open = "OPEN";
                        private const string close = "CLOSE";
                        private const string onlineMode = "ONLINEMODE";
                        private const string allonoff = "ALLONOFF";

                        public static string Open
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "INSTATE", "OPEN");
                            }
                        }

                        public static string Close
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "INSTATE", "CLOSE");
                            }
                        }

                        public static string OnlineMode
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "INSTATE", "ONLINEMODE");
                            }
                        }

                        public static string AllOnOff
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "INSTATE", "ALLONOFF");
                            }
                        }
                    }

                    /// <summary>
                    /// Legend texts at SMSCONFIG/LEGENDY. BatteryLow reads BATERRYLOW, and OpenCon
                    /// and CloseCon read OPENCONTACTS and CLOSECONTACTS.
                    /// </summary>
                    public struct Legendy
                    {
                        private const string thisnode = "LEGENDY";
                        private const string openC = "OPENCONTACTS";
                        private const string closeC = "CLOSECONTACTS";
                        private const string batLow = "BATERRYLOW";
                        private const string online = "ONLINE";

                        public static string GroupName
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "LEGENDY", "GROUPNAME");
                            }
                        }

                        public static string OpenCon
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "LEGENDY", "OPENCONTACTS");
                            }
                        }

                        public static string CloseCon
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "LEGENDY", "CLOSECONTACTS");
                            }
                        }

                        public static string BatteryLow
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "LEGENDY", "BATERRYLOW");
                            }
                        }

                        public static string Online
                        {
                            get
                            {
                                return lng.getText("TABS", "SMS", "SMSCONFIG", "LEGENDY", "ONLINE");
                            }
                        }
                    }
                }

                /// <summary>
                /// Second SMS sub-tab. LowBaterry and RemoteReset read LOWBATERRY and REMOTERESET
                /// directly under TABS/SMS/SMSTEXT, with no group level between.
                /// </summary>
                public struct SMSText
                {
                    private const string tabname1 = "SMSTEXT";
                    private const string lowBaterry = "LOWBATERRY";
                    private const string remoteReset = "REMOTERESET";

                    public static string TabName
                    {
                        get
                        {
                            return lng.getText("TABS", "SMS", "SMSTEXT", "TABNAME");
                        }
                    }

                    public static string LowBaterry
                    {
                        get
                        {
                            return lng.getText("TABS", "SMS", "SMSTEXT", "LOWBATERRY");
                        }
                    }

                    public static string RemoteReset
                    {
                        get
                        {
                            return lng.getText("TABS", "SMS", "SMSTEXT", "REMOTERESET");
                        }
                    }
                }
            }

            /// <summary>
            /// Alarm tab at TABS/ALARMS. All its labels are direct children of that element,
            /// including one also named ALARMS. The indexer looks one level down at each step, so
            /// the repeated name reads TABS/ALARMS/ALARMS and never loops back to the tab.
            /// </summary>
            public struct ALARMS
            {
                private const string tabname = "ALARMS";
                private const string getLast = "GETLAST";
                private const string alarms = "ALARMS";
                private const string onlyNew = "ONLYNEW";
                private const string lp = "LP";
                private const string date = "DATE";
                private const string ewent = "EVENT";
                private const string parameter = "PARAM";
                private const string user = "USER";
                private const string logNo = "LOGNO";
                private const string code = "CODE";
                private const string noReadedAlarms = "NOREADEDALARMS";

                public static string TabName
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "TABNAME");
                    }
                }

                public static string GetLast
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "GETLAST");
                    }
                }

                public static string Alarms
                {
                    get
                    {
                        // Under the default language a missing element returns
                        // TABS|ALARMS|ALARMS|.
                        return lng.getText("TABS", "ALARMS", "ALARMS");
                    }
                }

                public static string OnlyNew
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "ONLYNEW");
                    }
                }

                public static string LP
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "LP");
                    }
                }

                public static string Date
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "DATE");
                    }
                }

                public static string Event
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "EVENT");
                    }
                }

                public static string Parameter
                {
                    get
                    {
                        // Property Parameter reads the element PARAM.
                        return lng.getText("TABS", "ALARMS", "PARAM");
                    }
                }

                public static string User
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "USER");
                    }
                }

                public static string LogNo
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "LOGNO");
                    }
                }

                public static string Code
                {
                    get
                    {
                        return lng.getText("TABS", "ALARMS", "CODE");
                    }
                }

                public static string NoReadedAlarms
                {
                    get
                    {
                        // Reads NOREADEDALARMS. MESSAGEBOXTEXT/INFO/NOALARMSTOSHOW and
                        // MESSAGEBOXTEXT/LABELS/NOALARMS are separate texts.
                        return lng.getText("TABS", "ALARMS", "NOREADEDALARMS");
                    }
                }
            }

            /// <summary>
            /// Diagnostic tab at TABS/DIAGNOSTIC with four direct labels (EXTANT, READ,
            /// READINTERVAL, ATMODE) and the VOLTAGES group.
            /// </summary>
            public struct DIAGNOSTIC
            {
                private const string tabname = "DIAGNOSTIC";
                private const string extant = "EXTANT";
                private const string read = "READ";
                private const string readinterval = "READINTERVAL";
                private const string atmode = "ATMODE";

                public static string TabName
                {
                    get
                    {
                        return lng.getText("TABS", "DIAGNOSTIC", "TABNAME");
                    }
                }

                public static string Extant
                {
                    get
                    {
                        return lng.getText("TABS", "DIAGNOSTIC", "EXTANT");
                    }
                }

                public static string Read
                {
                    get
                    {
                        return lng.getText("TABS", "DIAGNOSTIC", "READ");
                    }
                }

                /// <summary>
                /// Reads TABS/DIAGNOSTIC/ATMODE, separate from the BUTTONS texts ATMODEON and
                /// ATMODEOFF.
                /// </summary>
                public static string ATMode
                {
                    get
                    {
                        return lng.getText("TABS", "DIAGNOSTIC", "ATMODE");
                    }
                }

                public static string ReadInterval
                {
                    get
                    {
                        return lng.getText("TABS", "DIAGNOSTIC", "READINTERVAL");
                    }
                }

                /// <summary>
                /// Power-supply group read from an element spelled VOLTEGES. PowerSup reads
                /// POWERSUP, and the other seven getters read POWERSUP_ children: ALC, LION,
                /// 220V_OFFOFF, 220V_ONOFF, 220V_ON, NOINFO and UNKNOW.
                /// </summary>
                public struct VOLTAGES
                {
                    private const string thisnode = "VOLTEGES";
                    private const string powerSup = "POWERSUP";
                    private const string alc = "POWERSUP_ALC";
                    private const string lion = "POWERSUP_LION";
                    private const string p220voffoff = "POWERSUP_220V_OFFOFF";
                    private const string p220vonoff = "POWERSUP_220V_ONOFF";
                    private const string p220Von = "POWERSUP_220V_ON";
                    private const string noinfo = "POWERSUP_NOINFO";
                    private const string unknow = "POWERSUP_UNKNOW";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "GROUPNAME");
                        }
                    }

                    public static string PowerSup
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP");
                        }
                    }

                    public static string Alc
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_ALC");
                        }
                    }

                    public static string Lion
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_LION");
                        }
                    }

                    /// <summary>
                    /// Reads POWERSUP_220V_OFFOFF; a missing element yields
                    /// TABS|DIAGNOSTIC|VOLTEGES|POWERSUP_220V_OFFOFF|.
                    /// </summary>
                    public static string P220voffoff
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_220V_OFFOFF");
                        }
                    }

                    public static string P220vonoff
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_220V_ONOFF");
                        }
                    }

                    public static string P220Von
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_220V_ON");
                        }
                    }

                    public static string NoInfo
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_NOINFO");
                        }
                    }

                    /// <summary>
                    /// Property Unknow reads POWERSUP_UNKNOW. These are labels only; nothing here
                    /// chooses which supply state applies.
                    /// </summary>
                    public static string Unknow
                    {
                        get
                        {
                            return lng.getText("TABS", "DIAGNOSTIC", "VOLTEGES", "POWERSUP_UNKNOW");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Menu texts under the root's MENU_UP element. There are three nested structs, MENU,
        /// SETTINGS and HELP, plus All read from MENU_UP/ALL. Each nested struct's caption is
        /// ThisName, read from a NAME child of that menu element, so it never picks up the root
        /// NAME that identifies the language.
        /// </summary>
        public struct Menus
        {
            private const string node = "MENU_UP";
            private const string all = "ALL";

            public static string All
            {
                get
                {
                    return lng.getText("MENU_UP", "ALL");
                }
            }

            public struct MENU
            {
                private const string tabname = "MENU";
                private const string thisname = "NAME";
                private const string language = "LANG";
                private const string readSettings = "R_SET";
                private const string saveToFile = "S_TO_F";
                private const string readFromFile = "R_FROM_F";
                private const string resetCMB = "RESET";

                /// <summary>
                /// Under the default language a missing caption returns MENU_UP|MENU|NAME|.
                /// </summary>
                public static string ThisName
                {
                    get
                    {
                        return lng.getText("MENU_UP", "MENU", "NAME");
                    }
                }

                public static string Language
                {
                    get
                    {
                        return lng.getText("MENU_UP", "MENU", "LANG");
                    }
                }

                public static string ReadSettings
                {
                    get
                    {
                        return lng.getText("MENU_UP", "MENU", "R_SET");
                    }
                }

                public static string SaveToFile
                {
                    get
                    {
                        return lng.getText("MENU_UP", "MENU", "S_TO_F");
                    }
                }

                public static string ReadFromFile
                {
                    get
                    {
                        return lng.getText("MENU_UP", "MENU", "R_FROM_F");
                    }
                }

                /// <summary>
                /// Reads MENU_UP/MENU/RESET through the property ResetCMB.
                /// </summary>
                public static string ResetCMB
                {
                    get
                    {
                        return lng.getText("MENU_UP", "MENU", "RESET");
                    }
                }
            }

            /// <summary>
            /// Texts under MENU_UP/SETTINGS. Two element names are spelled AUTMATIC_ACTUALIZATION
            /// and AUTMATIC_READWARITE_ALARMS and must appear exactly so in each language file.
            /// </summary>
            public struct SETTINGS
            {
                private const string tabname = "SETTINGS";
                private const string thisname = "NAME";
                private const string modem = "MODEM";
                private const string changePass = "CH_PASS";
                private const string advance = "ADVANCE";
                private const string upFirm = "UP_FIRMW";
                private const string upFirmGSM = "UP_FIRMW_GSM";
                private const string upGalmeBex = "UPGRADE_GALMEBEX";
                private const string autActual = "AUTMATIC_ACTUALIZATION";
                private const string autReadWriteAlarms = "AUTMATIC_READWARITE_ALARMS";

                public static string ThisName
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "NAME");
                    }
                }

                public static string Modem
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "MODEM");
                    }
                }

                public static string ChangePass
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "CH_PASS");
                    }
                }

                public static string Advance
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "ADVANCE");
                    }
                }

                public static string UpFirm
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "UP_FIRMW");
                    }
                }

                public static string UpFirmGSM
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "UP_FIRMW_GSM");
                    }
                }

                public static string UpGalmeBex
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "UPGRADE_GALMEBEX");
                    }
                }

                /// <summary>
                /// The property is spelled out in full, but the element read is
                /// AUTMATIC_ACTUALIZATION.
                /// </summary>
                public static string AutomaticActualization
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "AUTMATIC_ACTUALIZATION");
                    }
                }

                public static string AutmaticReadWriteAlarms
                {
                    get
                    {
                        return lng.getText("MENU_UP", "SETTINGS", "AUTMATIC_READWARITE_ALARMS");
                    }
                }
            }

            /// <summary>
            /// Help menu texts at MENU_UP/HELP: NAME, ABOUT and TRANSMITSNIFF.
            /// </summary>
            public struct HELP
            {
                private const string tabname = "HELP";
                private const string thisname = "NAME";
                private const string about = "ABOUT";
                private const string transmitSniff = "TRANSMITSNIFF";

                public static string ThisName
                {
                    get
                    {
                        return lng.getText("MENU_UP", "HELP", "NAME");
                    }
                }

                public static string About
                {
                    get
                    {
                        return lng.getText("MENU_UP", "HELP", "ABOUT");
                    }
                }

                public static string TransmitSniff
                {
                    get
                    {
                        return lng.getText("MENU_UP", "HELP", "TRANSMITSNIFF");
                    }
                }
            }
        }

        /// <summary>
        /// Texts under the root's LOWBOX child. Pc, Cmb and Status bypass getText: they index the
        /// document directly and can also be written. The TOOLSTRIP struct reads through getText
        /// like the rest of the class, so the same parent serves two kinds of access.
        /// </summary>
        public struct LOWBOX
        {
            private const string node = "LOWBOX";
            private const string pc = "PC";
            private const string cmb = "CMB";
            private const string status = "STATUS";

            /// <summary>
            /// A missing LOWBOX or PC element makes this getter throw NullReferenceException
            /// straight to the caller, whichever language is loaded. There is no MessageBoxEx call
            /// and no bar-joined path.
            /// </summary>
            public static string Pc
            {
                get
                {
                    return lng.xmlFile.DocumentElement["LOWBOX"]["PC"].InnerXml;
                }
                // Assigning InnerXml parses the value as XML markup. Text such as a<b or a lone &
                // throws XmlException, while <b>x</b> becomes a child element. The change lives
                // only in the shared document and is lost when the next Load replaces it.
                set
                {
                    lng.xmlFile.DocumentElement["LOWBOX"]["PC"].InnerXml = value;
                }
            }

            /// <summary>
            /// Same direct access as Pc, at LOWBOX/CMB; a missing element throws
            /// NullReferenceException instead of taking getText's branch.
            /// </summary>
            public static string Cmb
            {
                get
                {
                    return lng.xmlFile.DocumentElement["LOWBOX"]["CMB"].InnerXml;
                }
                // The value is parsed as markup. Assigning x &amp; y stores the text x & y, and
                // the getter returns x &amp; y again, because both directions use InnerXml.
                set
                {
                    lng.xmlFile.DocumentElement["LOWBOX"]["CMB"].InnerXml = value;
                }
            }

            /// <summary>
            /// Direct read of LOWBOX/STATUS with no fallback text.
            /// </summary>
            public static string Status
            {
                get
                {
                    return lng.xmlFile.DocumentElement["LOWBOX"]["STATUS"].InnerXml;
                }
                // Writes into the loaded language's document. After a later Load(string) of
                // another file, the getter returns that file's STATUS text, not the value set
                // here.
                set
                {
                    lng.xmlFile.DocumentElement["LOWBOX"]["STATUS"].InnerXml = value;
                }
            }

            /// <summary>
            /// Strip texts at LOWBOX/TOOLSTRIP. Unlike the three settable LOWBOX properties, these
            /// go through getText, so a missing element gives the path or an exception rather than
            /// NullReferenceException.
            /// </summary>
            public struct TOOLSTRIP
            {
                private const string thisnode = "TOOLSTRIP";
                private const string disc = "DISC";
                private const string conn = "CONN";
                private const string conning = "CONNING";
                private const string rData = "RDATA";
                private const string rDataOK = "RDATAOK";
                private const string rAlarms = "RALARMS";
                private const string rAlarmsOK = "RALARMSOK";
                private const string spy = "SPY";
                private const string singData = "SINGDATA";
                private const string sData = "SDATA";
                private const string sError = "SERROR";
                private const string ttbaterry = "TTBATERRY";
                private const string ttgsm = "TTGSM";

                public static string Disc
                {
                    get
                    {
                        // Under the default language a missing element returns
                        // LOWBOX|TOOLSTRIP|DISC|.
                        return lng.getText("LOWBOX", "TOOLSTRIP", "DISC");
                    }
                }

                public static string Conn
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "CONN");
                    }
                }

                public static string Conning
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "CONNING");
                    }
                }

                public static string RData
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "RDATA");
                    }
                }

                /// <summary>
                /// RDATA and RDATAOK are separate elements, one for the running step and one for
                /// its completion; the same pattern holds for RALARMS and RALARMSOK.
                /// </summary>
                public static string RDataOK
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "RDATAOK");
                    }
                }

                public static string RAlarms
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "RALARMS");
                    }
                }

                public static string RAlarmsOK
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "RALARMSOK");
                    }
                }

                public static string Spy
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "SPY");
                    }
                }

                public static string SingData
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "SINGDATA");
                    }
                }

                public static string SData
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "SDATA");
                    }
                }

                public static string SError
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "SERROR");
                    }
                }

                /// <summary>
                /// Reads TTGSM; the element name must match exactly, since the indexer does not
                /// ignore case.
                /// </summary>
                public static string TTGSM
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "TTGSM");
                    }
                }

                /// <summary>
                /// Reads TTBATERRY, spelled as written here.
                /// </summary>
                public static string TTBaterry
                {
                    get
                    {
                        return lng.getText("LOWBOX", "TOOLSTRIP", "TTBATERRY");
                    }
                }
            }
        }

        /// <summary>
        /// Progress texts under the root's INFOFORM element. Some property names differ from their
        /// elements: GetingNewProgram reads GETTINGNEWPROGRAM, and FirmwareVread reads
        /// FIRMWAVERSIONREREAD.
        /// </summary>
        public struct InfoForm
        {
            private const string node = "INFOFORM";
            private const string getingalarms = "GETINGALARMS";
            private const string getingData = "GETINGDATA";
            private const string sendingData = "SENDINGDATA";
            private const string pleasewait = "PLEASEWAIT";
            private const string connect1 = "CONNECTLOCAL";
            private const string connect2 = "INITIALMODEM";
            private const string connect3 = "CONNECTTCP";
            private const string connect4 = "CONNECTUDP";
            private const string cmbConnect = "CMB03CONNECT";
            private const string cmbDisConnect = "CMB03DISCONNECT";
            private const string login = "LOGIN";
            private const string loginOK = "LOGINOK";
            private const string calling = "CALLINGTO";
            private const string disconnectmodem = "DISCONNECTMODEM";
            private const string disconnectgprs = "DISCONNECTGPRS";
            private const string sendingfirmware = "SENDINGFIRMWARE";
            private const string sendingfirmwareOK = "SENDINGFIRMWAREOK";
            private const string configmodeon = "CONFIGMODEON";
            private const string configmodeonOK = "CONFIGMODEONOK";
            private const string configmodeoff = "CONFIGMODEOFF";
            private const string configmodeoffOK = "CONFIGMODEOFFOK";
            private const string diagnosticmodeon = "DIAGNOSTICMODEON";
            private const string diagnosticmodeonOK = "DIAGNOSTICMODEONOK";
            private const string diagnosticmodeoff = "DIAGNOSTICMODEOFF";
            private const string diagnosticmodeoffOK = "DIAGNOSTICMODEOFFOK";
            private const string upgradegsm = "UPGRADEGSM";
            private const string upgradegsmOK = "UPGRADEGSMOK";
            private const string firmwareversionread = "FIRMWAVERSIONREREAD";
            private const string transmitover = "TRANSMITOVER";
            private const string getingNewProgram = "GETTINGNEWPROGRAM";

            public static string GetingNewProgram
            {
                get
                {
                    return lng.getText("INFOFORM", "GETTINGNEWPROGRAM");
                }
            }

            public static string TransmitOver
            {
                get
                {
                    return lng.getText("INFOFORM", "TRANSMITOVER");
                }
            }

            /// <summary>
            /// INFOFORM/GETINGDATA is read here; MESSAGEBOXTEXT/ERRORS/SENDINGDATA and
            /// INFOFORM/SENDINGDATA are two further, separate texts.
            /// </summary>
            public static string GetingData
            {
                get
                {
                    return lng.getText("INFOFORM", "GETINGDATA");
                }
            }

            public static string SendingData
            {
                get
                {
                    return lng.getText("INFOFORM", "SENDINGDATA");
                }
            }

            public static string GetingAlarms
            {
                get
                {
                    return lng.getText("INFOFORM", "GETINGALARMS");
                }
            }

            public static string PleaseWait
            {
                get
                {
                    return lng.getText("INFOFORM", "PLEASEWAIT");
                }
            }

            public static string ConnectLocal
            {
                get
                {
                    return lng.getText("INFOFORM", "CONNECTLOCAL");
                }
            }

            public static string InitialModem
            {
                get
                {
                    return lng.getText("INFOFORM", "INITIALMODEM");
                }
            }

            public static string DisconnectModem
            {
                get
                {
                    return lng.getText("INFOFORM", "DISCONNECTMODEM");
                }
            }

            public static string DisconnectGPRS
            {
                get
                {
                    return lng.getText("INFOFORM", "DISCONNECTGPRS");
                }
            }

            public static string SendingFirmware
            {
                get
                {
                    return lng.getText("INFOFORM", "SENDINGFIRMWARE");
                }
            }

            public static string SendingFirmwareOK
            {
                get
                {
                    return lng.getText("INFOFORM", "SENDINGFIRMWAREOK");
                }
            }

            public static string ConnectTCP
            {
                get
                {
                    return lng.getText("INFOFORM", "CONNECTTCP");
                }
            }

            public static string ConnectUDP
            {
                get
                {
                    return lng.getText("INFOFORM", "CONNECTUDP");
                }
            }

            public static string CMB03Connect
            {
                get
                {
                    return lng.getText("INFOFORM", "CMB03CONNECT");
                }
            }

            public static string CMB03DisConnect
            {
                get
                {
                    return lng.getText("INFOFORM", "CMB03DISCONNECT");
                }
            }

            public static string Login
            {
                get
                {
                    return lng.getText("INFOFORM", "LOGIN");
                }
            }

            public static string LoginOK
            {
                get
                {
                    return lng.getText("INFOFORM", "LOGINOK");
                }
            }

            /// <summary>
            /// Returns only the fixed CALLINGTO text. Any number or name the message concerns is
            /// not inserted here.
            /// </summary>
            public static string CallingTo
            {
                get
                {
                    return lng.getText("INFOFORM", "CALLINGTO");
                }
            }

            /// <summary>
            /// Each mode change has a start text and a separate completion text, such as
            /// CONFIGMODEON and CONFIGMODEONOK, each looked up on its own.
            /// </summary>
            public static string ConfigModeON
            {
                get
                {
                    return lng.getText("INFOFORM", "CONFIGMODEON");
                }
            }

            public static string ConfigModeONOK
            {
                get
                {
                    return lng.getText("INFOFORM", "CONFIGMODEONOK");
                }
            }

            public static string ConfigModeOFF
            {
                get
                {
                    return lng.getText("INFOFORM", "CONFIGMODEOFF");
                }
            }

            public static string ConfigModeOFFOK
            {
                get
                {
                    return lng.getText("INFOFORM", "CONFIGMODEOFFOK");
                }
            }

            public static string DiagnosticModeON
            {
                get
                {
                    return lng.getText("INFOFORM", "DIAGNOSTICMODEON");
                }
            }

            public static string DiagnosticModeONOK
            {
                get
                {
                    return lng.getText("INFOFORM", "DIAGNOSTICMODEONOK");
                }
            }

            public static string DiagnosticModeOFF
            {
                get
                {
                    return lng.getText("INFOFORM", "DIAGNOSTICMODEOFF");
                }
            }

            public static string DiagnosticModeOFFOK
            {
                get
                {
                    return lng.getText("INFOFORM", "DIAGNOSTICMODEOFFOK");
                }
            }

            public static string UpgradeGSM
            {
                get
                {
                    return lng.getText("INFOFORM", "UPGRADEGSM");
                }
            }

            public static string UpgradeGSMOK
            {
                get
                {
                    return lng.getText("INFOFORM", "UPGRADEGSMOK");
                }
            }

            /// <summary>
            /// Reads FIRMWAVERSIONREREAD; under the default language a missing element returns
            /// INFOFORM|FIRMWAVERSIONREREAD|.
            /// </summary>
            public static string FirmwareVread
            {
                get
                {
                    return lng.getText("INFOFORM", "FIRMWAVERSIONREREAD");
                }
            }
        }

        /// <summary>
        /// Event descriptions under the root's ALARMSSTRING element, with the event code itself
        /// used as the child element name.
        /// </summary>
        public struct AlarmsString
        {
            private const string node = "ALARMSSTRING";
            private const string unknowEventCode = "UNKNOWEVENTCODE";

            /// <summary>
            /// Reads ALARMSSTRING/code directly, not through getText, so a missing or empty entry
            /// never reaches MessageBoxEx or the throw. It returns the UNKNOWEVENTCODE text
            /// followed by the code: with that text set to "Unknown event: ", code E5 yields
            /// "Unknown event: E5". A code that is not a legal XML name, such as one starting with
            /// a digit, can never match an element and always gets this fallback.
            /// </summary>
            public static string Get(string code)
            {
                try
                {
                    string innerXml = lng.xmlFile.DocumentElement["ALARMSSTRING"][code].InnerXml;
                    // An element that exists but is empty counts as unknown too. The throw only
                    // jumps to the same fallback as a missing element.
                    if (string.IsNullOrEmpty(innerXml))
                        throw new Exception();
                    return innerXml;
                }
                catch
                {
                    // This lookup does go through getText. If UNKNOWEVENTCODE is itself missing,
                    // the default language returns ALARMSSTRING|UNKNOWEVENTCODE| followed by the
                    // code. Any other language throws out of Get from inside this catch.
                    return lng.getText("ALARMSSTRING", "UNKNOWEVENTCODE") + code;
                }
            }
        }

        /// <summary>
        /// Month and weekday names under the root's TIME element, in MONTHS and DAYS children named
        /// M1 to M12 and D1 to D7. The numbers come only from the element names; which weekday D1
        /// means is fixed by the file and its readers, not here.
        /// </summary>
        public struct Time
        {
            private const string node = "TIME";

            public struct Months
            {
                private const string nodem = "MONTHS";

                /// <summary>
                /// Under the default language a missing element returns TIME|MONTHS|M1|.
                /// </summary>
                public static string M1
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M1");
                    }
                }

                public static string M2
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M2");
                    }
                }

                public static string M3
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M3");
                    }
                }

                public static string M4
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M4");
                    }
                }

                public static string M5
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M5");
                    }
                }

                public static string M6
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M6");
                    }
                }

                public static string M7
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M7");
                    }
                }

                public static string M8
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M8");
                    }
                }

                public static string M9
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M9");
                    }
                }

                public static string M10
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M10");
                    }
                }

                public static string M11
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M11");
                    }
                }

                /// <summary>
                /// There is no indexed accessor. Code mapping a month number 1 to 12 must pick the
                /// matching property itself, with 12 reaching this one.
                /// </summary>
                public static string M12
                {
                    get
                    {
                        return lng.getText("TIME", "MONTHS", "M12");
                    }
                }
            }

            /// <summary>
            /// Seven weekday texts at TIME/DAYS, read from D1 to D7.
            /// </summary>
            public struct Days
            {
                private const string noded = "DAYS";

                public static string D1
                {
                    get
                    {
                        return lng.getText("TIME", "DAYS", "D1");
                    }
                }

                public static string D2
                {
                    get
                    {
                        return lng.getText("TIME", "DAYS", "D2");
                    }
                }

                public static string D3
                {
                    get
                    {
                        return lng.getText("TIME", "DAYS", "D3");
                    }
                }

                public static string D4
                {
                    get
                    {
                        return lng.getText("TIME", "DAYS", "D4");
                    }
                }

                public static string D5
                {
                    get
                    {
                        return lng.getText("TIME", "DAYS", "D5");
                    }
                }

                public static string D6
                {
                    get
                    {
                        return lng.getText("TIME", "DAYS", "D6");
                    }
                }

                public static string D7
                {
                    get
                    {
                        // Last weekday element; a missing one yields TIME|DAYS|D7| under the
                        // default language.
                        return lng.getText("TIME", "DAYS", "D7");
                    }
                }
            }
        }

        /// <summary>
        /// Dialog texts under MESSAGEBOXTEXT in four groups: LABELS, INFO, ASK and ERRORS. A key
        /// may repeat across groups as separate texts, for example PROGRAMEXIT under LABELS and
        /// ASK, and TRANSMITERROR under LABELS and ERRORS.
        /// </summary>
        public struct MessageBoxText
        {
            private const string node = "MESSAGEBOXTEXT";

            /// <summary>
            /// Texts at MESSAGEBOXTEXT/LABELS, each a three-name path.
            /// </summary>
            public struct Labels
            {
                private const string labels = "LABELS";
                private const string noAlarms = "NOALARMS";
                private const string programExit = "PROGRAMEXIT";
                private const string dataError = "DATAERROR";
                private const string actualization = "ACTUALIZATION";
                private const string actualizationError = "ACTUALIZATIONERROR";
                private const string attention = "ATTENTION";
                private const string writeError = "WRITEERROR";
                private const string readError = "READERROR";
                private const string connectionClosed = "CONNECTIONCLOSED";
                private const string connectionError = "CONNECTIONERROR";
                private const string dataReaded = "DATAREADED";
                private const string operationOK = "OPERATIONOK";
                private const string operationStop = "OPERATIONSTOP";
                private const string transmitError = "TRANSMITERROR";

                public static string OperationStop
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "OPERATIONSTOP");
                    }
                }

                /// <summary>
                /// Reads MESSAGEBOXTEXT/LABELS/TRANSMITERROR; Errors.TransmitError reads the
                /// same-named ERRORS element instead.
                /// </summary>
                public static string TransmitError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "TRANSMITERROR");
                    }
                }

                public static string OperationOK
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "OPERATIONOK");
                    }
                }

                public static string DataReaded
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "DATAREADED");
                    }
                }

                public static string ConnectionError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "CONNECTIONERROR");
                    }
                }

                public static string ConnectionClosed
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "CONNECTIONCLOSED");
                    }
                }

                public static string WriteError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "WRITEERROR");
                    }
                }

                public static string ReadError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "READERROR");
                    }
                }

                public static string Attention
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "ATTENTION");
                    }
                }

                public static string ActualizationError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "ACTUALIZATIONERROR");
                    }
                }

                public static string Actualization
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "ACTUALIZATION");
                    }
                }

                public static string DataError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "DATAERROR");
                    }
                }

                /// <summary>
                /// LABELS/PROGRAMEXIT; Ask.ProgramExit reads ASK/PROGRAMEXIT, a different element.
                /// </summary>
                public static string ProgramExit
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "PROGRAMEXIT");
                    }
                }

                public static string NoAlarms
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "LABELS", "NOALARMS");
                    }
                }
            }

            /// <summary>
            /// Texts at MESSAGEBOXTEXT/INFO. NOPINnoCardNr reads NOPINNOCARDNR and NoReAction reads
            /// NOREACTION.
            /// </summary>
            public struct Info
            {
                private const string info = "INFO";
                private const string saveask = "SAVEASK";
                private const string savebeforeexit = "SAVEBEFOREEXIT";
                private const string noAlarmstoshow = "NOALARMSTOSHOW";
                private const string noAlarmsToSave = "NOALARMSTOSAVE";
                private const string noreaction = "NOREACTION";
                private const string firmwaresendedok = "FIRMWARESENDEDOK";
                private const string noconnecttoserver = "NOCONNECTTOSERVER";
                private const string havenewversion = "HAVENEWVERSION";
                private const string upgradegsmmodeok = "UPGRADEGSMMODEOK";
                private const string settingsreadedok = "SETTINGSREADEDOK";
                private const string oldstructver = "OLDSTRUCTVER";
                private const string alarmsSaveError = "ALARMSSAVEERROR";
                private const string noPINnoCardNr = "NOPINNOCARDNR";

                public static string NOPINnoCardNr
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "NOPINNOCARDNR");
                    }
                }

                public static string AlarmsSaveError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "ALARMSSAVEERROR");
                    }
                }

                public static string NoAlarmsToSave
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "NOALARMSTOSAVE");
                    }
                }

                public static string OldStructVer
                {
                    get
                    {
                        // Under the default language a missing element returns
                        // MESSAGEBOXTEXT|INFO|OLDSTRUCTVER|.
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "OLDSTRUCTVER");
                    }
                }

                public static string SettingsReadedOK
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "SETTINGSREADEDOK");
                    }
                }

                public static string UpgradeGSMModeOK
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "UPGRADEGSMMODEOK");
                    }
                }

                public static string HaveNewVersion
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "HAVENEWVERSION");
                    }
                }

                public static string NoConnectToServer
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "NOCONNECTTOSERVER");
                    }
                }

                public static string FirmwareSendedOK
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "FIRMWARESENDEDOK");
                    }
                }

                public static string NoReAction
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "NOREACTION");
                    }
                }

                public static string NoAlarmsToShow
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "INFO", "NOALARMSTOSHOW");
                    }
                }
            }

            /// <summary>
            /// Question texts at MESSAGEBOXTEXT/ASK. Several come in numbered or suffixed parts,
            /// such as PROGRAMEXITWHENTRANSMIT1 and 2, NEWFIRMWAREGSM and NEWFIRMWAREGSM_2, and
            /// NEWFIRMWAREINSERVER and NEWFIRMWAREINSERVER_2. Each part is a separate element and
            /// nothing here joins them.
            /// </summary>
            public struct Ask
            {
                private const string active24h = "ACTIVE24H";
                private const string info = "ASK";
                private const string saveask = "SAVEASK";
                private const string savebeforeexit = "SAVEBEFOREEXIT";
                private const string newfirmware = "NEWFIRMWARE";
                private const string programexit = "PROGRAMEXIT";
                private const string programexitwhentransmit1 = "PROGRAMEXITWHENTRANSMIT1";
                private const string programexitwhentransmit2 = "PROGRAMEXITWHENTRANSMIT2";
                private const string programupgradecheck = "PROGRAMUPGRADECHECK";
                private const string readedfromfile = "READEDFROMFILE";
                private const string differenttime = "DIFFERENTTIME";
                private const string deletealarms = "DELETEALARMS";
                private const string deviceRestart = "DEVICERESTART";
                private const string disconnectAfterRestart = "DISCONNECTAFTERRESTART";
                private const string newFirmwareInServer = "NEWFIRMWAREINSERVER";
                private const string newFirmwareInServerInfo = "NEWFIRMWAREINSERVERINFO";
                private const string newFirmwareInServer_2 = "NEWFIRMWAREINSERVER_2";
                private const string newProgramInServer = "NEWPROGRAMINSERVER";
                private const string newProgramInServer_2 = "NEWPROGRAMINSERVER_DISCONNECT";
                private const string newFirmwareGSM = "NEWFIRMWAREGSM";
                private const string newFirmwareGSM2 = "NEWFIRMWAREGSM_2";
                private const string harmonogramyOff = "HARMONOGRAMYOFF";
                private const string differentPINandNr = "DIFFERENTPINANDNR";

                /// <summary>
                /// ASK/ACTIVE24H, a separate text from the BUTTONS/ACTIVE24H caption.
                /// </summary>
                public static string Active24h
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "ACTIVE24H");
                    }
                }

                public static string DifferentPINandNr
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "DIFFERENTPINANDNR");
                    }
                }

                public static string HarmonogramyOff
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "HARMONOGRAMYOFF");
                    }
                }

                public static string NewFirmwareGSM2
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWFIRMWAREGSM_2");
                    }
                }

                public static string NewFirmwareGSM
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWFIRMWAREGSM");
                    }
                }

                public static string NewProgramInServer
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWPROGRAMINSERVER");
                    }
                }

                public static string NewFirmwareInServer_2
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWFIRMWAREINSERVER_2");
                    }
                }

                /// <summary>
                /// The property suffix _Disconnect maps to the element
                /// NEWPROGRAMINSERVER_DISCONNECT.
                /// </summary>
                public static string NewProgramInServer_Disconnect
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWPROGRAMINSERVER_DISCONNECT");
                    }
                }

                public static string NewFirmwareInServer
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWFIRMWAREINSERVER");
                    }
                }

                /// <summary>
                /// NEWFIRMWAREINSERVERINFO is its own element, not a suffix lookup on
                /// NEWFIRMWAREINSERVER.
                /// </summary>
                public static string NewFirmwareInServerInfo
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWFIRMWAREINSERVERINFO");
                    }
                }

                public static string DisconnectAfterRestart
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "DISCONNECTAFTERRESTART");
                    }
                }

                public static string DeviceRestart
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "DEVICERESTART");
                    }
                }

                public static string DeleteAlarms
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "DELETEALARMS");
                    }
                }

                public static string DifferentTime
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "DIFFERENTTIME");
                    }
                }

                public static string ReadedFromFile
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "READEDFROMFILE");
                    }
                }

                public static string ProgramUpgradeCheck
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "PROGRAMUPGRADECHECK");
                    }
                }

                public static string ProgramExitWhenTransmit2
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "PROGRAMEXITWHENTRANSMIT2");
                    }
                }

                /// <summary>
                /// Part 1 of the pair; a missing element yields
                /// MESSAGEBOXTEXT|ASK|PROGRAMEXITWHENTRANSMIT1| under the default language.
                /// </summary>
                public static string ProgramExitWhenTransmit1
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "PROGRAMEXITWHENTRANSMIT1");
                    }
                }

                public static string ProgramExit
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "PROGRAMEXIT");
                    }
                }

                public static string NewFirmware
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "NEWFIRMWARE");
                    }
                }

                public static string SaveBeforeExit
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "SAVEBEFOREEXIT");
                    }
                }

                public static string SaveAsk
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ASK", "SAVEASK");
                    }
                }
            }

            /// <summary>
            /// Error texts at MESSAGEBOXTEXT/ERRORS. Some property names differ from their
            /// elements: NOAccess2Port reads NOPORTACCESS, IncorrectTelNumber reads
            /// INCORRECTNUMBERTEL, TransmitStop reads TRANSMISSIONSTOP, and NoReadAlarmFromFIle
            /// reads NOREADALARMSFROMFILE.
            /// </summary>
            public struct Errors
            {
                private const string errors = "ERRORS";
                private const string noconnect = "NOCONNECT";
                private const string noReadAlarmFromFIle = "NOREADALARMSFROMFILE";
                private const string transmitstop = "TRANSMISSIONSTOP";
                private const string loginerror = "LOGINERROR";
                private const string incorrectnumber = "INCORRECTNUMBERTEL";
                private const string noportaccess = "NOPORTACCESS";
                private const string sendingdata = "SENDINGDATA";
                private const string sendingDataModem = "SENDINGDATAMODEM";
                private const string diagnosticouterror = "DIAGNOSTICOUTERROR";
                private const string diagnosticinerror = "DIAGNOSTICINERROR";
                private const string upgradegsmonlyusb = "UPGRADEGSMONLYUSB";
                private const string upgradegsmerror = "UPGRADEGSMERROR";
                private const string transmittimeout = "TRANSMITTIMEOUT";
                private const string transmiterror = "TRANSMITERROR";
                private const string nofirmwarefile = "NOFIRMWAREFILE";
                private const string structcantwrite = "STRUCTCANTWRITE";
                private const string structcantread = "STRUCTCANTREAD";
                private const string configouterror = "CONFIGOUTERROR";
                private const string timeoutconnect = "TIMEOUTCONNECT";
                private const string filenotexist = "FILENOTEXIST";
                private const string structfromfileincorrect = "STRUCTFROMFILEINCORRECT";
                private const string notelnrSIM = "NOTELNRSIM";
                private const string notsetportgprs = "NOTSETPORTGPRS";
                private const string nopassword = "NOPASSWORD";
                private const string connectionlost = "CONNECTIONLOST";
                private const string nocomports = "NOCOMPORTS";
                private const string datashowerror = "DATASHOWERROR";
                private const string usbCablePut = "USBCABLEPUT";
                private const string downloadFirmwareError = "DOWNLOADFIRMWAREERROR";
                private const string incorrectData = "INCORRECTDATA";
                private const string incorrectUpdateFile = "INCORRECTUPDATEFILE";
                private const string ctsModemError = "CTSMODEMERROR";
                private const string modemNumberNotConnect = "MODEMNUMBERNOTCONNECT";
                private const string modemCheckPIN = "MODEMCHECKPIN";
                private const string modemNeedPUK = "MODEMNEEDPUK";
                private const string modemIncorrectPIN = "MODEMINCORRECTPIN";
                private const string modemNotResponse = "MODEMNOTRESPONSE";
                private const string deviceBusy = "DEVICEBUSY";
                private const string incorrectDataToWrite = "INCORRECTDATATOWRITE";
                private const string crcError = "CRCERROR";
                private const string noAccess = "NOACCESS";

                public static string NoAccess
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOACCESS");
                    }
                }

                public static string DeviceBusy
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "DEVICEBUSY");
                    }
                }

                public static string NoReadAlarmFromFIle
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOREADALARMSFROMFILE");
                    }
                }

                public static string IncorrectDataToWrite
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "INCORRECTDATATOWRITE");
                    }
                }

                /// <summary>
                /// Reads CRCERROR. It is only the message text; no checksum is computed here.
                /// </summary>
                public static string CRCError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "CRCERROR");
                    }
                }

                public static string ModemNotResponse
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "MODEMNOTRESPONSE");
                    }
                }

                /// <summary>
                /// MODEMNEEDPUK, MODEMINCORRECTPIN and MODEMCHECKPIN are three separate texts;
                /// nothing here chooses between them.
                /// </summary>
                public static string ModemNeedPUK
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "MODEMNEEDPUK");
                    }
                }

                public static string ModemIncorrectPIN
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "MODEMINCORRECTPIN");
                    }
                }

                public static string ModemNumberNotConnect
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "MODEMNUMBERNOTCONNECT");
                    }
                }

                public static string ModemCheckPIN
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "MODEMCHECKPIN");
                    }
                }

                public static string CTSModemError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "CTSMODEMERROR");
                    }
                }

                public static string IncorrectUpdateFile
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "INCORRECTUPDATEFILE");
                    }
                }

                public static string IncorrectData
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "INCORRECTDATA");
                    }
                }

                public static string DownloadFirmwareError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "DOWNLOADFIRMWAREERROR");
                    }
                }

                public static string USBCablePut
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "USBCABLEPUT");
                    }
                }

                public static string DataShowError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "DATASHOWERROR");
                    }
                }

                public static string NoCOMPorts
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOCOMPORTS");
                    }
                }

                public static string ConnectionLost
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "CONNECTIONLOST");
                    }
                }

                public static string NoPassword
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOPASSWORD");
                    }
                }

                public static string NotSetPortGPRS
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOTSETPORTGPRS");
                    }
                }

                public static string NoTelNrSIM
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOTELNRSIM");
                    }
                }

                public static string StructFromFileIncorrect
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "STRUCTFROMFILEINCORRECT");
                    }
                }

                public static string FileNotExist
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "FILENOTEXIST");
                    }
                }

                public static string TimeOutConnect
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "TIMEOUTCONNECT");
                    }
                }

                public static string ConfigOutError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "CONFIGOUTERROR");
                    }
                }

                public static string StructCantWrite
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "STRUCTCANTWRITE");
                    }
                }

                public static string StructCantRead
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "STRUCTCANTREAD");
                    }
                }

                public static string TransmitTimeout
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "TRANSMITTIMEOUT");
                    }
                }

                public static string TransmitError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "TRANSMITERROR");
                    }
                }

                public static string NoFirmwareFile
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOFIRMWAREFILE");
                    }
                }

                public static string UpgradeGSMError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "UPGRADEGSMERROR");
                    }
                }

                public static string NoConnect
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOCONNECT");
                    }
                }

                public static string DiagnosticOutError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "DIAGNOSTICOUTERROR");
                    }
                }

                public static string DiagnosticInError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "DIAGNOSTICINERROR");
                    }
                }

                /// <summary>
                /// Property TransmitStop reads TRANSMISSIONSTOP, not TRANSMITSTOP.
                /// </summary>
                public static string TransmitStop
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "TRANSMISSIONSTOP");
                    }
                }

                public static string LoginError
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "LOGINERROR");
                    }
                }

                public static string IncorrectTelNumber
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "INCORRECTNUMBERTEL");
                    }
                }

                /// <summary>
                /// Reads NOPORTACCESS; under the default language a missing element returns
                /// MESSAGEBOXTEXT|ERRORS|NOPORTACCESS|.
                /// </summary>
                public static string NOAccess2Port
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "NOPORTACCESS");
                    }
                }

                /// <summary>
                /// Separate from InfoForm.SendingData, which reads INFOFORM/SENDINGDATA.
                /// </summary>
                public static string SendingData
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "SENDINGDATA");
                    }
                }

                public static string SendingDataModem
                {
                    get
                    {
                        return lng.getText("MESSAGEBOXTEXT", "ERRORS", "SENDINGDATAMODEM");
                    }
                }
            }
        }

        /// <summary>
        /// Texts for secondary windows under the root's OTHERFORMS element, one child per window.
        /// Each window's caption comes from its FORMNAME child, and groups inside a window add
        /// GROUPNAME as in the tab structs.
        /// </summary>
        public struct OtherForms
        {
            private const string node = "OTHERFORMS";
            private const string formNameGet = "FORMNAME";
            private const string groupName = "GROUPNAME";

            /// <summary>
            /// Window texts at OTHERFORMS/ADVANCEDSETTINGS with two groups, READPACKETDATA and
            /// REST.
            /// </summary>
            public struct AdvancedSettings
            {
                private const string thisNode = "ADVANCEDSETTINGS";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "FORMNAME");
                    }
                }

                /// <summary>
                /// Four-name paths such as OTHERFORMS, ADVANCEDSETTINGS, READPACKETDATA,
                /// GPRSUSBBUFF.
                /// </summary>
                public struct ReadPacketData
                {
                    private const string thisGroup = "READPACKETDATA";
                    private const string active = "ACTIVE";
                    private const string gprsUsbBuff = "GPRSUSBBUFF";
                    private const string csdBuff = "CSDBUFF";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "READPACKETDATA", "GROUPNAME");
                        }
                    }

                    public static string Active
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "READPACKETDATA", "ACTIVE");
                        }
                    }

                    public static string GPRSUSBBuff
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "READPACKETDATA", "GPRSUSBBUFF");
                        }
                    }

                    public static string CSDBuff
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "READPACKETDATA", "CSDBUFF");
                        }
                    }
                }

                /// <summary>
                /// Group at ADVANCEDSETTINGS/REST with READALARMS and CTSCONTROL texts and a
                /// GROUPNAME heading.
                /// </summary>
                public struct Rest
                {
                    private const string thisGroup = "REST";
                    private const string readAlarms = "READALARMS";
                    private const string ctsControl = "CTSCONTROL";

                    public static string GroupName
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "REST", "GROUPNAME");
                        }
                    }

                    public static string ReadAlarms
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "REST", "READALARMS");
                        }
                    }

                    public static string CTSControl
                    {
                        get
                        {
                            return lng.getText("OTHERFORMS", "ADVANCEDSETTINGS", "REST", "CTSCONTROL");
                        }
                    }
                }
            }

            /// <summary>
            /// Labels at OTHERFORMS/ADDRESSBOOK. The NAME here is this window's own child, not the
            /// root NAME that identifies the language, because lookups start at OTHERFORMS.
            /// </summary>
            public struct AddressBook
            {
                private const string thisNode = "ADDRESSBOOK";
                private const string lp = "LP";
                private const string name = "NAME";
                private const string number = "NUMBER";
                private const string ip = "IP";
                private const string port = "PORT";
                private const string gprsMode = "GPRSMODE";
                private const string legend = "LEGEND";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "FORMNAME");
                    }
                }

                public static string LP
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "LP");
                    }
                }

                public static string Name
                {
                    get
                    {
                        // Under the default language a missing element returns
                        // OTHERFORMS|ADDRESSBOOK|NAME|.
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "NAME");
                    }
                }

                public static string Number
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "NUMBER");
                    }
                }

                public static string IP
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "IP");
                    }
                }

                public static string Port
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "PORT");
                    }
                }

                public static string GPRSMode
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "GPRSMODE");
                    }
                }

                public static string Legend
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "ADDRESSBOOK", "LEGEND");
                    }
                }
            }

            /// <summary>
            /// Reads the element spelled UPGRADATEFIRMWARE. Inside this struct the simple name Path
            /// refers to the property below, so code added here that needs System.IO.Path must
            /// qualify it.
            /// </summary>
            public struct UpgradeFirmware
            {
                private const string thisNode = "UPGRADATEFIRMWARE";
                private const string path = "PATH";
                private const string fileName = "FILENAME";
                private const string version = "VERSION";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "UPGRADATEFIRMWARE", "FORMNAME");
                    }
                }

                public static string Path
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "UPGRADATEFIRMWARE", "PATH");
                    }
                }

                public static string FileName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "UPGRADATEFIRMWARE", "FILENAME");
                    }
                }

                public static string Version
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "UPGRADATEFIRMWARE", "VERSION");
                    }
                }
            }

            /// <summary>
            /// The struct name differs from the element, which is HARMONOGRAMHOURS.
            /// </summary>
            public struct HarmonogramDay
            {
                private const string thisNode = "HARMONOGRAMHOURS";
                private const string checkDay = "CHECKDAYS";
                private const string legendy = "LEGENDY";
                private const string hours = "HOURS";

                public static string Hours
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "HARMONOGRAMHOURS", "HOURS");
                    }
                }

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "HARMONOGRAMHOURS", "FORMNAME");
                    }
                }

                public static string CheckDay
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "HARMONOGRAMHOURS", "CHECKDAYS");
                    }
                }

                public static string Legendy
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "HARMONOGRAMHOURS", "LEGENDY");
                    }
                }
            }

            /// <summary>
            /// Modem window texts: FORMNAME and INITSTRING. The init string itself is not read
            /// here, only its label.
            /// </summary>
            public struct Modem
            {
                private const string thisNode = "MODEM";
                private const string initString = "INITSTRING";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "MODEM", "FORMNAME");
                    }
                }

                public static string InitString
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "MODEM", "INITSTRING");
                    }
                }
            }

            /// <summary>
            /// Password-change window at OTHERFORMS/PASSCHANGE with OLDPASS, NEWPASS and REPEATPASS
            /// labels; BUTTONS/PASSCHANGE is a separate caption.
            /// </summary>
            public struct PassChange
            {
                private const string thisNode = "PASSCHANGE";
                private const string oldPass = "OLDPASS";
                private const string newPass = "NEWPASS";
                private const string repeatPass = "REPEATPASS";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "PASSCHANGE", "FORMNAME");
                    }
                }

                public static string OldPass
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "PASSCHANGE", "OLDPASS");
                    }
                }

                public static string NewPass
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "PASSCHANGE", "NEWPASS");
                    }
                }

                public static string RepeatPass
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "PASSCHANGE", "REPEATPASS");
                    }
                }
            }

            /// <summary>
            /// Four numbered labels, USER1 to USER4, plus ACTIVE. This ACTIVE is distinct from the
            /// ACTIVE elements under CALENDAR and READPACKETDATA.
            /// </summary>
            public struct USER
            {
                private const string thisNode = "USER";
                private const string user1 = "USER1";
                private const string user2 = "USER2";
                private const string user3 = "USER3";
                private const string user4 = "USER4";
                private const string active = "ACTIVE";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "USER", "FORMNAME");
                    }
                }

                public static string User1
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "USER", "USER1");
                    }
                }

                public static string User2
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "USER", "USER2");
                    }
                }

                public static string User3
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "USER", "USER3");
                    }
                }

                public static string User4
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "USER", "USER4");
                    }
                }

                public static string Active
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "USER", "ACTIVE");
                    }
                }
            }

            /// <summary>
            /// Calendar window texts at OTHERFORMS/CALENDAR, including LEGENDY, ACTIVE, UNACTIVE,
            /// TODAY, EXCLUDE, INCLUDE, SHOWYEAR and MONTHDAY.
            /// </summary>
            public struct Calendar
            {
                private const string thisNode = "CALENDAR";
                private const string legendy = "LEGENDY";
                private const string active = "ACTIVE";
                private const string unActive = "UNACTIVE";
                private const string today = "TODAY";
                private const string exclude = "EXCLUDE";
                private const string inClude = "INCLUDE";
                private const string showYear = "SHOWYEAR";
                private const string monthDay = "MONTHDAY";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "FORMNAME");
                    }
                }

                public static string Legendy
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "LEGENDY");
                    }
                }

                public static string Active
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "ACTIVE");
                    }
                }

                public static string UnActive
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "UNACTIVE");
                    }
                }

                public static string Today
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "TODAY");
                    }
                }

                public static string Exclude
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "EXCLUDE");
                    }
                }

                /// <summary>
                /// Property InClude reads the element INCLUDE.
                /// </summary>
                public static string InClude
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "INCLUDE");
                    }
                }

                public static string ShowYear
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "SHOWYEAR");
                    }
                }

                public static string MonthDay
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "CALENDAR", "MONTHDAY");
                    }
                }
            }

            /// <summary>
            /// Texts for AUTOMATICOFF. KeepCon and KeepConAsk read KEEPCON and KEEPCONASK, which
            /// are separate from BUTTONS/KEEP.
            /// </summary>
            public struct AutomaticOff
            {
                private const string thisNode = "AUTOMATICOFF";
                private const string attention = "ATTENTION";
                private const string message = "MESSAGE";
                private const string sound = "SOUND";
                private const string keepCon = "KEEPCON";
                private const string keepConAsk = "KEEPCONASK";

                public static string FormName
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "AUTOMATICOFF", "FORMNAME");
                    }
                }

                public static string Attention
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "AUTOMATICOFF", "ATTENTION");
                    }
                }

                public static string Message
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "AUTOMATICOFF", "MESSAGE");
                    }
                }

                public static string Sound
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "AUTOMATICOFF", "SOUND");
                    }
                }

                public static string KeepCon
                {
                    get
                    {
                        return lng.getText("OTHERFORMS", "AUTOMATICOFF", "KEEPCON");
                    }
                }

                public static string KeepConAsk
                {
                    get
                    {
                        // Under the default language a missing element returns
                        // OTHERFORMS|AUTOMATICOFF|KEEPCONASK|.
                        return lng.getText("OTHERFORMS", "AUTOMATICOFF", "KEEPCONASK");
                    }
                }
            }
        }
    }
}
