using System;

namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// A view model that asks for its window to be closed.
    /// </summary>
    public interface IClosable
    {
        event EventHandler CloseRequest;
    }
}
