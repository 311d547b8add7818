/*
 * Models a named tree node whose children sit in an observable collection. Adding a child through
 * that collection makes this node its parent. The parent link lets GetFullPath rebuild the chain
 * of names from the root down, joined by "|".
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace TreeVeiwsSynchronize
{
    public class DataItem
    {
        public DataItem()
        {
            Children = new ObservableCollection<DataItem>();
            Children.CollectionChanged += new NotifyCollectionChangedEventHandler(Children_CollectionChanged);
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private ObservableCollection<DataItem> children;
        public ObservableCollection<DataItem> Children
        {
            get { return children; }
            set { children = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        private DataItem parent;
        private DataItem Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Only Add actions are handled, and only the first entry of NewItems gets this node as its
        /// parent. That covers the single-item Add calls made in GenerateTree.
        /// </summary>
        void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                DataItem itemToAdd = e.NewItems[0] as DataItem;
                itemToAdd.Parent = this;
            }
        }

        /// <summary>
        /// Recurses up through Parent and puts the ancestors' names first. For a grandchild built
        /// by GenerateTree the result is "Item 0|Item 0.1|Item 0.1.2", while a node with no parent
        /// returns just its name.
        /// </summary>
        public string GetFullPath()
        {
            if (this.Parent != null)
            {
                return this.Parent.GetFullPath() + "|" + this.ToString();
            }

            return this.ToString();
        }
    }
}
