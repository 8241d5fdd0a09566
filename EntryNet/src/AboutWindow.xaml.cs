using System.Reflection;
using System.Windows;

namespace EntryNet
{
    /// <summary>
    /// Shows EntryNet's product name, its version and copyright.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            Assembly entryNet = typeof(App).Assembly;
            textBlockProduct.Text = entryNet.GetCustomAttribute<AssemblyProductAttribute>().Product;
            textBlockVersion.Text = "Version " + entryNet.GetName().Version;
            textBlockCopyright.Text = entryNet.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
        }
    }
}
