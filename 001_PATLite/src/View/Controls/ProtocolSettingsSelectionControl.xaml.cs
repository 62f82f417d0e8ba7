/*
 * Binds the main grid to the dictionary of the given view model. It fills the labels and the
 * measurement reason combo box from language data.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using PATLite.Model;
using PATLite.ViewModel;

namespace PATLite.View.Controls
{
  /// <summary>
  /// Interaction logic for ProtocolSettingsSelectionControl.xaml
  /// </summary>
  public partial class ProtocolSettingsSelectionControl : UserControl, ILanguageResourcesTarget
  {
    XmlDictionaryViewModel _viewModel;

    public ProtocolSettingsSelectionControl(XmlDictionaryViewModel viemModel)
    {
      InitializeComponent();

      _viewModel = viemModel;
      this.mainGrid.DataContext = _viewModel.Dictionary;

      this.ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
    }

    public void ReloadLanguageResources(string languageString)
    {
      this.orderNumberLabel.Content = App.LanguageResources.ReadString("ProtocolSettingsSelectionControl", "OrderNumberLabelContent", "LangValueNotFound");
      this.reasonOfMeasurementsLabel.Content = App.LanguageResources.ReadString("ProtocolSettingsSelectionControl", "ReasonOfMeasurementLabelContent", "LangValueNotFound");

      // A new list of the two localized reasons is built on each reload, so the combo box follows
      // the current language; a missing entry becomes an empty item.
      List<string> reasonOfMeasurements = new List<string>();
      reasonOfMeasurements.Add(App.LanguageResources.ReadString("ProtocolSettingsSelectionControl", "ReasonOfMeasurement1", ""));
      reasonOfMeasurements.Add(App.LanguageResources.ReadString("ProtocolSettingsSelectionControl", "ReasonOfMeasurement2", ""));
           
      this.reasonOfMeasurementsComboBox.ItemsSource = reasonOfMeasurements;

      if (reasonOfMeasurements.Count > 0)
      {
          _viewModel.Dictionary.ReasonOfTest = _viewModel.Dictionary.ReasonOfTest;
      }



    }
  }
}
