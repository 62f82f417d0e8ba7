/*
 * Shows the contractor text passed to the constructor in a text box.
 */
using System.Windows.Controls;
using PATLite.Model;

namespace PATLite.View.Controls
{
  /// <summary>
  /// Interaction logic for ContractorControl.xaml
  /// </summary>
  public partial class ContractorControl : UserControl, ILanguageResourcesTarget
  {
    public ContractorControl(string contractorInfo)
    {
      InitializeComponent();

      this.ReloadLanguageResources(GeneralSettings.Default.AplicationLanguage);
      contractorInformationTextBox.Text = contractorInfo;
    }

    /// <summary>
    /// Reloading languages changes nothing here, because the method has no body.
    /// </summary>
    public void ReloadLanguageResources(string languageString)
    {
    }
  }
}
