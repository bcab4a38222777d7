/*
 * Opens WPF windows for view models, using a registry that maps view-model types to window types.
 * AddView creates the window, sets the view model as DataContext, and records the pair in
 * _viewMap. It also hooks both the window's Closed event and the view model's CloseRequest to
 * OnClosing. RemoveView unhooks these handlers and disposes the view model once no other window
 * shows it. It then disposes the window if it is IDisposable and drops the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DotNet_Windows_UI.Interfaces;

namespace DotNet_Windows_UI
{
    /// <summary>
    ///   Locates the view of the view model.
    /// </summary>
    public class ViewLocator : IViewLocator, IDisposable
    {
        private readonly Dictionary<Window, object> _viewMap = new Dictionary<Window, object>();
        /// <summary>
        /// Keys are exact runtime types, so a subclass of a registered view model is not found.
        /// </summary>
        private Dictionary<Type, Type> _typeMap = new Dictionary<Type, Type>();
        private bool? _lastDialogResult;

        ~ViewLocator()
        {
            Dispose();
        }

        /// <summary>
        /// This sets _typeMap to null, so any Register or Show call afterwards throws.
        /// </summary>
        public void Dispose()
        {
            if (_typeMap != null)
            {
                _typeMap = null;
            }

            if (_viewMap != null)
            {
                _viewMap.Clear();
            }
        }

        public Window GetViewOfViewModel(object viewModel)
        {
            lock (_viewMap)
            {
                // Returns null when the view model has no open window, because FirstOrDefault
                // yields a default pair whose Key is null.
                return _viewMap.FirstOrDefault(x => x.Value == viewModel).Key;
            }
        }

        public void Register<T, V>()
        {
            Register(typeof(T), typeof(V));
        }

        /// <summary>
        /// Registering the same view-model type again replaces its view type.
        /// </summary>
        public void Register(Type viewModelType, Type viewType)
        {
            if (_typeMap.ContainsKey(viewModelType))
            {
                _typeMap[viewModelType] = viewType;
            }
            else
            {
                _typeMap.Add(viewModelType, viewType);
            }
        }

        public void Show(object viewModel)
        {
            AddView(viewModel, false);
        }

        public void ShowAsChildOfMainWindow(object viewModel, bool allowMultipleWindows)
        {
            bool showView;

            lock (_viewMap)
            {
                // When multiple windows are not allowed, a view model that is already shown gets
                // its existing window restored from minimised and brought to the front instead of
                // a new one.
                if (allowMultipleWindows || !_viewMap.ContainsValue(viewModel))
                {
                    showView = true;
                }
                else
                {
                    // Find and activate existing view
                    var existingView = _viewMap.FirstOrDefault(x => x.Value == viewModel);

                    if (existingView.Key != null)
                    {
                        if (existingView.Key.WindowState == WindowState.Minimized)
                        {
                            existingView.Key.WindowState = WindowState.Normal;
                        }

                        existingView.Key.Activate();
                    }

                    showView = false;
                }
            }

            if (showView)
            {
                AddView(viewModel, false, Application.Current.MainWindow);
            }
        }

        public void ShowAsChildOfCurrentWindow(object viewModel)
        {
            // The owner is the first active window. When no window is active it is null and the
            // window opens without an owner.
            var ownWindow = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            AddView(viewModel, false, ownWindow);
        }

        /// <summary>
        ///   Shows the dialog.
        /// </summary>
        /// <param name="viewModel"> The view model. </param>
        public bool? ShowDialogOfMainWindow(object viewModel)
        {
            // ShowDialog blocks until the window closes. The dialog's own result is passed on.
            AddView(viewModel, true, Application.Current.MainWindow);

            // _lastDialogResult is shared by both dialog methods and holds the result of whichever
            // dialog closed last.
            return _lastDialogResult;
        }

        public bool? ShowDialogOfCurrentWindow(object viewModel)
        {
            var ownWindow = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            AddView(viewModel, true, ownWindow);

            return _lastDialogResult;
        }

        private void AddView(object viewModel, bool showDialog, Window owner = null)
        {
            var viewType = GetViewForViewModel(viewModel);

            if (viewType == null)
            {
                throw new NullReferenceException("Unable to locate view for viewModel.");
            }

            // The view type needs a public parameterless constructor and must derive from Window,
            // or this line throws.
            var view = (Window)Activator.CreateInstance(viewType);
            view.Owner = owner;

            SetDataContext(view, viewModel);
            lock (_viewMap)
            {
                _viewMap.Add(view, viewModel);
            }

            if (showDialog)
            {
                _lastDialogResult = view.ShowDialog();
            }
            else
            {
                view.Show();
            }
        }

        private Type GetViewForViewModel(object viewModel)
        {
            var viewModelType = viewModel.GetType();

            lock (_typeMap)
            {
                if (_typeMap.ContainsKey(viewModelType))
                {
                    return _typeMap[viewModelType];
                }
            }

            return null;
        }

        /// <summary>
        /// The sender is the window when Closed raises this, and the view model when CloseRequest
        /// raises it. In the second case a window bound to that view model is closed.
        /// </summary>
        private void OnClosing(object sender, EventArgs e)
        {
            if (sender is Window view && _viewMap.ContainsKey(view))
            {
                RemoveView(view);
            }
            else if (_viewMap.ContainsValue(sender))
            {
                foreach (var w in _viewMap.Keys)
                {
                    // Only a window whose dispatcher is the calling thread is closed here, and
                    // only the first match. Windows on other threads are skipped.
                    if (_viewMap[w] != sender || !w.Dispatcher.CheckAccess())
                    {
                        continue;
                    }

                    w.Close();
                    break;
                }
            }
        }

        private void RemoveView(Window view)
        {
            if (view == null)
            {
                return;
            }

            if (_viewMap.ContainsKey(view))
            {
                var model = _viewMap[view];

                view.Closed -= OnClosing;

                if (model is IClosable closable)
                {
                    closable.CloseRequest -= OnClosing;
                }

                // The count includes this window, so 1 means no other open window shares the view
                // model. With two windows on one view model, the first close leaves it undisposed.
                if (model is IDisposable disposableModel && _viewMap.Values.Count(v => v == model) == 1)
                {
                    disposableModel.Dispose();
                }

                if (view is IDisposable disposableView)
                {
                    disposableView.Dispose();
                }

                _viewMap.Remove(view);
            }
        }

        private void SetDataContext(Window view, object viewModel)
        {
            view.DataContext = viewModel;

            view.Closed += OnClosing;

            if (viewModel is IClosable closable)
            {
                closable.CloseRequest += OnClosing;
            }
        }
    }
}
