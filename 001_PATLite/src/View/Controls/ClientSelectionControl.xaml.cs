/*
 * Lets the user pick a client from the dictionary in a combo box or type a new one, and restores
 * the client chosen last time. The control is bound to the dictionary of the view model passed in.
 * CurrentItem reads the choice back, and LoadPreviousResources selects the stored client once the
 * labels and data context are set.
 */
using System.Linq;
using System.Windows.Controls;
using PATLite.Model;
using PATLite.Model.DictionaryHandlers;
using PATLite.ViewModel;

namespace PATLite.View.Controls
{
  /// <summary>
  /// Interaction logic for ClientSelectionControl.xaml
  /// </summary>
  public partial class ClientSelectionControl : UserControl, ILanguageResourcesTarget
  {
    private XmlDictionaryViewModel _viewModel;

    public ClientSelectionControl(XmlDictionaryViewModel viewModel)
    {
      InitializeComponent();

      this._viewModel = viewModel;
      this.ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
      this.DataContext = _viewModel.Dictionary;

      this.LoadPreviousResources();
    }

    /// <summary>
    /// Returns the selected dictionary entry. If none is selected but an identifier is typed, it
    /// builds a fresh entry from the text boxes, which is not added to the dictionary. If neither
    /// holds, it returns null.
    /// </summary>
    public ClientDictionaryEntry CurrentItem
    {
      get
      {
        ClientDictionaryEntry entry = (ClientDictionaryEntry)this.identificatorComboBox.SelectedItem;
        if (entry == null)
        {
          if (!string.IsNullOrEmpty(this.identificatorComboBox.Text))
          {
            entry = new ClientDictionaryEntry();
            entry.Identificator = this.identificatorComboBox.Text;
            entry.NIP = this.NIPTextBox.Text;
            entry.PostalCode = this.postalCodeTextBox.Text;
            entry.ClientName = this.clientNameTextBox.Text;
            entry.Address = this.addressTextBox.Text;
            entry.City = this.cityTextBox.Text;
          }
        }

        return entry;
      }
    }

    /// <summary>
    /// The argument is not read; each label takes its text from the current language data.
    /// </summary>
    public void ReloadLanguageResources(string language)
    {
      this.identificatorLabel.Content = App.LanguageResources.ReadString("ClientSelectionControl", "IdentificatorLabelContent", "LangValueNotFound");
      this.clientNameLabel.Content = App.LanguageResources.ReadString("ClientSelectionControl", "ClientNameLabelContent", "LangValueNotFound");
      this.addressLabel.Content = App.LanguageResources.ReadString("ClientSelectionControl", "AddressLabelContent", "LangValueNotFound");
      this.NIPLabel.Content = App.LanguageResources.ReadString("ClientSelectionControl", "NIPLabelContent", "LangValueNotFound");
      this.postalCodeLabel.Content = App.LanguageResources.ReadString("ClientSelectionControl", "PostalCodeLabelContent", "LangValueNotFound");
      this.cityLabel.Content = App.LanguageResources.ReadString("ClientSelectionControl", "CityLabelContent", "LangValueNotFound");
    }

    /// <summary>
    /// Selects the first client whose identifier equals the stored one and sets the selection to
    /// null if none matches. An empty stored identifier leaves the selection untouched.
    /// </summary>
    private void LoadPreviousResources()
    {
      if (string.IsNullOrEmpty(GeneralSettings.Default.LastSelectedClientIdentificator))
        return;
   
      var lastSelectedResources = from elements in _viewModel.Dictionary.Clients
                                       where elements.Identificator == GeneralSettings.Default.LastSelectedClientIdentificator
                                       select elements;

      this.identificatorComboBox.SelectedItem = lastSelectedResources.FirstOrDefault();
    }
  }
}
