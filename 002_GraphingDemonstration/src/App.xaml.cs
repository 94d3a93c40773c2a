using System.Windows;

namespace GraphingDemonstration
{
    public partial class App : Application
    {
    }
}
