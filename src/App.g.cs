// What the XAML compiler would generate from App.xaml.
namespace TreeVeiwsSynchronize
{
    public partial class App
    {
        public void InitializeComponent()
        {
        }
    }
}
