/*
 * Flattens a TestGroup tree into its leaf TestModel instances by depth-first recursion into nested
 * groups, keeping element order; elements that are neither kind are skipped.
 */
using System.Collections.Generic;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests
{
    public static class Testelpers
    {
        public static List<TestModel> GetAll(this TestGroup tGroup)
        {
            var res = new List<TestModel>();
            foreach (ITestElement itEl in tGroup.Elements)
            {
                if (itEl is TestModel)
                {
                    res.Add(itEl as TestModel);
                }
                else if (itEl is TestGroup)
                {
                    res.AddRange(((itEl as TestGroup).GetAll()));
                }
            }
            return res;
        }
    }
}
