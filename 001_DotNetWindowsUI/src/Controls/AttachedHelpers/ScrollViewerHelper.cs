/*
 * Maps a ScrollViewer's vertical position onto two attached commands: one run while the content
 * sits exactly at the top, the other while it is scrolled away. Setting either command subscribes
 * the shared static ScrollChanged and Unloaded handlers. ScrollChanged reads both properties back
 * from the viewer and runs the one that matches its offset. Unloaded detaches the handlers.
 * Commands are executed with a null parameter and without any CanExecute check.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DotNet_Windows_UI.Controls.AttachedHelpers
{
    public static class ScrollViewerHelper
    {
        public static readonly DependencyProperty VerticalScrollNotAtTopCommandProperty =
            DependencyProperty.RegisterAttached(
                "VerticalScrollNotAtTopCommand",
                typeof(ICommand),
                typeof(ScrollViewerHelper),
                new PropertyMetadata(null, OnVerticalScrollNotAtTopCommandChanged));

        public static readonly DependencyProperty VerticalScrollAtTopCommandProperty =
            DependencyProperty.RegisterAttached(
                "VerticalScrollAtTopCommand",
                typeof(ICommand),
                typeof(ScrollViewerHelper),
                new PropertyMetadata(null, OnVerticalScrollAtTopCommandChanged));

        public static ICommand GetVerticalScrollNotAtTopCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(VerticalScrollNotAtTopCommandProperty);
        }

        public static ICommand GetVerticalScrollAtTopCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(VerticalScrollAtTopCommandProperty);
        }

        public static void SetVerticalScrollNotAtTopCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(VerticalScrollNotAtTopCommandProperty, value);
        }

        public static void SetVerticalScrollAtTopCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(VerticalScrollAtTopCommandProperty, value);
        }

        /// <summary>
        /// Only a ScrollViewer target is wired. Unsubscribing for a non-null old value before
        /// subscribing for a non-null new one keeps a command swap from stacking subscriptions, and
        /// clearing the command detaches the handlers.
        /// </summary>
        private static void OnVerticalScrollNotAtTopCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScrollViewer viewer = d as ScrollViewer;
            if (viewer is not null)
            {
                if (e.OldValue is not null)
                {
                    viewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                    viewer.Unloaded -= ScrollViewer_Unloaded;
                }

                if (e.NewValue is not null)
                {
                    viewer.ScrollChanged += ScrollViewer_ScrollChanged;
                    viewer.Unloaded += ScrollViewer_Unloaded;
                }
            }
        }

        /// <summary>
        /// Uses the same wiring as the not-at-top callback, with the same static handlers.
        /// </summary>
        private static void OnVerticalScrollAtTopCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScrollViewer viewer = d as ScrollViewer;
            if (viewer is not null)
            {
                if (e.OldValue is not null)
                {
                    viewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                    viewer.Unloaded -= ScrollViewer_Unloaded;
                }

                if (e.NewValue is not null)
                {
                    viewer.ScrollChanged += ScrollViewer_ScrollChanged;
                    viewer.Unloaded += ScrollViewer_Unloaded;
                }
            }
        }

        /// <summary>
        /// Runs on every ScrollChanged, including extent, viewport and horizontal changes, so a
        /// command can execute many times without the top state changing; bound commands must
        /// tolerate repeated calls.
        /// </summary>
        private static void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (sender is ScrollViewer viewer)
            {
                // Exact comparison with 0, so a fractional offset such as 0.5 counts as not at the
                // top.
                if (viewer.VerticalOffset == 0)
                {
                    ICommand command = GetVerticalScrollAtTopCommand(viewer);
                    command?.Execute(null);
                }
                else
                {
                    ICommand command = GetVerticalScrollNotAtTopCommand(viewer);
                    command?.Execute(null);
                }
            }
        }

        /// <summary>
        /// Detaching on Unloaded drops the viewer's subscriptions to the static handlers once it
        /// leaves the visual tree.
        /// </summary>
        private static void ScrollViewer_Unloaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer viewer = sender as ScrollViewer;
            if (viewer is not null)
            {
                viewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                viewer.Unloaded -= ScrollViewer_Unloaded;
            }
        }
    }
}
