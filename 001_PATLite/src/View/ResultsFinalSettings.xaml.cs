/*
 * A navigation page where the user picks the meter, inspector, client, customer and protocol
 * settings for a set of selected result rows, then either saves those rows as XML or opens a print
 * preview of them. The constructor loads the dictionary data and fills the customer from the
 * selected rows when the stored customer is entirely blank. It then hosts selection controls that
 * share one dictionary view model. The OK handler adds new client, inspector and meter entries,
 * saves the dictionary and branches on the mode. It navigates back after a completed save or after
 * the preview closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using PATLite.View.Controls;
using PATLite.ViewModel;
using System.Collections;
using System.Xml;
using PATLite.Model;
using Microsoft.Win32;
using PATLite.Model.ResultsHandlers;
using PATLite.Model.DictionaryHandlers;

namespace PATLite.View
{
	/// <summary>
	/// Interaction logic for ResultsFinalSettings.xaml
	/// </summary>
	public partial class ResultsFinalSettings : Page, ILanguageResourcesTarget
	{

		/// <summary>
		/// Fixed at construction and read only by the OK handler to choose between writing XML and
		/// showing the print preview.
		/// </summary>
		public enum Mode : int { Save, Print };

		AppViewModel _appViewModel;
        Mode _mode;
		IList _selectedItems;


		public ResultsFinalSettings(AppViewModel viewModel, Mode mode, IList selectedItems, bool isNewResult)
		{
			InitializeComponent();
            _selectedItems = selectedItems;
            _appViewModel = viewModel;
            _mode = mode;
			
			ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);

			// Must run before the customer check below, which reads Dictionary.Customer as it was
			// loaded here.
			_appViewModel.XmlDictionaryViewModel.LoadDictionaryInformationFromXml(isNewResult);

			ClientDictionaryEntry tmpCustomer = _appViewModel.XmlDictionaryViewModel.Dictionary.Customer;
			// The customer is taken from the selected rows only when all five of its fields are
			// null or empty. A single filled field keeps the stored customer.
			if (String.IsNullOrEmpty(tmpCustomer.Identificator) && String.IsNullOrEmpty(tmpCustomer.Address) &&
				String.IsNullOrEmpty(tmpCustomer.ClientName) && String.IsNullOrEmpty(tmpCustomer.PostalCode) &&
				String.IsNullOrEmpty(tmpCustomer.City))
			{
				RetrieveCustomerFromSelectedItems();
			}

			// Every selection control gets the same XmlDictionaryViewModel. OnOkButtonClick later
			// casts the group-box contents back to these exact types.
			protocolSettingsGroupBox.Content = new ProtocolSettingsSelectionControl(_appViewModel.XmlDictionaryViewModel);
			meterSettingsGroupBox.Content = new MeterSelectionControl(_appViewModel.XmlDictionaryViewModel);
			inspectorSettingsGroupBox.Content = new InspectorSelectionControl(_appViewModel.XmlDictionaryViewModel);
			clientSettingsGroupBox.Content = new ClientSelectionControl(_appViewModel.XmlDictionaryViewModel);
			customerSettingsGroupBox.Content = new CustomerSelectionControl(_appViewModel.XmlDictionaryViewModel);
			contractorSettingsGroupBox.Content = new ContractorControl(App.RegisteredFor);
		}

        private void RetrieveCustomerFromSelectedItems()
        {
            _appViewModel.XmlDictionaryViewModel.RetrieveCustomerInformation(_selectedItems);
        }

		public void ReloadLanguageResources(string language)
		{
			meterSettingsGroupBox.Header = App.LanguageResources.ReadString("ResultsFinalSettings", "MeterGroupBoxHeader", "LangDataNotFound");
			inspectorSettingsGroupBox.Header = App.LanguageResources.ReadString("ResultsFinalSettings", "InspectorGroupBoxHeader", "LangDataNotFound");
			clientSettingsGroupBox.Header = App.LanguageResources.ReadString("ResultsFinalSettings", "ClientGroupBoxHeader", "LangDataNotFound");
			customerSettingsGroupBox.Header = App.LanguageResources.ReadString("ResultsFinalSettings", "CustomerGroupBoxHeader", "LangDataNotFound");
			contractorSettingsGroupBox.Header = App.LanguageResources.ReadString("ResultsFinalSettings", "ContractorGroupBoxHeader", "LangDataNotFound");
			copyClientInformationButton.Content = App.LanguageResources.ReadString("ResultsFinalSettings", "CopyClientInformationButtonContent", "LangDataNotFound");
			okButton.Content = App.LanguageResources.ReadString("ResultsFinalSettings", "OkButtonContent", "LangDataNotFound");
		}

		private void OnOkButtonClick(object sender, RoutedEventArgs e)
		{
			
			ClientDictionaryEntry selectedClient = ((ClientSelectionControl)clientSettingsGroupBox.Content).CurrentItem;
			InspectorDictionaryEntry selectedInspector = ((InspectorSelectionControl)inspectorSettingsGroupBox.Content).CurrentItem;
			MeterDictionaryEntry selectedMeter = ((MeterSelectionControl)meterSettingsGroupBox.Content).CurrentItem;
			ClientDictionaryEntry selectedCustomer = ((CustomerSelectionControl)customerSettingsGroupBox.Content).CurrentItem;


			// A non-null selection is marked as selected only when AddToDictionary returns true. A
			// null client, inspector or meter is replaced by an empty entry so the later consumers
			// never receive null for them. The customer gets no such treatment and may stay null.
			if (selectedClient != null)
			{
				if (_appViewModel.XmlDictionaryViewModel.Dictionary.AddToDictionary(selectedClient))
				{
					_appViewModel.XmlDictionaryViewModel.SaveAsSelected(selectedClient);
				}
			}
			else
			{
				selectedClient = new ClientDictionaryEntry();
			}
			if (selectedInspector != null)
			{
				if (_appViewModel.XmlDictionaryViewModel.Dictionary.AddToDictionary(selectedInspector))
				{
					_appViewModel.XmlDictionaryViewModel.SaveAsSelected(selectedInspector);
				}
			}
			else
			{
				selectedInspector = new InspectorDictionaryEntry();
			}
			if (selectedMeter != null)
			{
				if (_appViewModel.XmlDictionaryViewModel.Dictionary.AddToDictionary(selectedMeter))
				{
					_appViewModel.XmlDictionaryViewModel.SaveAsSelected(selectedMeter);
				}
			}
			else
			{
				selectedMeter = new MeterDictionaryEntry();
			}

			// The dictionary is saved in both modes, before any dialog opens, even if the user
			// cancels later.
			_appViewModel.XmlDictionaryViewModel.SaveDictionary();

			if (_mode == Mode.Save)
			{
				// The order number and the reason of test come from the dictionary, not from the
				// selection controls.
				ResultsProcessor saveHandler = new ResultsProcessor
				{
					Client = selectedClient,
					Inspector = selectedInspector,
					Meter = selectedMeter,
					Customer = selectedCustomer,
					ProtocolOrderNumber = _appViewModel.XmlDictionaryViewModel.Dictionary.OrderNumber,
					ReasonOfMeasurements = _appViewModel.XmlDictionaryViewModel.Dictionary.ReasonOfTest
				};

				SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
				dlg.DefaultExt = ".xml";
				dlg.Filter = "Xml(.xml)|*.xml";

				if (dlg.ShowDialog() == true)
				{
					string filename = dlg.FileName;
					XmlDocument xmlDoc = saveHandler.SaveTableAsXml(_selectedItems);
					// If SaveTableAsXml returns null, the file is not written, no path is
					// remembered and the page stays open.
					if (xmlDoc != null)
					{
						xmlDoc.Save(filename);
						// The last saved path is stored in the application settings right after
						// the file is written.
						GeneralSettings.Default.LastSavedFullFilePath = filename;
						GeneralSettings.Default.Save();

						if (NavigationService.CanGoBack == true)
						{
							NavigationService.GoBack();
						}
					}
				}
			}
			else if (_mode == Mode.Print)
			{
				PrintPreviewWindow printProtocol = new PrintPreviewWindow(_appViewModel, selectedClient, selectedCustomer, selectedInspector, selectedMeter, _selectedItems)
				{
					Title = App.LanguageResources.ReadString("PrintPreviewWindow", "Title", "LangValueNotFound"),
					Icon = new BitmapImage(new Uri("pack://application:,,,/Resources/Images/PAT-L.ico"))
				};

				// ShowDialog blocks until the preview closes, so the navigation back happens only
				// after that.
				printProtocol.ShowDialog();

				if (NavigationService.CanGoBack == true)
				{
					NavigationService.GoBack();
				}
			}
		}

		/// <summary>
		/// Copies the five address fields of the selected client into the dictionary's customer,
		/// overwriting its values. With no client selected, nothing changes.
		/// </summary>
		private void OnCopyClientInformationButtonClick(object sender, RoutedEventArgs e)
		{
			ClientDictionaryEntry selectedClient = ((ClientSelectionControl)clientSettingsGroupBox.Content).CurrentItem;
			if (selectedClient == null)
			{
				return;
			}
			_appViewModel.XmlDictionaryViewModel.Dictionary.Customer.Identificator = selectedClient.Identificator;
			_appViewModel.XmlDictionaryViewModel.Dictionary.Customer.Address = selectedClient.Address;
			_appViewModel.XmlDictionaryViewModel.Dictionary.Customer.City = selectedClient.City;
			_appViewModel.XmlDictionaryViewModel.Dictionary.Customer.ClientName = selectedClient.ClientName;
			_appViewModel.XmlDictionaryViewModel.Dictionary.Customer.PostalCode = selectedClient.PostalCode;
		}

	}
}
