/*
 * Fills two tree views with identical but separately built data. On a button click it uses the
 * right tree's selected item's "|"-joined name path to find the matching node in the left tree,
 * checks that node, and removes the selected item from the right tree's data. The two trees hold
 * different DataItem instances, so the path string is the only link between them.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;

namespace TreeVeiwsSynchronize
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            // Each GenerateTree call builds fresh objects, so the trees share no items and
            // removing from the right tree leaves the left tree's data untouched.
            leftTree.ItemsSource = GenerateTree();
            rightTree.ItemsSource = GenerateTree();
            leftTree.ExpandAll();
            rightTree.ExpandAll();
        }

        /// <summary>
        /// Builds three levels with three items per node: 3 roots, 9 children and 27 grandchildren,
        /// named by their indices such as "Item 1.2.0".
        /// </summary>
        private ObservableCollection<DataItem> GenerateTree()
        {
            ObservableCollection<DataItem> items = new ObservableCollection<DataItem>();

            for (int i = 0; i < 3; i++)
            {
                DataItem root = new DataItem { Name = string.Format("Item {0}", i) };

                for (int j = 0; j < 3; j++)
                {
                    DataItem item1 = new DataItem { Name = string.Format("Item {0}.{1}", i, j) };

                    for (int z = 0; z < 3; z++)
                    {
                        DataItem item2 = new DataItem { Name = string.Format("Item {0}.{1}.{2}", i, j, z) };
                        
                        item1.Children.Add(item2);
                    }
                    root.Children.Add(item1);
                }
                items.Add(root);
            }

            return items;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DataItem rightSeletedItem = rightTree.SelectedItem as DataItem;
            if (rightSeletedItem == null)
            {
                MessageBox.Show("No selected items in the right tree!");
                return;
            }

            string itemPath = rightSeletedItem.GetFullPath();
            // The separator must match the "|" that GetFullPath puts between names. If no left
            // item is found, nothing is checked and nothing is removed.
            RadTreeViewItem leftSelectedItem = leftTree.GetItemByPath(itemPath, "|");
            if (leftSelectedItem == null)
            {
                return;
            }

            leftSelectedItem.IsChecked = true;

            RadTreeViewItem seletedContainer = rightTree.ContainerFromItemRecursive(rightSeletedItem);
            // A container with no parent item is at the top level, so the item is removed from the
            // tree's own ItemsSource. Otherwise it is removed from its parent container's
            // ItemsSource.
            if (seletedContainer.ParentItem == null)
            {
                (rightTree.ItemsSource as ObservableCollection<DataItem>).Remove(rightSeletedItem);
            }
            else
            {
                RadTreeViewItem parent = seletedContainer.ParentItem;
                (parent.ItemsSource as ObservableCollection<DataItem>).Remove(rightSeletedItem);
            }
        }

        private void leftTree_PreviewDragEnded(object sender, RadTreeViewDragEndedEventArgs e)
        {
            // Marking the event handled stops it from going on to later handlers for drags ending
            // in the left tree.
            e.Handled = true;
        }

        private void rightTree_ItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
        {
        }
    }
}
