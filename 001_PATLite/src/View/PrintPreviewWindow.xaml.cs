/*
 * A preview window that builds a fixed document with one page for each selected data row and
 * prints it on request. Each page is sized to the default print dialog's printable area and holds
 * a PageDocumentElement centred in a Frame. The print command turns IsPrintable on for every
 * element before the dialog opens and turns it off again afterwards, so the preview and the
 * printed output can differ.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using MahApps.Metro.Controls;
using System.Collections;
using System.Data;
using PATLite.ViewModel;
using PATLite.Model.DictionaryHandlers;
using PATLite.View.Controls;
using PATLite.View.PrintDocumentElements;

namespace PATLite.View
{
	/// <summary>
	/// Interaction logic for PrintPreviewWindow.xaml
	/// </summary>
	public partial class PrintPreviewWindow : MetroWindow
	{
		IList _selectedItems;
        FixedDocument _document;

		public ClientDictionaryEntry Client { get; set; }
		public ClientDictionaryEntry Customer { get; set; }
		public InspectorDictionaryEntry Inspector { get; set; }
		public MeterDictionaryEntry Meter { get; set; }

		public PrintPreviewWindow(AppViewModel viewModel, ClientDictionaryEntry client, ClientDictionaryEntry customer, InspectorDictionaryEntry inspector, MeterDictionaryEntry meter, IList selectedItems)
		{
			InitializeComponent();

			Client = client;
			Customer = customer;
			Inspector = inspector;
			Meter = meter;
			_selectedItems = selectedItems;

			// ApplyTemplate must run before FindName, because the find toolbar host exists only
			// once the viewer's template has been applied.
			documentViewer.ApplyTemplate();
			var findToolBarHost = (this.documentViewer.Template.FindName("PART_FindToolBarHost", this.documentViewer) as ContentControl);
			findToolBarHost.FontStyle = new FontStyle();

			_document = new FixedDocument();
			System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
			// The page size comes from a new PrintDialog, which means the default printable area,
			// and not from the printer the user picks later.
			_document.DocumentPaginator.PageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
			FixedPage page;
			Frame frame;
			PageContent pageContent;
			foreach (DataRowView dataItem in _selectedItems)
			{
				page = new FixedPage();
				page.Width = _document.DocumentPaginator.PageSize.Width;
				page.Height = _document.DocumentPaginator.PageSize.Height;
				frame = new Frame() { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
				// The element gets 80 units less than the page in each direction. For example, an
				// 816 by 1056 page gives 736 by 976, which leaves a 40-unit margin on each side
				// once the frame centres it.
				frame.Content = new PageDocumentElement(viewModel, Client, Customer, Inspector, Meter, dataItem, page.Width - 80, page.Height - 80);
				page.Children.Add(frame);
				pageContent = new PageContent();
				((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
				_document.Pages.Add(pageContent);
			}
			documentViewer.Document = _document;
		}

		private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			System.Windows.Controls.PrintDialog dialog = new System.Windows.Controls.PrintDialog();
			Application.Current.MainWindow = this;
			foreach (PageContent page in _document.Pages)
			{
				foreach (Frame frame in page.Child.Children)
				{
					PageDocumentElement ele = (PageDocumentElement)frame.Content;
					ele.IsPrintable = true;
				}
			}
			if (dialog.ShowDialog() == true)
			{
				dialog.PrintDocument(_document.DocumentPaginator, App.LanguageResources.ReadString("PrintDocumentPreview", "PrintDefaultName", "default"));
			}
			// This reset runs whether the user confirmed the dialog or cancelled it.
			foreach (PageContent page in _document.Pages)
			{
				foreach (Frame frame in page.Child.Children)
				{
					PageDocumentElement ele = (PageDocumentElement)frame.Content;
					ele.IsPrintable = false;
				}
			}
		}

	}
}
