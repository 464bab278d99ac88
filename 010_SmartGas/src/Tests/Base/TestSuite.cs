/*
 * Builds the whole tree of SMART-GAS protocol tests in the constructor, all against one
 * SmartGasBase, and then exposes that tree for flattening and for clearing results. The
 * constructor first prepares several TestConfiguration objects for the datagram and packet layers.
 * It also creates helper objects whose methods serve as the bodies of tests and steps. It then
 * nests TestGroup, test and step objects into AllTests. Every test gets the same _sG, so they all
 * work on the same SmartGasBase and its ObjSet. GetFlattenTests and Clear both start from
 * AllTests, so they reach only tests linked under that root.
 */
using NLog;
using SmartGas.Objects;
using SmartGas.WinForms.HelpersUC.Base;
using SmartGas.Tests.DatagramTests;
using EvmeLix;
using System;
using System.Linq;
using WinU_SmartGas.Tests.Implementation;

namespace SmartGas.Tests.Base
{
    public class TestSuite
    {
        /// <summary>
        /// Static, so one NLog logger is shared by every TestSuite instance.
        /// </summary>
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Each TestSuite creates its own test objects, so two suites built on the same _sG do not
        /// share results. The configurations and helpers below are local variables and live on only
        /// through the tests and delegates that hold them.
        /// </summary>
        public TestSuite(SmartGasBase _sG)
        {
            // One TestPlanSCHEMA serves both read-denied steps, 620 and 621, through CreateTest.
            // It has no instance fields, only the static logger.
            var testsTemplates = new TestPlanSCHEMA();

            // Six separate configuration objects are made so that a layer setting written for one
            // test does not leak into tests that use a different variable. Tests that share a
            // variable share every setting: multidgrCfg for tests 2 and 3, multidgrOnlyCfg for 5,
            // 610 and 611, and mtu20Cfg for 620 and 621. Tests 18 and 19 and steps 631 to 656 pass
            // null instead of any configuration.
            var plainCfg = new TestConfiguration();
            var multidgrCfg = new TestConfiguration();
            var mtu20Cfg = new TestConfiguration();
            var unidgrCfg = new TestConfiguration();
            var multidgrOnlyCfg = new TestConfiguration();
            var encCfg = new TestConfiguration();
            // One scheduleTestPlan instance backs every step of tests 64 and 65, so any state it
            // keeps in one step is seen by later steps. In test 64 the order is read, verify,
            // clean, set, read, verify, restore and a final read.
            var scheduleTestPlan = new ScheduleTestPlan();
            // The two arguments go unchanged into the object whose BadScheduleArrayIdxTest is the
            // body of test 19.
            var scheduleOutOfRangeTest = new ScheduleOutOfRangeTest(7, 25);
            // Each helper here is created once and used by one test or one pair of steps:
            // oldDateSetTest by test 18, navTest by steps 631 and 632, ddLenDdcrcTest by steps 610
            // and 611, and pkgLayerTest by test 7.
            var oldDateSetTest = new OldDateSetTest();
            var navTest = new Tests.ObjectTests.NavTest();
            var ddLenDdcrcTest = new DDLEN_DDCRCTest();
            var pkgLayerTest = new PackageLayerTest();
            
            // The property writes below go through DatagramsCfg and PacketsCfg, so every
            // configuration must get its own layer objects before those writes run.
            plainCfg.DatagramsCfg = new DatagramLayerConfiguration();
            multidgrCfg.DatagramsCfg = new DatagramLayerConfiguration();
            mtu20Cfg.DatagramsCfg = new DatagramLayerConfiguration();
            unidgrCfg.DatagramsCfg = new DatagramLayerConfiguration();
            multidgrOnlyCfg.DatagramsCfg = new DatagramLayerConfiguration();
            encCfg.DatagramsCfg = new DatagramLayerConfiguration();

            plainCfg.PacketsCfg = new PacketLayerConfiguration();
            multidgrCfg.PacketsCfg = new PacketLayerConfiguration();
            mtu20Cfg.PacketsCfg = new PacketLayerConfiguration();
            unidgrCfg.PacketsCfg = new PacketLayerConfiguration();
            multidgrOnlyCfg.PacketsCfg = new PacketLayerConfiguration();
            encCfg.PacketsCfg = new PacketLayerConfiguration();

            // plainCfg allows only multidatagrams and sets RefNbr 0x06, SESID 0x64 (100) and MTU
            // 20.
            plainCfg.DatagramsCfg.OnlyMultidatagrams = true;
            plainCfg.DatagramsCfg.RefNbr = 0x06;
            plainCfg.PacketsCfg.SESID = 0x64;
            plainCfg.DatagramsCfg.MTU = 20;

            mtu20Cfg.DatagramsCfg.AckPolicy = 1;
            mtu20Cfg.DatagramsCfg = new DatagramLayerConfiguration();
            // mtu20Cfg, used by steps 620 and 621, allows unidatagrams and sets RefNbr 0x0F (15)
            // and SESID 0x28 (40).
            mtu20Cfg.DatagramsCfg.OnlyMultidatagrams = false;
            mtu20Cfg.DatagramsCfg.RefNbr = 0x0F;
            mtu20Cfg.PacketsCfg.SESID = 0x28;
            // multidgrCfg, shared by AR tests 2 and 3, allows only multidatagrams with an MTU of
            // 30. The two AR tests differ only in the boolean argument passed beside it.
            multidgrCfg.DatagramsCfg.OnlyMultidatagrams = true;
            multidgrCfg.DatagramsCfg.MTU = 30;
            // unidgrCfg (test 4) and multidgrOnlyCfg (tests 5, 610 and 611) differ only in
            // OnlyMultidatagrams, so the unidatagram and multidatagram tests otherwise run on the
            // same default layer settings.
            unidgrCfg.DatagramsCfg.OnlyMultidatagrams = false;
            multidgrOnlyCfg.DatagramsCfg.OnlyMultidatagrams = true;
            // encCfg, used only by test 7, changes nothing but EncryptionOn, which it sets to
            // false. The test's description asks the operator to enter the device serial number in
            // the layer configuration by hand.
            encCfg.PacketsCfg.EncryptionOn = false;
            
            // The tree is fixed when constructed and its ids are given by hand. A step id inside a
            // TestModelSteps is the parent id times ten plus a digit: 61 has 610 and 611, and 64
            // has 640 to 647. Test 1 probes the CLIENT_ID size limit. Its 32-character string is
            // expected to give OBJD_OK and its 33-character string OBJD_ERR_WRONG_SIZE, checks
            // that tests 16 and 17 repeat one at a time. An empty string is expected to be
            // accepted. The object-layer group gets an empty element array.
            AllTests = new TestGroup("Testy SMART-GAS", "Zbiór testów do protokołu SMART-GAS",
                new ITestElement[] 
                {
                    new TestGroup("Warstwa datagramowa", "Testy warstwy datagramowej",
                        new ITestElement[] 
                        {
                            new PutTestCheckErrorCode(new Tuple<Obj, string, ObjErrorCode>[] {
                                new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "OK value text", ObjErrorCode.OBJD_OK),
                                new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "too long text, too long text, too long text, too long text,too long text, too long text, too long text, too long text", ObjErrorCode.OBJD_ERR_WRONG_SIZE),
                                new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "", ObjErrorCode.OBJD_OK),
                                new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "01234567890123456789012345678901", ObjErrorCode.OBJD_OK),
                                new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "012345678901234567890123456789012", ObjErrorCode.OBJD_ERR_WRONG_SIZE)
                                }, _sG, 1, "Test poprawności przyjmowanych wartości obiektu CLIENT_ID", "Sprawdzenie poprawności przyjomowanie dopuszczalnych wartości dla obiektu CLIENT_ID"),
                            new ARTest(_sG, 2, "AR Test", "Test sprawdzający czy urządzenie odpowie zgodnie z protokołem na brakujący datagram", true, multidgrCfg),
                            new ARTest(_sG, 3, "AR Test 2", "Test sprawdzający czy urządzenie odpowie zgodnie z protokołem na brakujący datagram", false, multidgrCfg),
                            new UnidatagramTest(_sG, 4, "Unidatagram Test", "Sprawdzenie czy urządzenie odpowie na unidatagram", unidgrCfg),
                            new MultidatagramTest(_sG, 5, "Multidatagram Test", "Sprawdzenie czy urządzenie odpowie na multidatagram", multidgrOnlyCfg),
                            new TestModelSteps(_sG, 61, "DDLEN_DDCRC Test", "Sprawdzenie czy urządzenie zachowa się zgodnie z protokołem dla błędnego dd_len i dd_crc",
                                new [] {
                                    new TestStepFunc(_sG, 610, "Test Odczytu datagramu z poprawnym DDLEN i DDCRC", "Sprawdzanie czy urządzenie odpowie na datagram z poprawnym DDLEN i DDCRC", multidgrOnlyCfg, ddLenDdcrcTest.DDLEN_DDCRC_OK),
                                    new TestStepFunc(_sG, 611, "Testy Odczytów datagramu z niepoprawnymi DDLEN i DDCRC", "Sprawdzanie czy urządzenie zachowa się zgodnie z protokołem na datagram z nie poprawnym DDLEN i DDCRC", multidgrOnlyCfg, ddLenDdcrcTest.DDLEN_DDCRC_BAD),    
                                }),
                            new NrRefTest(_sG, 6, "NR Ref Test", "Sprawdzenie czy urządzenie zachowa się zgodnie z protokołem dla błędnego dd_len i dd_crc"),

                            new TestModelSteps(_sG, 62, "Test odczytu wartości tylko do zapisu", "Test sprawdzający czy obiekty tylko do zapisu zwrócą błąd ERR_READ_DENIED",
                                new[] {
                                      testsTemplates.CreateTest(_sG, 620, "Test blokady odczytywania WPP_KEY", "Sprawdzanie czy urządzenie blokuje możliwość odczytania klucza prywatnego", mtu20Cfg, _sG.ObjSet.ProtocolParamsGroup.WPP_KEY.PreapareGetRequest(), new ExpressionSpecification<Obj>(w => w.LastOperation == ObjErrorCode.OBJD_ERR_READ_DENIED)),
                                      testsTemplates.CreateTest(_sG, 621, "Test blokady odczytywania PIN", "Sprawdzanie czy urządzenie blokuje możliwość odczytania pinu karty SIM", mtu20Cfg, _sG.ObjSet.ModemObjGroup.SIM_PIN.PreapareGetRequest(), new ExpressionSpecification<Obj>(w => w.LastOperation == ObjErrorCode.OBJD_ERR_READ_DENIED)),

                                }
                            ),
                        }
                    ),
                    new TestGroup("Watstwa pakietowa", "Testy warstwy pakietowej",
                        new ITestElement[]
                       {
                           new TestModelFunc(_sG, 7, "Test odczytu zaszyfrowanego obiektu bez numeru seryjnego", "UWAGA! TEST PÓŁAUTOMATYCZNY - WYMAGA USTAWIENIA NUMERU SERYJNEGO URZĄDZENIA W KONFIGURACJI WARSTW PROTOKOŁU. Sprawdzenie czy urządzenie odczyta obiekt clock przy włączonym szyfrowaniu, bez wysłania numeru seryjnego", encCfg,  pkgLayerTest.EncrytedRqstWOSerialNmbr ),
                           
                       }
                    ),

                    new TestGroup("Warstwa obietkowa", "Testy warstwy obiektowej",
                        new ITestElement[]
                        {
                           
                        }),
                    new TestGroup("Obiekty", "Testy obiektów SMART-GAS",
                        new ITestElement[]
                       {
                           new PutTestCheckErrorCode(new[] {
                               new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "Jan Kowalski", ObjErrorCode.OBJD_OK)
                               }, _sG, 14, "Test ustawiania wartości obiektu CLIENT_ID", "Sprawdzenie czy ustawiona wartość w obiektach jest poprawna"),
                           new PutTestCheckErrorCode(new[] {
                               new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.GAS_METER_SERIAL_NBR, "01234567890123456789", ObjErrorCode.OBJD_OK)
                               }, _sG, 15, "Test ustawiania wartości obiektu GAS_METER_SERIAL_NBR", "Sprawdzenie czy ustawiona wartość w obiektach jest poprawna"),
                           new PutTestCheckErrorCode(new[] {
                               new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "01234567890123456789012345678901", ObjErrorCode.OBJD_OK) //max length
                               }, _sG, 16, "Test ustawiania wartości obiektu CLIENT_ID o maksymalnej długości", "Sprawdzenie czy można ustawić maksymalną długość obiektu"),
                           new PutTestCheckErrorCode(new[] {
                               new Tuple<Obj,string,ObjErrorCode> (_sG.ObjSet.InfoObjGroup.CLIENT_ID, "012345678901234567890123456789012", ObjErrorCode.OBJD_ERR_WRONG_SIZE) //bad length
                               }, _sG, 17, "Test ustawiania wartości obiektu CLIENT_ID przekraczjącego maksymalną długości", "Sprawdzenie czy można ustawić większą od maksymalnej długość obiektu"),
                           new TestModelFunc(_sG, 18, "Test ustawienia daty < 1999r", "Sprawdzenie czy urządzenie zachowa się poprawnie przy ustawieniu daty starszej niż 1999r.", null, oldDateSetTest.OldDateTest),

                           new TestModelSteps(_sG, 63, "Test ustawienia lokalizacji", "Sprawdzenie czy urządzenie zachowa się poprawnie przy ustawieniu długości i szerokości geograficznej",
                                new[] {
                                    new TestStepFunc(_sG, 631, "Ustawienie lokalizacji", "Sprawdzenie czy urządzenie zachowa się poprawnie przy ustawieniu długości i szerokości geograficznej", null, navTest.NavSetTest),
                                    new TestStepFunc(_sG, 632, "Weryfikacja lokalizacji", "Sprawdzenie czy ustawiona lokalizacja jest poprawna", null, navTest.NavVerifyTest),
                                  }),
                            

                       }),
                    
                    new TestGroup("Meachanizmy", "Testy mechanizmów protokołu",
                        new ITestElement[]
                        {
                            new TestGroup("Harmonogramy", "Testy harmonogramów",
                                new ITestElement[]
                                {
                                    new TestModelSteps(_sG, 64, "Pełen odczyt i zapis harmonogramów", "Test pełnego odczytu i zapisu harmonogramów",  
                                        new[] {
                                                new TestStepFunc(_sG, 640, "Odczyt harmonogramów", "Sprawdzanie czy urządzenie odczyta wszystkie harmonogramy", null, scheduleTestPlan.ReadTest),
                                                new TestStepFunc(_sG, 641, "Weryfikacja harmonogramów", "Sprawdzanie czy odczytane harmonogramy są zgodne z protokołem", null, scheduleTestPlan.VerifyTest1),
                                                new TestStepFunc(_sG, 642, "Czyszczenie harmonogramów", "Sprawdzanie czy urządzenie ustawi domyślną wartość we wszystkich harmonogramach", null, scheduleTestPlan.CleanupTest),
                                                new TestStepFunc(_sG, 643, "Ustawienie złożonych harmonogramów", "Sprawdzanie czy urządzenie ustawi domyślną wartość we wszystkich harmonogramach", null, scheduleTestPlan.SetupComplexScheduleTest),
                                                new TestStepFunc(_sG, 644, "Odczyt harmonogramów", "Sprawdzanie czy urządzenie odczyta wszystkie harmonogramy", null, scheduleTestPlan.ReadTest),
                                                new TestStepFunc(_sG, 645, "Weryfikacja ustawienia harmonogramów", "Sprawdzanie czy odczytana liczba harmonogramów jest zgodna z ustawioną", null, scheduleTestPlan.VerifyTest2),
                                                new TestStepFunc(_sG, 646, "Przywrócenie harmonogramów", "Przywrócenie listy harmonogramów odczytanych w pkt 1.", null, scheduleTestPlan.SetOriginalData),
                                                new TestStepFunc(_sG, 647, "Odczyt harmonogramów", "Odczyt pełnej listy harmonogramów oraz weryfikacja odczytu", null, scheduleTestPlan.ReadTest2),
                                                
                                        }),
                                }),
                            new TestModelFunc(_sG, 19, "OBJ_ERR_TBL_OUT_OF_RANGE", "Sprawdzenie czy urządzenie zachowa się poprawnie przy błędnym ustawieniu zakresu harmonogramów", null, scheduleOutOfRangeTest.BadScheduleArrayIdxTest), 
                            new TestModelSteps(_sG, 65, "Odczyt i zapis selektywny ze zmienioną kolejnością kolumn", "Test odczytu i zapisu wybranych kolumn harmonogramów",  
                                new[] {
                                        new TestStepFunc(_sG, 651, "Selektywny odczyt harmonogramów", "Sprawdzanie czy urządzenie odczyta wybrane kolumny harmonogramów", null, scheduleTestPlan.SelectiveReadTest),
                                        new TestStepFunc(_sG, 652, "Weryfikacja selektywnego odczytu harmonogramów", "Sprawdzanie czy odczytane harmonogramy są zgodne z protokołem", null, scheduleTestPlan.VerifySelectiveReadTest),
                                        new TestStepFunc(_sG, 653, "Selektywne ustawienie harmonogramów w zmienionej kolejności", "Sprawdzanie czy urządzenie ustawi wybrane wartości w harmonogramie gdy kolumny są nie pokolei", null, scheduleTestPlan.SelectiveSetupTest), 
                                        new TestStepFunc(_sG, 654, "Weryfikacja selektywnego odczytu harmonogramów w poprawnej kolejności", "Sprawdzanie czy odczytane wartości są zgodne z ustawionymi", null, scheduleTestPlan.VerifySelectiveReadTestInOrder),
                                        new TestStepFunc(_sG, 655, "Weryfikacja selektywnego odczytu harmonogramów w zmienionej kolejności", "Sprawdzanie czy odczytane wartości w zmienionej kolejności są zgodne z ustawionymi", null, scheduleTestPlan.VerifySelectiveReadTestInChangedOrder), 
                                        new TestStepFunc(_sG, 656, "Przywrócenie harmonogramów", "Przywrócenie listy harmonogramów odczytanych w pkt 1.", null, scheduleTestPlan.BringBackScheduleTest),
                                }),
                            
                        }),
                    new TestGroup("Testy manualne", "Testy wymagające ręcznego wykonania",
                        new ITestElement[]
                        {
                            new ManualTest(_sG, 123, "Test manualny 1", "Test manualny polega na tym, że do momentu kliknięcia przycisku Stop rejestruje wszystkie informacje, na końcu użytkownik samodzielnie określa rezultat testu dodając również opcjonalny komentarz."),
                            new ManualTest(_sG, 124, "Test manualny 2", "Test manualny polega na tym, że do momentu kliknięcia przycisku Stop rejestruje wszystkie informacje, na końcu użytkownik samodzielnie określa rezultat testu dodając również opcjonalny komentarz."),
                            new ManualTest(_sG, 125, "Test manualny 3", "Test manualny polega na tym, że do momentu kliknięcia przycisku Stop rejestruje wszystkie informacje, na końcu użytkownik samodzielnie określa rezultat testu dodając również opcjonalny komentarz."),
                        }),
                }
                );
        }

        /// <summary>
        /// Set only by the constructor, so the tree returned here is the same object that Clear
        /// walks.
        /// </summary>
        public TestGroup AllTests { get; private set; }

        /// <summary>
        /// Returns what TestGroup.GetAll collects from the root, copied into a new array on every
        /// call. The element type is TestModel, so TestGroup nodes are not in the result.
        /// </summary>
        public TestModel[] GetFlattenTests()
        {
            return AllTests.GetAll().ToArray();
        }

        public void Clear()
        {
            // Resets results across the whole tree by recursion from the root. The tests stay in
            // the tree; only ClearTest is called on them.
            ClearGroup(AllTests);
        }

        /// <summary>
        /// Depth-first: a nested TestGroup is walked completely before its next sibling. The
        /// recursion is as deep as the nesting, three calls here for root, Meachanizmy and
        /// Harmonogramy.
        /// </summary>
        private void ClearGroup(TestGroup tg)
        {
            foreach (var item in tg.Elements)
            {
                // Groups are checked before models. An element that is neither is skipped, and an
                // empty group such as the object-layer one returns at once.
                if (item is TestGroup)
                    ClearGroup(item as TestGroup);
                else if (item is TestModel)
                    (item as TestModel).ClearTest();
            }
        }
    }
}
