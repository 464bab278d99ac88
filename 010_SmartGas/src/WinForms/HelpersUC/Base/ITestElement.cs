/*
 * A named, described test item whose Result reports its TestResultCode, with change notification.
 */
using System;

namespace SmartGas.WinForms.HelpersUC.Base
{
    public interface ITestElement : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        String Name { get; }
        String Description { get; }
        TestResultCode Result { get; }
    }
}
