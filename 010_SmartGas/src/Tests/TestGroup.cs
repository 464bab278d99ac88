/*
 * Composes test elements into a tree whose Result is computed from its children rather than
 * stored. The constructor subscribes to every child's PropertyChanged and re-raises only "Result",
 * so a change deep in nested groups bubbles up through each ancestor. Dispose removes these
 * subscriptions and disposes each child, so the group owns its elements. GroupTestResultsCount
 * tallies passed and failed leaf tests through the GetAll extension, which flattens nested groups.
 */
using EvmeLix;
using System;
using System.ComponentModel;
using System.Linq;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests
{
    public class TestGroup : NotificationBase, ITestElement
    {
        #region Konstruktor + metoda testowa

        public TestGroup(string name, string desc, ITestElement[] els)
        {
            Name = name;
            Description = desc;
            Elements = els;

            foreach (var ele in Elements)
            {
                ele.PropertyChanged += Item_PropertyChanged;
            }
        }

        /// <summary>
        /// Other property names are ignored. The group has no stored Result, so raising the
        /// notification prompts listeners to re-read the computed getter.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result")
            {
                OnPropertyChanged("Result");
            }
        }

        public void Dispose()
        {
            foreach (var ele in Elements)
            {
                ele.PropertyChanged -= Item_PropertyChanged;
                ele.Dispose();
            }
        }


        #endregion

        public ITestElement[] Elements { get; private set; }
        public string Description { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// The checks run in a fixed priority: all Success, then all Aborted, then any Working,
        /// then any Aborted or Failed (both give Failed), otherwise None. For [Success, Aborted]
        /// the result is Failed; for [Success, None] it is None. An empty Elements array gives
        /// Success, because All is true on empty input.
        /// </summary>
        public TestResultCode Result
        {
            get
            {
                #region Zwracanie stanu testu
                if (Elements.All(w => w.Result == TestResultCode.Success))
                {
                    return TestResultCode.Success;
                }

                if (Elements.All(w => w.Result == TestResultCode.Aborted))
                {
                    return TestResultCode.Aborted;
                }

                if (Elements.Any(w => w.Result == TestResultCode.Working))
                {
                    return TestResultCode.Working;
                }

                if (Elements.Any(w => w.Result == TestResultCode.Aborted))
                {
                    return TestResultCode.Failed;
                }

                if (Elements.Any(w => w.Result == TestResultCode.Failed))
                {
                    return TestResultCode.Failed;
                }

                return TestResultCode.None;
                #endregion
            }
        }
        /// <summary>
        /// Item1 counts successful tests and Item2 counts tests with any other result except None,
        /// so tests that have not run are left out of both.
        /// </summary>
        public Tuple<int, int> GroupTestResultsCount()
        {
            int good = 0;
            int bad = 0;

            foreach (var t in this.GetAll())
            {
                if (t.Result == TestResultCode.Success)
                {
                    good++;
                }
                else if (t.Result != TestResultCode.None)
                {
                    bad++;
                }
            }
            return new Tuple<int, int>(good, bad);
        }
    }
}
