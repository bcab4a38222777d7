/*
 * Turns a left mouse press and release on any UIElement into two attached commands. Mouse down
 * captures the mouse and runs PressedCommand. Mouse up, only while the element still holds
 * capture, releases it and runs ReleasedCommand. The element's IsEnabled also follows
 * PressedCommand.CanExecute through a per-element UIElementPressedCommandHelper held in a static
 * dictionary. That helper is added when the command is set or the element loads, and removed when
 * the command is replaced or the element unloads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace DotNet_Windows_UI.Controls.AttachedHelpers
{
    public static class UIElementPressAndReleaseHelper
    {
        public static readonly DependencyProperty PressedCommandProperty =
            DependencyProperty.RegisterAttached(
                "PressedCommand",
                typeof(ICommand),
                typeof(UIElementPressAndReleaseHelper),
                new PropertyMetadata(null, OnPressedCommandPropertyChanged)
            );

        public static readonly DependencyProperty ReleasedCommandProperty =
            DependencyProperty.RegisterAttached(
                "ReleasedCommand",
                typeof(ICommand),
                typeof(UIElementPressAndReleaseHelper),
                new PropertyMetadata(null, OnReleasedCommandPropertyChanged)
            );

        /// <summary>
        /// Holds one helper per element currently subscribed to its PressedCommand's
        /// CanExecuteChanged; removing entries on unload drops this static reference to elements
        /// that have left the tree.
        /// </summary>
        private static readonly Dictionary<UIElement, UIElementPressedCommandHelper> _UIElementPressedCommandHelperDic = new Dictionary<UIElement, UIElementPressedCommandHelper>();

        public static ICommand GetPressedCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(PressedCommandProperty);
        }

        public static ICommand GetReleasedCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(ReleasedCommandProperty);
        }

        public static void SetPressedCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(PressedCommandProperty, value);
        }

        public static void SetReleasedCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(ReleasedCommandProperty, value);
        }

        /// <summary>
        /// Capture is taken before the command check, even with no PressedCommand set, so the
        /// matching mouse-up reaches this element even when the pointer has moved off it.
        /// </summary>
        private static void Element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement element = (sender as UIElement);
            Mouse.Capture(element);

            ICommand pressedCommand = GetPressedCommand(element);
            if ((pressedCommand != null) && pressedCommand.CanExecute(null))
            {
                pressedCommand.Execute(null);
            }
        }

        /// <summary>
        /// The IsMouseCaptured test ignores releases whose press did not begin on this element.
        /// After ReleasedCommand runs, IsEnabled is re-read from PressedCommand.CanExecute because
        /// the helper skips enable changes while captured, which applies any state deferred during
        /// the press.
        /// </summary>
        private static void Element_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UIElement element = (sender as UIElement);
            if (element.IsMouseCaptured)
            {
                element.ReleaseMouseCapture();

                ICommand releasedCommand = GetReleasedCommand(element);
                if ((releasedCommand != null) && releasedCommand.CanExecute(null))
                {
                    releasedCommand.Execute(null);
                }

                ICommand pressedCommand = GetPressedCommand(element);
                if (pressedCommand != null)
                {
                    element.IsEnabled = pressedCommand.CanExecute(null);
                }
            }
        }

        /// <summary>
        /// The old command is handled first: its helper is unsubscribed and removed, so the Add
        /// below does not meet an existing key. A new command gets a fresh helper and, on a
        /// FrameworkElement, Loaded and Unloaded hooks. IsEnabled is not synced here but on the
        /// next Loaded or CanExecuteChanged. MouseLeftButtonDown is hooked remove-then-add so
        /// repeated changes leave a single subscription.
        /// </summary>
        private static void OnPressedCommandPropertyChanged(DependencyObject d,
                                                                          DependencyPropertyChangedEventArgs e)
        {
            UIElement element = d as UIElement;
            if (element is not null)
            {
                ICommand oldCommand = e.OldValue as ICommand;
                if (oldCommand is not null)
                {
                    if (_UIElementPressedCommandHelperDic.ContainsKey(element))
                    {
                        UIElementPressedCommandHelper helper = _UIElementPressedCommandHelperDic[element];
                        oldCommand.CanExecuteChanged -= helper.OnPressedCommandCanExecuteChanged;
                        _UIElementPressedCommandHelperDic.Remove(element);
                    }
                }

                ICommand newCommand = e.NewValue as ICommand;
                if (newCommand is not null)
                {
                    UIElementPressedCommandHelper helper = new UIElementPressedCommandHelper()
                    {
                        Source = element
                    };
                    _UIElementPressedCommandHelperDic.Add(element, helper);

                    newCommand.CanExecuteChanged += helper.OnPressedCommandCanExecuteChanged;

                    if (element is FrameworkElement frameworkElement)
                    {
                        frameworkElement.Loaded -= Element_Loaded;
                        frameworkElement.Loaded += Element_Loaded;
                        frameworkElement.Unloaded -= Element_Unloaded;
                        frameworkElement.Unloaded += Element_Unloaded;
                    }
                }

                element.MouseLeftButtonDown -= Element_MouseLeftButtonDown;
                element.MouseLeftButtonDown += Element_MouseLeftButtonDown;
            }
        }

        /// <summary>
        /// Hooks both mouse handlers, because a release is only handled after a press has captured
        /// the mouse; remove-then-add keeps one subscription each.
        /// </summary>
        private static void OnReleasedCommandPropertyChanged(DependencyObject d,
                                                                           DependencyPropertyChangedEventArgs e)
        {
            UIElement element = d as UIElement;
            if (element is not null)
            {
                element.MouseLeftButtonDown -= Element_MouseLeftButtonDown;
                element.MouseLeftButtonDown += Element_MouseLeftButtonDown;
                element.MouseLeftButtonUp -= Element_MouseLeftButtonUp;
                element.MouseLeftButtonUp += Element_MouseLeftButtonUp;
            }
        }

        /// <summary>
        /// Restores the subscription dropped by Element_Unloaded when the element enters the tree
        /// again, then calls the helper once so IsEnabled matches CanExecute right away. The
        /// ContainsKey check avoids a second entry when the property callback already added one.
        /// </summary>
        private static void Element_Loaded(object sender, RoutedEventArgs e)
        {
            UIElement element = sender as UIElement;
            ICommand pressedCommand = GetPressedCommand(element);
            if ((pressedCommand != null) && !_UIElementPressedCommandHelperDic.ContainsKey(element))
            {
                UIElementPressedCommandHelper helper = new UIElementPressedCommandHelper()
                {
                    Source = element
                };
                _UIElementPressedCommandHelperDic.Add(element, helper);
                pressedCommand.CanExecuteChanged += helper.OnPressedCommandCanExecuteChanged;
                helper.OnPressedCommandCanExecuteChanged(pressedCommand, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Detaches the helper from the current PressedCommand and forgets the element;
        /// Element_Loaded rebuilds both if the element loads again.
        /// </summary>
        private static void Element_Unloaded(object sender, RoutedEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (_UIElementPressedCommandHelperDic.TryGetValue(element, out UIElementPressedCommandHelper helper))
            {
                ICommand pressedCommand = GetPressedCommand(element);
                if (pressedCommand != null)
                {
                    pressedCommand.CanExecuteChanged -= helper.OnPressedCommandCanExecuteChanged;
                }
                _UIElementPressedCommandHelperDic.Remove(element);
            }
        }

        /// <summary>
        /// Links one element's IsEnabled to its PressedCommand's CanExecuteChanged.
        /// </summary>
        private class UIElementPressedCommandHelper
        {
            public UIElement Source { get; set; }

            /// <summary>
            /// Reads the element's current PressedCommand rather than the sender, and leaves
            /// IsEnabled alone while the element holds mouse capture, so a press in progress is not
            /// disabled before its release runs; Element_MouseLeftButtonUp then applies the pending
            /// state.
            /// </summary>
            public void OnPressedCommandCanExecuteChanged(object sender, EventArgs args)
            {
                ICommand pressedCommand = GetPressedCommand(Source);
                if (pressedCommand is not null)
                {
                    bool isEnabled = pressedCommand.CanExecute(null);
                    if (!Source.IsMouseCaptured)
                    {
                        Source.IsEnabled = isEnabled;
                    }
                }
            }
        }
    }
}
