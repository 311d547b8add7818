// What the XAML compiler would generate from App.xaml, which holds no resources.
namespace TreeVeiwsSynchronize
{
    public partial class App
    {
        public void InitializeComponent()
        {
        }
    }
}
