// Does the browser's part: starts App, applies the actions given, prints both trees.
using System;
using System.Collections;
using Telerik.Windows.Controls;
using TreeVeiwsSynchronize;

// The App constructor also sets Application.Current, which the button's PerformClick later runs
// through.
App app = new App();
app.Start();
MainPage page = (MainPage)app.RootVisual;
foreach (string action in args)
{
    // Split into at most three words, so a path that contains spaces stays whole in words[2]; any
    // first word other than click or select means a drag, given as the tree name and then from>to
    // paths.
    string[] words = action.Split(' ', 3);
    if (words[0] == "click")
    {
        page.synchronizeButton.PerformClick();
    }
    else if (words[0] == "select")
    {
        // Substring(7) skips "select " and keeps the whole path, spaces included.
        page.rightTree.SelectedItem = page.rightTree.GetItemByPath(action.Substring(7), "|").Item;
    }
    else
    {
        RadTreeView tree = words[1] == "left" ? page.leftTree : page.rightTree;
        string[] paths = words[2].Split('>');
        tree.DragAndDrop(tree.GetItemByPath(paths[0], "|"), tree.GetItemByPath(paths[1], "|"));
    }
}
Console.WriteLine("Left tree");
Print(page.leftTree, page.leftTree.ItemsSource, "");
Console.WriteLine("Right tree");
Print(page.rightTree, page.rightTree.ItemsSource, "");

// Recurses only into expanded containers, printing a checkbox mark and adding four spaces of
// indent per level.
void Print(RadTreeView tree, IEnumerable items, string indent)
{
    foreach (object item in items)
    {
        RadTreeViewItem container = tree.ContainerFromItemRecursive(item);
        Console.WriteLine(indent + (container.IsChecked ? "[x] " : "[ ] ") + item);
        if (container.IsExpanded)
        {
            Print(tree, container.ItemsSource, indent + "    ");
        }
    }
}
