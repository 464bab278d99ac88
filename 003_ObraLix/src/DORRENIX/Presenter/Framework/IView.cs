/*
 * Declares the Initialize and Load events that a view must expose.
 */
using System;

namespace DORRENIX.Presenter.Framework
{
    public interface IView
    {
        event EventHandler Initialize;

        event EventHandler Load;
    }
}
