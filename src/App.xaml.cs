using System.Windows;

namespace JayTranslator
{
    public partial class App : Application
    {
    }
}
