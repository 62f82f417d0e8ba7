/*
 * A settings page for keeping the meter, inspector and client dictionaries, which also hosts
 * contractor and directory-selection controls. The constructor sets the localized texts and hosts
 * selection controls that share the application's XmlDictionaryViewModel. The save button adds any
 * new selections to the dictionary and saves it, and the page does not navigate anywhere
 * afterwards.
 */
using PATLite.View.Controls;
using PATLite.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PATLite.View
{
	/// <summary>
	/// Interaction logic for SettingsPage.xaml
	/// </summary>
	public partial class SettingsPage : Page, Model.ILanguageResourcesTarget
	{
		AppViewModel _appViewModel;


		public SettingsPage(AppViewModel appViewModel)
		{
			InitializeComponent();

			_appViewModel = appViewModel;

			ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);

			meterSettingsGroupBox.Content = new MeterSelectionControl(_appViewModel.XmlDictionaryViewModel);
			inspectorSettingsGroupBox.Content = new InspectorSelectionControl(_appViewModel.XmlDictionaryViewModel);
			clientSettingsGroupBox.Content = new ClientSelectionControl(_appViewModel.XmlDictionaryViewModel);
			contractorSettingsGroupBox.Content = new ContractorControl(App.RegisteredFor);
			directorySelectionSettingsGroupBox.Content = new DirectorySelectionControl();
		}

		/// <summary>
		/// Reads every group-box header and the save button caption from the SettingsPage section
		/// of App.LanguageResources. The language argument is not read in the body.
		/// </summary>
		public void ReloadLanguageResources(string language)
		{
			meterSettingsGroupBox.Header = App.LanguageResources.ReadString("SettingsPage", "MeterGroupBoxHeader", "LangDataNotFound");
			inspectorSettingsGroupBox.Header = App.LanguageResources.ReadString("SettingsPage", "InspectorGroupBoxHeader", "LangDataNotFound");
			clientSettingsGroupBox.Header = App.LanguageResources.ReadString("SettingsPage", "ClientGroupBoxHeader", "LangDataNotFound");
			contractorSettingsGroupBox.Header = App.LanguageResources.ReadString("SettingsPage", "ContractorGroupBoxHeader", "LangDataNotFound");
			directorySelectionSettingsGroupBox.Header = App.LanguageResources.ReadString("SettingsPage", "DirectorySelectionGroupBoxHeader", "LangDataNotFound");
			saveButton.Content = App.LanguageResources.ReadString("SettingsPage", "SaveButtonContent", "LangDataNotFound");
		}

		private void OnSaveButtonClick(object sender, RoutedEventArgs e)
		{
			
            // These casts require the group boxes to still hold the controls set in the
            // constructor.
            Model.DictionaryHandlers.ClientDictionaryEntry selectedClient = ((ClientSelectionControl)clientSettingsGroupBox.Content).CurrentItem;
            Model.DictionaryHandlers.InspectorDictionaryEntry selectedInspector = ((InspectorSelectionControl)inspectorSettingsGroupBox.Content).CurrentItem;
            Model.DictionaryHandlers.MeterDictionaryEntry selectedMeter = ((MeterSelectionControl)meterSettingsGroupBox.Content).CurrentItem;


            // A null selection is skipped here, not replaced by an empty entry. When
            // AddToDictionary returns false, the entry is not marked as selected.
            if (selectedClient != null)
            {
                if (_appViewModel.XmlDictionaryViewModel.Dictionary.AddToDictionary(selectedClient))
                {
                    _appViewModel.XmlDictionaryViewModel.SaveAsSelected(selectedClient);
                }
            }

            if (selectedInspector != null)
            {
                if (_appViewModel.XmlDictionaryViewModel.Dictionary.AddToDictionary(selectedInspector))
                {
                    _appViewModel.XmlDictionaryViewModel.SaveAsSelected(selectedInspector);
                }
            }

            if (selectedMeter != null)
            {
                if (_appViewModel.XmlDictionaryViewModel.Dictionary.AddToDictionary(selectedMeter))
                {
                    _appViewModel.XmlDictionaryViewModel.SaveAsSelected(selectedMeter);
                }
            }

            // SaveDictionary runs on every click, even when no entry was added.
            _appViewModel.XmlDictionaryViewModel.SaveDictionary();


		}


	}
}
