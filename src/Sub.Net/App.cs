namespace Sub.Net
{
    using System.Windows;

    public partial class App : Application
    {
    }
}
