/*
 * Each test starts a fresh App, takes its MainPage from RootVisual and drives it through the stub
 * trees, the button and simulated drags. It then checks tree paths, checked and expanded flags and
 * captured console output. GetItemByPath gives null once any '|'-separated name is missing, which
 * is how the tests check that an item was removed.
 */
using System;
using System.IO;
using Telerik.Windows.Controls;
using Xunit;

namespace TreeVeiwsSynchronize
{
    public class MainPageTests
    {
        /// <summary>
        /// Start raises Startup inside Application.Run, which also runs everything posted to the
        /// dispatcher before returning, so the page already reflects that work.
        /// </summary>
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

            Assert.NotSame(page.leftTree.ItemsSource, page.rightTree.ItemsSource);
            foreach (RadTreeView tree in new[] { page.leftTree, page.rightTree })
            {
                Assert.True(tree.GetItemByPath("Item 2|Item 2.2", "|").IsExpanded);
                Assert.NotNull(tree.GetItemByPath("Item 2|Item 2.2|Item 2.2.2", "|"));
            }
        }

        [Fact]
        public void ButtonChecksTheSelectedItemOnTheLeftAndRemovesItOnTheRight()
        {
            MainPage page = Start();
            foreach (string path in new[] { "Item 0|Item 0.1|Item 0.1.2", "Item 2" })
            {
                page.rightTree.SelectedItem = page.rightTree.GetItemByPath(path, "|").Item;
                page.synchronizeButton.PerformClick();

                Assert.True(page.leftTree.GetItemByPath(path, "|").IsChecked);
                Assert.Null(page.rightTree.GetItemByPath(path, "|"));
            }
        }

        [Fact]
        public void ButtonWithNothingSelectedShowsAMessage()
        {
            MainPage page = Start();
            StringWriter output = new StringWriter();
            Console.SetOut(output);

            // The first and third clicks are expected to find nothing selected: after the second
            // click, Item 1 should be gone from the right tree, and Release clears SelectedItem
            // for removed items.
            page.synchronizeButton.PerformClick();
            page.rightTree.SelectedItem = page.rightTree.GetItemByPath("Item 1", "|").Item;
            page.synchronizeButton.PerformClick();
            page.synchronizeButton.PerformClick();

            string message = "No selected items in the right tree!" + Environment.NewLine;
            Assert.Equal(message + message, output.ToString());
        }

        [Fact]
        public void DragsThatStartInTheLeftTreeAreStopped()
        {
            MainPage page = Start();
            // Rethrowing makes an error in dispatcher work fail the test; that work only runs when
            // PerformClick below drains the queue.
            App.Current.UnhandledException += (sender, e) => throw e.ExceptionObject;
            foreach (RadTreeView tree in new[] { page.leftTree, page.rightTree })
            {
                tree.DragAndDrop(tree.GetItemByPath("Item 1|Item 1.0", "|"), tree.GetItemByPath("Item 0", "|"));
            }

            // The left drag was stopped, so Item 1.0 keeps its child under Item 1, while on the
            // right the drag moved Item 1.0 under Item 0.
            Assert.NotNull(page.leftTree.GetItemByPath("Item 1|Item 1.0|Item 1.0.2", "|"));
            Assert.Null(page.rightTree.GetItemByPath("Item 1|Item 1.0", "|"));
            page.rightTree.SelectedItem = page.rightTree.GetItemByPath("Item 0|Item 1.0", "|").Item;
            page.synchronizeButton.PerformClick();
            Assert.NotNull(page.rightTree.GetItemByPath("Item 0|Item 1.0|Item 1.0.2", "|"));
        }

        [Fact]
        public void ErrorInAClickIsReportedAfterTheHandlerReturns()
        {
            MainPage page = Start();
            StringWriter error = new StringWriter();
            Console.SetError(error);
            string reportedWhileHandling = null;
            // Captures standard error at the moment UnhandledException is raised, to show that
            // nothing was reported yet.
            App.Current.UnhandledException += (sender, e) => reportedWhileHandling = error.ToString();

            page.synchronizeButton.Click += (sender, e) => throw new InvalidOperationException();
            page.synchronizeButton.PerformClick();

            Assert.Equal("", reportedWhileHandling);
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application", error.ToString());
        }
    }
}
