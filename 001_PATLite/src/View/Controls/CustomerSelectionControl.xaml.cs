/*
 * Form for a customer's details whose data context is the view model's dictionary. CurrentItem
 * returns the customer chosen there, or failing that a new entry built from the five text boxes.
 */
using System.Windows.Controls;
using PATLite.Model;
using DictionaryHandlers = PATLite.Model.DictionaryHandlers;

namespace PATLite.View.Controls
{
    /// <summary>
    /// Interaction logic for CustomerSelectionControl.xaml
    /// </summary>
    public partial class CustomerSelectionControl : UserControl, ILanguageResourcesTarget
    {
        private ViewModel.XmlDictionaryViewModel _viewModel;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public CustomerSelectionControl(ViewModel.XmlDictionaryViewModel viewModel)
        {
            // Must run before ReloadLanguageResources, which writes to the labels this creates.
            InitializeComponent();
            _viewModel = viewModel;
            ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
            // CurrentItem casts this context to DataDictionary, so it must stay the view model's
            // Dictionary.
            DataContext = _viewModel.Dictionary;
        }

        /// <summary>
        /// Pobiera aktualny element wybrany przez użytkownika lub stworzony ręcznie
        /// </summary>
        public DictionaryHandlers.ClientDictionaryEntry CurrentItem
        {
            get
            {
                // The selected customer comes from the bound dictionary rather than from a
                // control.
                var item = ((DictionaryHandlers.DataDictionary)DataContext).Customer;

                // Nieudana próba wybrania z listy (ręczne wprowadzenie w textboxie) - stworzymy nowy element
                if (item == null && !string.IsNullOrEmpty(identificatorTextBox.Text))
                {
                    // The new entry is not added to the dictionary here. With no selection and an
                    // empty identificator box the getter returns null, even if other boxes hold
                    // text.
                    item = new DictionaryHandlers.ClientDictionaryEntry();
                    item.Identificator = identificatorTextBox.Text;
                    item.PostalCode = postalCodeTextBox.Text;
                    item.ClientName = clientNameTextBox.Text;
                    item.Address = addressTextBox.Text;
                    item.City = cityTextBox.Text;
                }

                return item;
            }
        }

        #region ILanguageResourcesTarget Members

        public void ReloadLanguageResources(string language)
        {
            // Each label gets "LangValueNotFound" as the default value passed for its key.
            identificatorLabel.Content = App.LanguageResources.ReadString("CustomerSelectionControl", "IdentificatorLabelContent", "LangValueNotFound");
            clientNameLabel.Content = App.LanguageResources.ReadString("CustomerSelectionControl", "ClientNameLabelContent", "LangValueNotFound");
            addressLabel.Content = App.LanguageResources.ReadString("CustomerSelectionControl", "AddressLabelContent", "LangValueNotFound");
            postalCodeLabel.Content = App.LanguageResources.ReadString("CustomerSelectionControl", "PostalCodeLabelContent", "LangValueNotFound");
            cityLabel.Content = App.LanguageResources.ReadString("CustomerSelectionControl", "CityLabelContent", "LangValueNotFound");            
        }

        #endregion
    }
}
