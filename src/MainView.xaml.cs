/*
 * Main window; its constructor only loads the layout defined in its XAML markup.
 */
using System.Windows;

namespace RalreLio
{
    /// <summary>
    /// MainView
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
