using System.Windows.Controls;
using PATLite.Model.DictionaryHandlers;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// The client and, under it, the customer of the protocol. A null entry shows an empty box.
    /// </summary>
    public class ClientCustomerDocumentElement : UserControl
    {
        public ClientCustomerDocumentElement(string clientText, ClientDictionaryEntry client, string customerText, ClientDictionaryEntry customer)
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(new TextRichValueDocumentElement(clientText, EntryText(client), true));
            panel.Children.Add(new TextRichValueDocumentElement(customerText, EntryText(customer), true));
            Content = panel;
        }

        private static string EntryText(ClientDictionaryEntry entry)
        {
            if (entry == null)
            {
                return string.Empty;
            }
            string text = entry.ClientName + "\n" + entry.Address + "\n" + entry.PostalCode + " " + entry.City;
            if (!string.IsNullOrEmpty(entry.NIP))
            {
                text += "\nNIP: " + entry.NIP;
            }
            return text;
        }
    }
}
