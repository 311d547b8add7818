// Stand-in for Telerik's RadTreeView, which no registry here serves: a small working tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class HierarchicalDataTemplate
    {
        public Binding ItemsSource { get; set; }
    }

    public class RadTreeViewDragEndedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>
    /// The stub's arguments carry nothing, while Telerik's RadTreeViewItemPreparedEventArgs gives
    /// the prepared container in PreparedItem.
    /// </summary>
    public class RadTreeViewItemPreparedEventArgs : EventArgs
    {
    }

    public class RadTreeViewItem
    {
        public object Item { get; internal set; }
        public RadTreeViewItem ParentItem { get; internal set; }
        public IEnumerable ItemsSource { get; set; }
        public bool IsChecked { get; set; }
        public bool IsExpanded { get; set; }
    }

    public class RadTreeView : UIElement
    {
        private Dictionary<object, RadTreeViewItem> containers = new Dictionary<object, RadTreeViewItem>();

        private IEnumerable itemsSource;
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                // This stub takes only collections that raise CollectionChanged and throws on a
                // plain list or on null, unlike Telerik's control, which accepts any IEnumerable;
                // it also keeps the containers and subscriptions of any earlier source.
                itemsSource = value;
                ((INotifyCollectionChanged)value).CollectionChanged += Items_CollectionChanged;
                Prepare(value, null);
            }
        }

        public HierarchicalDataTemplate ItemTemplate { get; set; }
        public object SelectedItem { get; set; }

        public event EventHandler<RadTreeViewDragEndedEventArgs> PreviewDragEnded;
        public event EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

        public void ExpandAll()
        {
            foreach (RadTreeViewItem container in containers.Values)
            {
                container.IsExpanded = true;
            }
        }

        public RadTreeViewItem ContainerFromItemRecursive(object item)
        {
            return containers.GetValueOrDefault(item);
        }

        public RadTreeViewItem GetItemByPath(string path, string separator)
        {
            IEnumerable items = ItemsSource;
            RadTreeViewItem found = null;
            foreach (string name in path.Split(separator))
            {
                found = items.Cast<object>().Select(ContainerFromItemRecursive).FirstOrDefault(c => c.Item.ToString() == name);
                if (found == null)
                {
                    return null;
                }
                items = found.ItemsSource;
            }
            return found;
        }

        // The user's drag, started in this tree.
        public void DragAndDrop(RadTreeViewItem dragged, RadTreeViewItem target)
        {
            RadTreeViewDragEndedEventArgs e = new RadTreeViewDragEndedEventArgs();
            PreviewDragEnded?.Invoke(this, e);
            if (!e.Handled)
            {
                ((IList)(dragged.ParentItem == null ? ItemsSource : dragged.ParentItem.ItemsSource)).Remove(dragged.Item);
                ((IList)target.ItemsSource).Add(dragged.Item);
            }
        }

        private void Prepare(IEnumerable items, RadTreeViewItem parent)
        {
            foreach (object item in items)
            {
                RadTreeViewItem container = new RadTreeViewItem { Item = item, ParentItem = parent };
                container.ItemsSource = (IEnumerable)item.GetType().GetProperty(ItemTemplate.ItemsSource.Path).GetValue(item);
                containers[item] = container;
                ItemPrepared?.Invoke(this, new RadTreeViewItemPreparedEventArgs());
                ((INotifyCollectionChanged)container.ItemsSource).CollectionChanged += Items_CollectionChanged;
                Prepare(container.ItemsSource, container);
            }
        }

        private void Release(IEnumerable items)
        {
            foreach (object item in items)
            {
                containers.Remove(item, out RadTreeViewItem container);
                if (SelectedItem == item)
                {
                    SelectedItem = null;
                }
                ((INotifyCollectionChanged)container.ItemsSource).CollectionChanged -= Items_CollectionChanged;
                Release(container.ItemsSource);
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RadTreeViewItem parent = containers.Values.FirstOrDefault(c => c.ItemsSource == sender);
            Release(e.OldItems ?? new object[0]);
            Prepare(e.NewItems ?? new object[0], parent);
        }
    }
}
