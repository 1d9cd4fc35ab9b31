/*
 * Progress window with a cancel button. Clicking it sets IsCancelled, shows a cancelling message
 * and disables the button. The window does not close itself, so the running work must check
 * IsCancelled and stop on its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VelnoRia
{
    /// <summary>
    /// Interaction logic for ProgressBar.xaml
    /// </summary>
    public partial class ProgressBar : Window
    {
        protected Action EmptyDelegate = delegate() { };
        private bool m_isCancelled = false;

        public bool IsCancelled
        {
            get { return m_isCancelled; }
            private set { m_isCancelled = value; }
        }

        public ProgressBar()
        {
            InitializeComponent();
            m_isCancelled = false;
        }
        
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            m_isCancelled = true;

            this.ProgressTextBlock.Text = "Cancelling...";
            // Disabling the button stops further clicks from re-running this handler.
            this.CancelButton.IsEnabled = false;
        }
    }
}
