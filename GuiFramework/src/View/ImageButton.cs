/*
 * Defines a WPF button that exposes an image and a second command as bindable dependency
 * properties. Both properties are registered once, in the static constructor, and the button uses
 * its own default style, keyed by its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;


namespace GUI.View
{
    public class ImageButton : Button
    {
        public static readonly DependencyProperty ImageProperty;
        public static readonly DependencyProperty ImageButtonCommandProperty;
        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
        public ICommand ImageButtonCommand
        {
            get { return (ICommand)GetValue(ImageButtonCommandProperty); }
            set { SetValue(ImageButtonCommandProperty, value); }
        }
        static ImageButton()
        {
            ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));
            ImageButtonCommandProperty = DependencyProperty.Register("ImageButtonCommand", typeof(ICommand), typeof(ImageButton));
            // Lets the tooltip appear even while an ImageButton is disabled.
            ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(true));
            // Tells WPF to look up a style keyed by ImageButton instead of inheriting the default
            // Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }        
    }
}
