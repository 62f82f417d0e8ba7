// Test-side stand-in for WPF's System.Windows.MessageBox, which PATLite's Logger calls and which
// cannot load here: Show only records the text.
using System.Collections.Generic;

namespace System.Windows
{
    public static class MessageBox
    {
        public static readonly List<string> Texts = new List<string>();

        public static void Show(string text)
        {
            Texts.Add(text);
        }
    }
}
