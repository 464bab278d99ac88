/*
 * Saves an array of test data and returns all stored entries.
 */
using SmartGas.Tests;
namespace SmartGas.WinForms.HelpersUC.Base
{
    public interface ITestDataRepository
    {
        void Save(TestData[] tData);
        TestData[] GetAll();
    }

}
