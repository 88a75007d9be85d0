using System.Windows;
using System.Windows.Controls;

namespace MiniDtu_Pro.Component
{
    /// <summary>
    /// Attached property that shows a watermark TextBlock in a TextBox template while the box is
    /// empty and unfocused.
    /// </summary>
    public static class WatermarkHelper
    {
        // 附加属性
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.RegisterAttached(
                "Watermark",
                typeof(string),
                typeof(WatermarkHelper),
                new PropertyMetadata(string.Empty, OnWatermarkChanged));

        /// <summary>
        /// Setting this runs OnWatermarkChanged, which subscribes the TextBox to its events.
        /// </summary>
        public static void SetWatermark(DependencyObject obj, string value)
            => obj.SetValue(WatermarkProperty, value);

        public static string GetWatermark(DependencyObject obj)
            => (string)obj.GetValue(WatermarkProperty);


        /// <summary>
        /// Handlers are added on every change, so each new watermark value adds another four
        /// subscriptions; none are removed. Elements that are not a TextBox are ignored.
        /// </summary>
        private static void OnWatermarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox textBox)
            {
                // Sets the state at once, without waiting for the first text or focus event; a box
                // whose template is not applied yet gets it when loaded.
                UpdateWatermarkVisibility(textBox);
                textBox.Loaded += (s, args) => UpdateWatermarkVisibility(textBox);
                textBox.TextChanged += (s, args) => UpdateWatermarkVisibility(textBox);
                textBox.GotFocus += (s, args) => UpdateWatermarkVisibility(textBox);
                textBox.LostFocus += (s, args) => UpdateWatermarkVisibility(textBox);
            }
        }

        /// <summary>
        /// The template must contain a TextBlock named PART_Watermark, or nothing happens, as before
        /// the template is applied.
        /// </summary>
        private static void UpdateWatermarkVisibility(TextBox textBox)
        {
            var watermark = textBox.Template?.FindName("PART_Watermark", textBox) as TextBlock;
            if (watermark != null)
            {
                // Shows the watermark only when the text is null or empty and the box has no
                // focus; for example, typing one character hides it.
                watermark.Visibility = string.IsNullOrEmpty(textBox.Text) && !textBox.IsFocused
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }
    }
}
