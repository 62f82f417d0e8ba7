/*
 * Edits the description of one test, bound to the shared test description view model, and adds it
 * to the browse results on confirm. Row buttons toggle a record's evaluation, and the add and
 * delete buttons grow or shrink the list of examined records. Confirm goes back to the previous
 * page, which is the results page when the page was opened through its add test button.
 */
using System.Windows;
using System.Windows.Controls;
using PATLite.Model;
using PATLite.Model.ResultsHandlers;
using PATLite.ViewModel;
using PATLite.Model.PrintDocument;

namespace PATLite.View
{
  /// <summary>
  /// Interaction logic for TestDescriptionPage.xaml
  /// </summary>
  public partial class TestDescriptionPage : Page, ILanguageResourcesTarget
  {
    private AppViewModel _appViewModel;

    public TestDescriptionPage(AppViewModel viewModel)
    {
      InitializeComponent();

      _appViewModel = viewModel;

      // Binds the grid to the description object held by the shared view model, so edits go
      // straight into that object.
      testDescriptionGrid.DataContext = _appViewModel.TestDescriptionViewModel.TestDescription;
      ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
    }

    public void ReloadLanguageResources(string languageString)
    {
      deviceNameLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "DeviceNameLabelContent", "LangDataNotFound");
      serialNumberLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "SerialNumberLabelContent", "LangDataNotFound");
      normLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "NormLabelContent", "LangDataNotFound");
      deviceTypeLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "DeviceTypeLabelContent", "LangDataNotFound");
      protectionClassLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "ProtectionClassLabelContent", "LangDataNotFound");

      manufacturerLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "ManufacturerLabelContent", "LangDataNotFound");
      testDateLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "TestDateLabelContent", "LangDataNotFound");
      testTimeLabel.Content = App.LanguageResources.ReadString("TestDescriptionPage", "TestTimeLabelContent", "LangDataNotFound");

      examinedGroupBox.Header = App.LanguageResources.ReadString("TestDescriptionPage", "ExaminedGroupBoxHeader", "LangDataNotFound");
      addRecordButton.Content = App.LanguageResources.ReadString("TestDescriptionPage", "AddRecordButtonContent", "LangDataNotFound");
      deleteRecordButton.Content = App.LanguageResources.ReadString("TestDescriptionPage", "DeleteRecordButtonContent", "LangDataNotFound");

      testInformationGroupBox.Header = App.LanguageResources.ReadString("TestDescriptionPage", "TestInformationGroupBoxHeader", "LangDataNotFound");

      confirmButton.Content = App.LanguageResources.ReadString("TestDescriptionPage", "ConfirmButtonContent", "LangDataNotFound");
    }

    /// <summary>
    /// Acts only when the sender is a Button whose data context is an ExaminedRecord, that is a
    /// button inside a record row. Negative becomes Positive, and any other value, Positive
    /// included, becomes Negative.
    /// </summary>
    private void OnEvaluationButtonClick(object sender, RoutedEventArgs e)
    {
      if (sender != null)
      {
        if (sender is Button)
        {
          if (((Button)sender).DataContext is ExaminedRecord) //check for row
          {
            ExaminedRecord examinedRecord = (ExaminedRecord)((Button)sender).DataContext;
            if (examinedRecord.Evaluation == EvaluationHandler.ResultTypes.Negative)
              examinedRecord.Evaluation = EvaluationHandler.ResultTypes.Positive;
            else
              examinedRecord.Evaluation = EvaluationHandler.ResultTypes.Negative;
          }
        }
      }
    }

    /// <summary>
    /// Always removes the last record, whichever row is selected.
    /// </summary>
    private void OnDeleteRecordButtonClick(object sender, RoutedEventArgs e)
    {
      _appViewModel.TestDescriptionViewModel.TestDescription.RemoveLastExaminedRecord();
    }

    private void OnAddRecordButtonClick(object sender, RoutedEventArgs e)
    {
      _appViewModel.TestDescriptionViewModel.TestDescription.AddEmptyExaminedRecord();
    }

    /// <summary>
    /// Adds the description to the results shown on the browse page, then goes back in navigation
    /// history instead of creating a new results page.
    /// </summary>
    private void OnConfirmButtonClick(object sender, RoutedEventArgs e)
    {
      _appViewModel.BrowseResultsViewModel.BrowseResults.AddTestDescription(_appViewModel.TestDescriptionViewModel.TestDescription);

      NavigationService.GoBack();
    }
  }
}
