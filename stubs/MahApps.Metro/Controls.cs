// Stand-in for MahApps.Metro: the window and the busy ring that PATLite uses, as plain WPF
// controls, under MahApps' XAML namespace.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>A plain window.</summary>
    public class MetroWindow : Window
    {
    }

    /// <summary>A busy indicator: an endless progress bar.</summary>
    public class ProgressRing : ProgressBar
    {
        public ProgressRing()
        {
            IsIndeterminate = true;
        }
    }
}
