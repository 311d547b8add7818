// Stand-in for the Silverlight runtime, a browser plug-in: the members that this project calls,
// and the plug-in's part.
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class UIElement
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public void Start()
        {
            Run(() => Startup?.Invoke(this, new StartupEventArgs()));
        }

        // The plug-in's input, then what was posted to the dispatcher, each after the one before.
        internal void Run(Action action)
        {
            Queue<Action> queue = Deployment.Current.Dispatcher.Queue;
            queue.Enqueue(action);
            while (queue.Count > 0)
            {
                try
                {
                    queue.Dequeue()();
                }
                catch (Exception exception)
                {
                    ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                    UnhandledException?.Invoke(this, e);
                    if (!e.Handled)
                    {
                        throw;
                    }
                }
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public static class MessageBox
    {
        /// <summary>
        /// Writes the text to standard output where Silverlight shows a dialog, and returns nothing
        /// instead of a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal Queue<Action> Queue { get; } = new Queue<Action>();

        /// <summary>
        /// Only queues the action, which runs once Application.Run drains the queue; unlike
        /// Silverlight, it returns no DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }
    }

    public class StackPanel : UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Button : UIElement
    {
        public object Content { get; set; }

        public event EventHandler<RoutedEventArgs> Click;

        public void PerformClick()
        {
            Application.Current.Run(() => Click?.Invoke(this, new RoutedEventArgs()));
        }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public string Path { get; set; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // The browser's part: the page's console.
    public class HtmlWindow
    {
        /// <summary>
        /// Prints the script to standard error instead of running it in the page, and returns
        /// nothing where Silverlight's Eval returns the result.
        /// </summary>
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}
