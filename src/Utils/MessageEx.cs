/*
 * Shows a modal error box whose text is the message, a blank line, then the detail.
 */
using System.Windows;

namespace RalreLio.Utils
{
    /// <summary>
    /// Message dialogs.
    /// </summary>
    public static class MessageEx
    {
        public static void ShowErrorDialog(string message, string detail)
        {
            MessageBox.Show(message + "\n\n" + detail, "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
