using System.Windows.Controls;
using PATLite.Model;
using DictionaryHandlers = PATLite.Model.DictionaryHandlers;
using System.Linq;

namespace PATLite.View.Controls
{
    /// <summary>
    /// Interaction logic for InspectorSelectionControl.xaml
    /// </summary>
    public partial class InspectorSelectionControl : UserControl, ILanguageResourcesTarget
    {
        private ViewModel.XmlDictionaryViewModel _viewModel;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public InspectorSelectionControl(ViewModel.XmlDictionaryViewModel viewModel)
        {
            InitializeComponent();
            ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
            _viewModel = viewModel;
            DataContext = _viewModel.Dictionary;
            LoadPreviousResources();
        }

        /// <summary>
        /// Pobiera aktualny element wybrany przez użytkownika lub stworzony ręcznie
        /// </summary>
        public DictionaryHandlers.InspectorDictionaryEntry CurrentItem
        {
            get
            {
                var item = (DictionaryHandlers.InspectorDictionaryEntry)identificatorComboBox.SelectedItem;

                // Nieudana próba wybrania z listy (ręczne wprowadzenie w textboxie) - stworzymy nowy element
                if (item == null && !string.IsNullOrEmpty(identificatorComboBox.Text))
                {
                    item = new DictionaryHandlers.InspectorDictionaryEntry();
                    item.Identificator = identificatorComboBox.Text;
                    item.InspectorName = inspectorNameTextBox.Text;
                    item.Priviliges = priviligesTextBox.Text;
                }

                return item;
            }
        }

        #region ILanguageResourcesTarget Members

        public void ReloadLanguageResources(string languageString)
        {
            identificatorLabel.Content = App.LanguageResources.ReadString("InspectorSelectionControl", "IdentificatorLabelContent", "LangDataNotFound");
            inspectorNameLabel.Content = App.LanguageResources.ReadString("InspectorSelectionControl", "InspectorNameLabelContent", "LangDataNotFound");
            priviligesLabel.Content = App.LanguageResources.ReadString("InspectorSelectionControl", "PriviligesLabelContent", "LangDataNotFound");
        }

        #endregion

        private void LoadPreviousResources()
        {
            if (string.IsNullOrEmpty(GeneralSettings.Default.LastSelectedInspectorIdentificator)) return;
            identificatorComboBox.SelectedItem =
                (from inspectors in _viewModel.Dictionary.Inspectors
                 where inspectors.Identificator == GeneralSettings.Default.LastSelectedInspectorIdentificator
                 select inspectors).FirstOrDefault();
        }
    }
}
