/*
 * Presents the user-account settings of a CPT04E device as editable configuration elements, with
 * one group per user slot from 0 to 3. Each element is bound to a data-point item looked up by
 * name, such as "Usr.1.psw", from the device ID and data-point table handed to ModelConfigBase.
 * Both model classes build all of their elements in their constructors, then wrap each password
 * element in a PasswordValidaton. CPT04EUsersModel40 repeats the first model and adds a state and
 * a block-time element to each slot. StringValidator supplies the length check for the password
 * elements and reports broken rules as text instead of throwing.
 */
using System;
using EvmeLix.GazModem;
using System.Text;
using ObraLix;


namespace DORRENIX
{
    namespace Configuration.Model.CPT04E
    {

        /// <summary>
        /// Holds four user slots, each with an on/off switch, an access-rights level and a
        /// password. The private setters are used only in the constructor, so each property keeps
        /// the instance created there.
        /// </summary>
        public class CPT04EUsersModel : ModelConfigBase
        {
            /// <summary>
            /// Slot 0's group. Slots 1 to 3 below follow the same four-member pattern and differ
            /// only in their data-point names and resource texts.
            /// </summary>
            public ConfigElement<Boolean> Usr0_sw { get; private set; }
            public ConfigElement<AccRights> Usr0_acc { get; private set; }
            public ConfigElement<string> Usr0_psw { get; private set; }
            /// <summary>
            /// Built from Usr0_psw after that element exists, so it wraps that exact element
            /// instance.
            /// </summary>
            public PasswordValidaton Huser0Confirmation { get; private set; }



            public ConfigElement<Boolean> Usr1_sw { get; private set; }
            public ConfigElement<AccRights> Usr1_acc { get; private set; }
            public ConfigElement<string> Usr1_psw { get; private set; }
            public PasswordValidaton Huser1Confirmation { get; private set; }


            public ConfigElement<Boolean> Usr2_sw { get; private set; }
            public ConfigElement<AccRights> Usr2_acc { get; private set; }
            public ConfigElement<string> Usr2_psw { get; private set; }
            public PasswordValidaton Huser2Confirmation { get; private set; }


            public ConfigElement<Boolean> Usr3_sw { get; private set; }
            public ConfigElement<AccRights> Usr3_acc { get; private set; }
            public ConfigElement<string> Usr3_psw { get; private set; }
            public PasswordValidaton Huser3Confirmation { get; private set; }

            /// <summary>
            /// Both models return the same Users image, so the image does not tell the two variants
            /// apart.
            /// </summary>
            public override ImgElement Image
            {
                get
                {
                    return ImgElement.Users;
                }
            }

            /// <summary>
            /// The base constructor runs before this body, so dp has already been passed to
            /// ModelConfigBase before any GetDPByName call here.
            /// </summary>
            public CPT04EUsersModel(GMDeviceID devID, DPItem[] dp)
                : base(devID, dp)
            {
                // One validator with bounds 4 and 8 serves all four password elements. It keeps
                // only the two bounds, so sharing it adds no state between slots. For example, a
                // 3-character password gives one message line, a 9-character one gives another,
                // and 4 to 8 characters give an empty result.
                var psw = new StringValidator(4, 8);
                // Slot 0 gets its own switch label and a fifth-argument text, while slots 1 to 3
                // pass null there. Every switch defaults to false, every access level to
                // AUTH__UsersLevel_None and every password to an empty string.
                Usr0_sw = new ConfigElement<bool>(GetDPByName("Usr.0.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywny, false, null,Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_000_zawsze_aktywny);
                Usr0_acc = new ConfigElement<AccRights>(GetDPByName("Usr.0.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_000_do_modyfikacji_grup_parametrów);
                Usr0_psw = new ConfigElement<string>(GetDPByName("Usr.0.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło, "", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_000_nowe_hasło__Od_4_do_8_cyfr);

                // Slots 1 to 3 share one switch label resource, which differs from slot 0's.
                Usr1_sw = new ConfigElement<bool>(GetDPByName("Usr.1.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywacja, false, null, null);
                Usr1_acc = new ConfigElement<AccRights>(GetDPByName("Usr.1.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_001_do_modyfikacji_grup_parametrów);
                Usr1_psw = new ConfigElement<string>(GetDPByName("Usr.1.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło, "", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_001_nowe_hasło__Od_4_do_8_cyfr);

                Usr2_sw = new ConfigElement<bool>(GetDPByName("Usr.2.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywacja, false, null, null);
                Usr2_acc = new ConfigElement<AccRights>(GetDPByName("Usr.2.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_002_do_modyfikacji_grup_parametrów);
                Usr2_psw = new ConfigElement<string>(GetDPByName("Usr.2.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło , "", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_002_nowe_hasło__Od_4_do_8_cyfr);

                Usr3_sw = new ConfigElement<bool>(GetDPByName("Usr.3.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywacja, false, null, null);
                Usr3_acc = new ConfigElement<AccRights>(GetDPByName("Usr.3.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_003_do_modyfikacji_grup_parametrów);
                Usr3_psw = new ConfigElement<string>(GetDPByName("Usr.3.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło,"", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_003_nowe_hasło__Od_4_do_8_cyfr);

                // These must come after the password elements. Placed earlier, each would receive
                // a property that is still null.
                Huser0Confirmation = new PasswordValidaton(Usr0_psw);
                Huser1Confirmation = new PasswordValidaton(Usr1_psw);
                Huser2Confirmation = new PasswordValidaton(Usr2_psw);
                Huser3Confirmation = new PasswordValidaton(Usr3_psw);
            }


            /// <summary>
            /// Returns the same display name as the other model, taken from the user resource.
            /// </summary>
            public override string Name
            {
                get { return Properties.Resources.user; }
            }
        }

        /// <summary>
        /// Has the same four slots as CPT04EUsersModel, with the same data-point names and
        /// defaults, plus a state and a block-time element per slot read from "Usr.N.state" and
        /// "Usr.N.block.to". It does not derive from the first model, so a change to the shared
        /// slots has to be made in both classes.
        /// </summary>
        public class CPT04EUsersModel40 : ModelConfigBase
        {
            public ConfigElement<Boolean> Usr0_sw { get; private set; }
            public ConfigElement<AccRights> Usr0_acc { get; private set; }
            public ConfigElement<string> Usr0_psw { get; private set; }
            public PasswordValidaton Huser0Confirmation { get; private set; }
            /// <summary>
            /// Starts as UserState.Inactive. Unlike the resource-labelled elements, its label is
            /// the data point's own Name.
            /// </summary>
            public ConfigElement<UserState> Usr0_state { get; private set; }
            /// <summary>
            /// An unsigned 16-bit value, so it ranges from 0 to 65535, and it defaults to 0.
            /// </summary>
            public ConfigElement<UInt16> Usr0_blockTime { get; private set; }


            public ConfigElement<Boolean> Usr1_sw { get; private set; }
            public ConfigElement<AccRights> Usr1_acc { get; private set; }
            public ConfigElement<string> Usr1_psw { get; private set; }
            public PasswordValidaton Huser1Confirmation { get; private set; }
            public ConfigElement<UserState> Usr1_state { get; private set; }
            public ConfigElement<UInt16> Usr1_blockTime { get; private set; }

            public ConfigElement<Boolean> Usr2_sw { get; private set; }
            public ConfigElement<AccRights> Usr2_acc { get; private set; }
            public ConfigElement<string> Usr2_psw { get; private set; }
            public PasswordValidaton Huser2Confirmation { get; private set; }
            public ConfigElement<UserState> Usr2_state { get; private set; }
            public ConfigElement<UInt16> Usr2_blockTime { get; private set; }

            public ConfigElement<Boolean> Usr3_sw { get; private set; }
            public ConfigElement<AccRights> Usr3_acc { get; private set; }
            public ConfigElement<string> Usr3_psw { get; private set; }
            public PasswordValidaton Huser3Confirmation { get; private set; }
            public ConfigElement<UserState> Usr3_state { get; private set; }
            public ConfigElement<UInt16> Usr3_blockTime { get; private set; }

            public override ImgElement Image
            {
                get
                {
                    return ImgElement.Users;
                }
            }

            /// <summary>
            /// Builds the slots in the same order as CPT04EUsersModel, with each slot's state and
            /// block-time elements created right after its password.
            /// </summary>
            public CPT04EUsersModel40(GMDeviceID devID, DPItem[] dp)
                : base(devID, dp)
            {
                var psw = new StringValidator(4, 8);
                Usr0_sw = new ConfigElement<bool>(GetDPByName("Usr.0.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywny, false, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_000_zawsze_aktywny);
                Usr0_acc = new ConfigElement<AccRights>(GetDPByName("Usr.0.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_000_do_modyfikacji_grup_parametrów);
                Usr0_psw = new ConfigElement<string>(GetDPByName("Usr.0.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło , "", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_000_nowe_hasło__Od_4_do_8_cyfr);
                // GetDPByName is called twice with the same name: once for the bound item and once
                // for the Name used as its label.
                Usr0_state = new ConfigElement<UserState>(GetDPByName("Usr.0.state"), GetDPByName("Usr.0.state").Name, UserState.Inactive, null, null);
                Usr0_blockTime = new ConfigElement<UInt16>(GetDPByName("Usr.0.block.to"), GetDPByName("Usr.0.block.to").Name, 0, null, null);

                Usr1_sw = new ConfigElement<bool>(GetDPByName("Usr.1.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywacja, false, null, null);
                Usr1_acc = new ConfigElement<AccRights>(GetDPByName("Usr.1.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_001_do_modyfikacji_grup_parametrów);
                Usr1_psw = new ConfigElement<string>(GetDPByName("Usr.1.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło, "", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_001_nowe_hasło__Od_4_do_8_cyfr);
                Usr1_state = new ConfigElement<UserState>(GetDPByName("Usr.1.state"), GetDPByName("Usr.1.state").Name, UserState.Inactive, null, null);
                Usr1_blockTime = new ConfigElement<UInt16>(GetDPByName("Usr.1.block.to"), GetDPByName("Usr.1.block.to").Name, 0, null, null);

                Usr2_sw = new ConfigElement<bool>(GetDPByName("Usr.2.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywacja, false, null, null);
                Usr2_acc = new ConfigElement<AccRights>(GetDPByName("Usr.2.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_002_do_modyfikacji_grup_parametrów);
                Usr2_psw = new ConfigElement<string>(GetDPByName("Usr.2.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło, "", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_002_nowe_hasło__Od_4_do_8_cyfr);
                Usr2_state = new ConfigElement<UserState>(GetDPByName("Usr.2.state"), GetDPByName("Usr.2.state").Name, UserState.Inactive, null, null);
                Usr2_blockTime = new ConfigElement<UInt16>(GetDPByName("Usr.2.block.to"), GetDPByName("Usr.2.block.to").Name, 0, null, null);

                Usr3_sw = new ConfigElement<bool>(GetDPByName("Usr.3.sw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Aktywacja, false, null, null);
                Usr3_acc = new ConfigElement<AccRights>(GetDPByName("Usr.3.acc"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia, AccRights.AUTH__UsersLevel_None, null, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Uprawnienia_USER_003_do_modyfikacji_grup_parametrów);
                Usr3_psw = new ConfigElement<string>(GetDPByName("Usr.3.psw"), Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_Nowe_hasło,"", psw, Properties.Resources.CPT04EUsersModel_CPT04EUsersModel_USER_003_nowe_hasło__Od_4_do_8_cyfr);
                Usr3_state = new ConfigElement<UserState>(GetDPByName("Usr.3.state"), GetDPByName("Usr.3.state").Name, UserState.Inactive, null, null);
                Usr3_blockTime = new ConfigElement<UInt16>(GetDPByName("Usr.3.block.to"), GetDPByName("Usr.3.block.to").Name, 0, null, null);

                // As in the other model, these are created last so each wraps an already-built
                // password element.
                Huser0Confirmation = new PasswordValidaton(Usr0_psw);
                Huser1Confirmation = new PasswordValidaton(Usr1_psw);
                Huser2Confirmation = new PasswordValidaton(Usr2_psw);
                Huser3Confirmation = new PasswordValidaton(Usr3_psw);
            }


            public override string Name
            {
                get { return Properties.Resources.user; }
            }
        }



        
        /// <summary>
        /// Checks string length and returns any problems as text lines instead of throwing.
        /// </summary>
        public class StringValidator : IValidator<string>
        {
            /// <summary>
            /// Inclusive bounds, set once by the constructor and never changed afterwards.
            /// </summary>
            private int maxLength,
            minLength;

            public StringValidator(int minLen, int maxLen)
            {
                minLength = minLen;
                maxLength = maxLen;
            }

            /// <summary>
            /// Each broken bound adds one line, and the lines are joined, so the result is empty
            /// when the length is in range and non-empty otherwise. With bounds 4 and 8, "12345"
            /// returns an empty string and "12" returns the too-short line.
            /// </summary>
            public string Validate(string val)
            {
                var sb = new StringBuilder();
                // A null value is not measured, so it passes with an empty result.
                if (val != null)
                {
                    // The two checks are independent, so a value could get both lines if minLength
                    // were above maxLength.
                    if (val.Length > maxLength)
                        sb.AppendLine("Wartość za długa");

                    if (val.Length < minLength)
                        sb.AppendLine("Wartość za krótka");
                }

                // AppendLine ends each message with a line break, so a non-empty result ends with
                // one.
                return sb.ToString();
            }
        }
    }
}
