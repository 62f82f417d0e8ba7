/*
 * Lets the user pick the output folder with a folder browser dialog, shows the chosen path and
 * saves it in GeneralSettings.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using PATLite.Model;

namespace PATLite.View.Controls
{
    /// <summary>
    /// Interaction logic for DirectorySelectionControl.xaml
    /// </summary>
    public partial class DirectorySelectionControl : System.Windows.Controls.UserControl, ILanguageResourcesTarget
    {
        #region Constructor

        public DirectorySelectionControl()
        {
            InitializeComponent();
            ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
            // Shows the stored path as is, even if that folder no longer exists.
            directoryLabelTextBlock.Text = GeneralSettings.Default.OutputDirectoryPath;
        }

        #endregion        

        #region ILanguageResourcesTarget Members

        public void ReloadLanguageResources(string languageString)
        {
            browseDirectoryButton.Content = App.LanguageResources.ReadString(
                "DirectorySelectionControl",
                "BrowseDirectoryButtonContent",
                "LangValueNotFound");
        }

        #endregion

        #region Private Members

        private void OnBrowseButtonClick(object sender, RoutedEventArgs e)
        {
            using FolderBrowserDialog folderToDownload = new FolderBrowserDialog();

            // The dialog opens on the stored folder only if it still exists; otherwise it keeps
            // its own starting folder.
            if (Directory.Exists(GeneralSettings.Default.OutputDirectoryPath))
            {
                folderToDownload.SelectedPath = GeneralSettings.Default.OutputDirectoryPath;
            }

            var result = folderToDownload.ShowDialog();

            // Cancelling leaves both the label and the stored setting untouched. On OK the setting
            // is saved at once.
            if (result == DialogResult.OK)
            {
                directoryLabelTextBlock.Text = folderToDownload.SelectedPath;
                GeneralSettings.Default.OutputDirectoryPath = folderToDownload.SelectedPath;
                GeneralSettings.Default.Save();
            }
        }

        #endregion
    }
}
