using System;
using System.Windows.Input;

namespace RalreLio.Utils
{
    /// <summary>
    /// Shows the given cursor over the whole application until disposed.
    /// </summary>
    public class OverrideCursor : IDisposable
    {
        private readonly Cursor previous;

        public OverrideCursor(Cursor cursor)
        {
            previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = cursor;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = previous;
        }
    }
}
