/*
 * Shows measurement results in a data grid bound to the shared results table of the app view
 * model, and lets the user load, save or print them, or add a test. On Loaded the table is filled
 * from either the temp results file or the last saved file, depending on the flag passed at
 * construction. Loading a file by hand clears that flag, so later page loads and the save and
 * print pages treat the data as saved. Grid columns are generated from the table, titled from
 * language data, and shown or hidden by each column's visibility property or by its data.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PATLite.Model;
using PATLite.Model.ResultsHandlers;
using PATLite.ViewModel;
using PATLite.Resources.ExternalHandlers;

namespace PATLite.View
{
  /// <summary>
  /// Interaction logic for BrowseResultsPage.xaml
  /// </summary>
  public partial class BrowseResultsPage : Page, ILanguageResourcesTarget
  {
    /// <summary>
    /// Shared view model; its results table is what the grid shows and what every file load
    /// replaces.
    /// </summary>
    private AppViewModel _appViewModel;
    /// <summary>
    /// True: the page loads the temp file on its first Loaded. False: it loads the last saved file,
    /// but only into an empty table. Cleared after a file is loaded by hand.
    /// </summary>
    private bool _isNewResult;
    /// <summary>
    /// Set once the temp file has been read, so this page instance reads the temp file at most
    /// once.
    /// </summary>
    private bool _isTempFileLoaded;

    public BrowseResultsPage(AppViewModel appViewModel, bool isNewResult)
    {
      InitializeComponent();

      _appViewModel = appViewModel;
      _isNewResult = isNewResult;

      using (this.Dispatcher.DisableProcessing())
      {
        this.browseResultsGrid.DataContext = _appViewModel.BrowseResultsViewModel.BrowseResults;
      }

      this.ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);

      // The grid shows no blank row for typing entries by hand; new rows come through the add test
      // button.
      this.dataGrid.CanUserAddRows = false;
    }

    /// <summary>
    /// Sets the four button captions from the page's language section; the argument is not read.
    /// </summary>
    public void ReloadLanguageResources(string languageString)
    {
      loadResultsButton.Content = App.LanguageResources.ReadString("BrowseResultsPage", "LoadResultsButtonContent", "LangDataNotFound");
      saveResultsAsButton.Content = App.LanguageResources.ReadString("BrowseResultsPage", "SaveResultsAsButtonContent", "LangDataNotFound");
      printResultsButton.Content = App.LanguageResources.ReadString("BrowseResultsPage", "PrintResultsButtonContent", "LangDataNotFound");
      addTestButton.Content = App.LanguageResources.ReadString("BrowseResultsPage", "AddTestButtonContent", "LangDataNotFound");
    }

    private void OnPageLoaded(object sender, RoutedEventArgs e)
    {
      //check if we have not parsed any data yet, but there exists a temp xml
      try
      {
        // No handler is attached to its parser error event here; any exception from reading or
        // parsing is logged by the catch below and the table keeps its rows.
        ResultsProcessor resultProcessor = new ResultsProcessor();

        if (this._isNewResult)
        {
          // For a new result, the temp file replaces the table even if it already has rows, once:
          // when the page shows again, rows added since stay.
          string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\PATResultsTemp.xml";
          if (!_isTempFileLoaded && File.Exists(filePath))
          {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external resources that the XML refers to are not fetched while
            // loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(filePath);
            _appViewModel.BrowseResultsViewModel.BrowseResults.Table = resultProcessor.GetTableFromXml(xmlDocument);
            _isTempFileLoaded = true;
          }
        }
        else
        {
          // Only an empty table is filled, so rows already shown are not overwritten; a stored
          // path whose file no longer exists is skipped without notice.
          if (_appViewModel.BrowseResultsViewModel.BrowseResults.Table.Rows.Count <= 0 && !String.IsNullOrEmpty(GeneralSettings.Default.LastSavedFullFilePath))
          {
            if (File.Exists(GeneralSettings.Default.LastSavedFullFilePath))
            {
              XmlDocument xmlDocument = new XmlDocument();
              xmlDocument.XmlResolver = null;
              xmlDocument.Load(GeneralSettings.Default.LastSavedFullFilePath);
              _appViewModel.BrowseResultsViewModel.BrowseResults.Table = resultProcessor.GetTableFromXml(xmlDocument);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.LogError(ex);
      }
    }

    private void OnParserErrorEventHandler(object sender, EventArgs e)
    {
      string title = App.LanguageResources.ReadString("BrowseResultsPage", "WarningMessageBoxTitle", "LangDataNotFound");
      string text = App.LanguageResources.ReadString("BrowseResultsPage", "WarningMessageBoxText", "LangDataNotFound");
      NotificationBox notificationBox = new NotificationBox(title, text);
      notificationBox.ShowDialog();
    }

    private void ShowFileNotValidNotification()
    {
      string title = App.LanguageResources.ReadString("BrowseResultsPage", "FileNotValidNotificationTitle", "LangDataNotFound");
      string text = App.LanguageResources.ReadString("BrowseResultsPage", "FileNotValidNotificationText", "LangDataNotFound");
      NotificationBox notificationBox = new NotificationBox(title, text);
      notificationBox.ShowDialog();
    }

    private void OnDataGridAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
    {
      try
      {
        // The column name is looked up as a value in the language data, and the /w/ and /m/
        // markers are stripped from the text found before it becomes the header.
        string readValue = App.LanguageResources.ReadStringFromValue("N00", e.PropertyName.ToString(), "symbol", "LangValueNotFound");
        readValue = readValue.Replace("/w/", string.Empty);
        readValue = readValue.Replace("/m/", string.Empty);

        e.Column.Header = readValue;

        //visibility
        //check values
        ItemCollection dataGridItems = ((DataGrid)sender).Items;
        bool hasAnyValues = false;
        // Stops at the first row with a non-empty cell in this column; the result is used only
        // when the visibility property decides nothing.
        foreach (DataRowView dataRowView in dataGridItems)
        {
          if (!string.IsNullOrEmpty(dataRowView[e.PropertyName.ToString()].ToString())) //visible
          {
            hasAnyValues = true;
            break;
          }
        }

        // The column's visibility property wins over the data: "visible" is tested before
        // "collapsed", and any other text falls back to the scan, e.g. a column blank in all three
        // rows is collapsed. A column with no such property throws here; the catch logs it, and
        // the column keeps its header and default visibility.
        string columnXmlKey = this._appViewModel.BrowseResultsViewModel.BrowseResults.Table.Columns[e.PropertyName].ExtendedProperties["visibility"].ToString();
        if (columnXmlKey.Contains("visible"))
        {
          e.Column.Visibility = Visibility.Visible;
        }
        else if (columnXmlKey.Contains("collapsed"))
        {
          e.Column.Visibility = Visibility.Collapsed;
        }
        else
        {
          e.Column.Visibility = hasAnyValues ? Visibility.Visible : Visibility.Collapsed;
        }

        //hide calculated
        if (e.PropertyName.Contains("POM_MW") ||
            e.PropertyName.Contains("POM_GW") ||
            e.PropertyName.Contains("POM_TF") ||
            e.PropertyName.Contains("POM_WO"))
        {
          e.Column.IsReadOnly = true;
        }
      }
      catch (Exception ex)
      {
        Logger.LogError(ex);
      }
    }

    /// <summary>
    /// Lets the user pick one XML file and, if it loads, replaces the table with it and stores it
    /// as the last saved file.
    /// </summary>
    private void OnLoadResultsButtonClick(object sender, RoutedEventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.DefaultExt = ".xml";
      dlg.Filter = "Xml(*.xml)|*.xml";
      dlg.InitialDirectory = GeneralSettings.Default.OutputDirectoryPath;
      dlg.Multiselect = false;

      bool? result = dlg.ShowDialog();

      if (result == true)
      {
        if (System.IO.File.Exists(dlg.FileName) == true)
        {
          ResultsProcessor resultProcessor = new ResultsProcessor();
          // Parser errors reported during this load show a warning box; an exception while loading
          // or parsing shows the file-not-valid box before the table or settings change.
          resultProcessor.ParserErrorEventHandler += OnParserErrorEventHandler;
          try
          {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(dlg.FileName);
            _appViewModel.BrowseResultsViewModel.BrowseResults.Table = resultProcessor.GetTableFromXml(xmlDocument);

            // Stored so that a later page load without a new result can read this file again.
            GeneralSettings.Default.LastSavedFullFilePath = dlg.FileName;
            GeneralSettings.Default.Save();

            // From now on Loaded takes the last-saved branch, and the save and print pages receive
            // false.
            _isNewResult = false;
          }
          catch (Exception)
          {
            ShowFileNotValidNotification();
          }
        }
      }
    }

    /// <summary>
    /// Save and print open the same settings page in different modes, passing the selected grid
    /// rows and whether the data is still a new result.
    /// </summary>
    private void OnSaveResultsAsButtonClick(object sender, RoutedEventArgs e)
    {
      NavigationService.Navigate(new ResultsFinalSettings(_appViewModel, ResultsFinalSettings.Mode.Save, dataGrid.SelectedItems, _isNewResult));
    }

    private void OnPrintResultsButtonClick(object sender, RoutedEventArgs e)
    {
      NavigationService.Navigate(new ResultsFinalSettings(_appViewModel, ResultsFinalSettings.Mode.Print, dataGrid.SelectedItems, _isNewResult));
    }

    /// <summary>
    /// The description page adds its test to the shared results and then navigates back to this
    /// page.
    /// </summary>
    private void OnAddTestButtonClick(object sender, RoutedEventArgs e)
    {
      NavigationService.Navigate(new TestDescriptionPage(_appViewModel));
    }
  }
}
