using System.Windows;

namespace EntryNet
{
    /// <summary>
    /// The registration desk; MainWindow is its start window.
    /// </summary>
    public partial class App : Application
    {
    }
}
