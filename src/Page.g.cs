// What the XAML compiler would generate from Page.xaml.
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace TreeVeiwsSynchronize
{
    public partial class MainPage
    {
        internal RadTreeView leftTree;
        internal RadTreeView rightTree;
        internal Button synchronizeButton;

        public void InitializeComponent()
        {
            HierarchicalDataTemplate itemTemplate = new HierarchicalDataTemplate { ItemsSource = new Binding { Path = "Children" } };
            leftTree = new RadTreeView { ItemTemplate = itemTemplate };
            rightTree = new RadTreeView { ItemTemplate = itemTemplate };
            synchronizeButton = new Button { Content = "Synchronize" };
            synchronizeButton.Click += Button_Click;
            leftTree.PreviewDragEnded += leftTree_PreviewDragEnded;
            rightTree.ItemPrepared += rightTree_ItemPrepared;
            Content = new StackPanel { Children = { leftTree, rightTree, synchronizeButton } };
        }
    }
}
