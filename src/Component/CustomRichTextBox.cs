using System.Windows;
using System.Windows.Controls;

namespace MiniDtu_Pro.Component
{
    /// <summary>
    /// Adds nothing to RichTextBox; it only gives the control its own type name.
    /// </summary>
    public class CustomRichTextBox:RichTextBox
    {
        public CustomRichTextBox() : base()
        {

        }

    }
}
