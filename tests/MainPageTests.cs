using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace TreeVeiwsSynchronize
{
    public class MainPageTests
    {
        private static MainPage Start()
        {
            App app = new App();
            app.Start();
            return (MainPage)app.RootVisual;
        }

        [Fact]
        public void StartBuildsBothTreesExpandedFromTheirOwnCollections()
        {
            MainPage page = Start();
            ObservableCollection<DataItem> left = (ObservableCollection<DataItem>)page.leftTree.ItemsSource;
            ObservableCollection<DataItem> right = (ObservableCollection<DataItem>)page.rightTree.ItemsSource;

            Assert.NotSame(left, right);
            Assert.Equal(39, left.Sum(root => 1 + root.Children.Sum(child => 1 + child.Children.Count)));
            Assert.Equal("Item 2.2.2", right[2].Children[2].Children[2].Name);
            Assert.True(page.leftTree.ContainerFromItemRecursive(left[2].Children[2]).IsExpanded);
            Assert.True(page.rightTree.ContainerFromItemRecursive(right[2].Children[2]).IsExpanded);
        }
    }
}
