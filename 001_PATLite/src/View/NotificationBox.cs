using System.Windows;
using System.Windows.Controls;

namespace PATLite.View
{
    /// <summary>
    /// A small dialog that shows a title and a text, closed with its OK button.
    /// </summary>
    public class NotificationBox : Window
    {
        public NotificationBox(string title, string text)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Owner = Application.Current.MainWindow;

            StackPanel panel = new StackPanel() { Margin = new Thickness(20) };
            panel.Children.Add(new TextBlock() { Text = text, MaxWidth = 400, TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(new Button() { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 80, Margin = new Thickness(0, 20, 0, 0) });
            Content = panel;
        }
    }
}
