/*
 * A WPF page that collects two data folder paths and a result folder path, from folder dialogs,
 * typing or drag-and-drop, and runs an export. The main button builds a Config.csv path inside
 * each data folder and passes both, with the result folder text, to CSVUtils.ExportToWorkbook
 * under a wait cursor. Any exception is shown in an error dialog.
 */
using RalreLio.Utils;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalreLio.Pages
{
    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    public partial class MainPage : Page
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string dataConfig1, dataConfig2, filePath;
                // For example, "C:\data" gives "C:\data\Config.csv"; an empty text box gives just
                // "Config.csv", a path relative to the working directory.
                dataConfig1 = Path.Combine(DataFolderPath1TextBox.Text, "Config.csv");
                dataConfig2 = Path.Combine(DataFolderPath2TextBox.Text, "Config.csv");
                filePath = ResultFolderPathTextBox.Text;

                // The using block disposes the cursor override when the export returns or throws,
                // before the catch shows its dialog.
                using (var _ = new OverrideCursor(Cursors.Wait))
                {
                    CSVUtils.ExportToWorkbook(dataConfig1, dataConfig2, filePath);
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        private void SelectFolder1Button_Click(object sender, RoutedEventArgs e)
        {
            SelectFolder(DataFolderPath1TextBox);
        }

        private void SelectFolder2Button_Click(object sender, RoutedEventArgs e)
        {
            SelectFolder(DataFolderPath2TextBox);
        }

        private void SelectFolder3Button_Click(object sender, RoutedEventArgs e)
        {
            SelectFolder(ResultFolderPathTextBox);
        }

        private void SelectFolder(TextBox textBox)
        {
            var openFolderDialog = new OpenFolderDialog
            {
                Title = "フォルダを選択して下さい。",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
            };
            // ShowDialog returns a nullable bool, so only an explicit OK updates the text box;
            // cancelling leaves it unchanged.
            if (openFolderDialog.ShowDialog() == true) textBox.Text = openFolderDialog.FolderName;
        }

        private void OpenFolderButton_Click(object sender, RoutedEventArgs e)
        {
            // Explorer receives the result folder text as its argument, exactly as typed.
            System.Diagnostics.Process.Start("EXPLORER.EXE", ResultFolderPathTextBox.Text);
        }

        private void TextBox_PreviewDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            // Marking the preview event handled keeps the TextBox's built-in text drag handling
            // from replacing the Copy effect set here.
            e.Handled = true;
        }

        private void TextBox_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                    // When several items are dropped, only the first path is kept, whether it is a
                    // file or a folder.
                    string fileName = filenames[0];

                    (sender as TextBox).Text = fileName;
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }
    }
}
