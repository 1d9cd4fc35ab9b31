/*
 * Shows a two-button prompt whose caption, message and button labels come from the caller, and
 * records in Result which button closed it so the caller can read it once the window has closed.
 */
using System.Windows;

namespace VelnoRia
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        public enum ResultType { Button1_click, Button2_click, None };

        public CustomMessageBox(Window owner, string title, string message, string button1Text, string button2Text)
        {
            InitializeComponent();
            Title = title;
            Owner = owner;
            MessageText.Text = message;
            Button1.Content = button1Text;
            Button2.Content = button2Text;
            // Only the two button handlers change Result, so it stays None if the window is closed
            // any other way, such as from its title bar.
            Result = ResultType.None;
        }

        public ResultType Result { get; private set; }

        private void Button1_Click(object sender, RoutedEventArgs e)
        {
            Result = ResultType.Button1_click;
            this.Close();
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            Result = ResultType.Button2_click;
            this.Close();
        }
    }
}
