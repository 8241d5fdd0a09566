namespace EntryNet
{
    using System.Windows;
    using PrileTix;

    /// <summary>
    /// Shows the product, its version and copyright.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            textBlockProduct.Text = ApplicationAttributes.ProductName;
            textBlockVersion.Text = "Version " + ApplicationAttributes.Version;
            textBlockCopyright.Text = ApplicationAttributes.Copyright;
        }
    }
}
