/*
 * Form for choosing a meter from the dictionary's Meters list in a combo box, preselecting the
 * last identificator stored in GeneralSettings. CurrentItem returns the selected meter or a new
 * one built from typed text.
 */
using System.Windows.Controls;
using PATLite.Model;
using DictionaryHandlers = PATLite.Model.DictionaryHandlers;
using System.Linq;

namespace PATLite.View.Controls
{
    /// <summary>
    /// Interaction logic for MeterSelectionControl.xaml
    /// </summary>
    public partial class MeterSelectionControl : UserControl, ILanguageResourcesTarget
    {
        private ViewModel.XmlDictionaryViewModel _viewModel;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public MeterSelectionControl(ViewModel.XmlDictionaryViewModel viewModel)
        {
            InitializeComponent();
            // Can run before _viewModel is set because it only reads App.LanguageResources.
            ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
            _viewModel = viewModel;
            DataContext = _viewModel.Dictionary;
            // Must come after _viewModel and DataContext are assigned, since it queries
            // _viewModel.Dictionary.Meters.
            LoadPreviousResources();
        }

        /// <summary>
        /// Pobiera aktualny element wybrany przez użytkownika lub stworzony ręcznie
        /// </summary>
        public DictionaryHandlers.MeterDictionaryEntry CurrentItem
        {
            get
            {
                // Reads the combo box selection directly; the cast assumes its items are
                // MeterDictionaryEntry objects.
                var item = (DictionaryHandlers.MeterDictionaryEntry)identificatorComboBox.SelectedItem;

                // Nieudana próba wybrania z listy (ręczne wprowadzenie w textboxie) - stworzymy nowy element
                if (item == null && !string.IsNullOrEmpty(identificatorComboBox.Text))
                {
                    // Built only when nothing is selected but the combo box has typed text. Typing
                    // "M1" yields an entry with Identificator "M1" and the meter name box's text;
                    // with empty text the getter returns null.
                    item = new DictionaryHandlers.MeterDictionaryEntry();
                    item.Identificator = identificatorComboBox.Text;
                    item.MeterName = meterNameTextBox.Text;
                }

                return item;
            }
        }

        #region ILanguageResourcesTarget Members

        public void ReloadLanguageResources(string languageString)
        {
            // These labels default to "LangDataNotFound", not the "LangValueNotFound" used by the
            // other controls.
            identificatorLabel.Content = App.LanguageResources.ReadString(
                "MeterSelectionControl",
                "IdentificatorLabelContent",
                "LangDataNotFound");

            meterNameLabel.Content = App.LanguageResources.ReadString(
                "MeterSelectionControl",
                "MeterNameLabelContent",
                "LangDataNotFound");
        }

        #endregion

        private void LoadPreviousResources()
        {
            if (string.IsNullOrEmpty(GeneralSettings.Default.LastSelectedMeterIdentificator)) return;
            var selectedItem =
                (from meters in _viewModel.Dictionary.Meters
                 where meters.Identificator == GeneralSettings.Default.LastSelectedMeterIdentificator
                 select meters).FirstOrDefault();

            // If no meter matches, FirstOrDefault gives null and the combo box is left with no
            // selection.
            identificatorComboBox.SelectedItem = selectedItem;
            
        }
    }
}
