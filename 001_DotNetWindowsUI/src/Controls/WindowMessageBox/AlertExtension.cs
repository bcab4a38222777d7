/*
 * Shows an Alert as an adorner over a window's content. ShowAlert finds the first ContentPresenter
 * under the window, takes its adorner layer and adds an AlertAdorner there. If either the
 * presenter or the layer is missing, nothing is shown.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace DotNet_Windows_UI.Controls.WindowMessageBox
{
	public static class AlertExtension
	{
		#region [FindContentPresenter] Method

		public static ContentPresenter FindContentPresenter(DependencyObject parent)
		{
			if (parent == null) return null;

			// Breadth-first search, so the presenter closest to the root is returned before any
			// nested deeper in the content.
			var queue = new Queue<DependencyObject>();

			queue.Enqueue(parent);

			while (queue.Count > 0)
			{
				var node = queue.Dequeue();
				var presenter = node as ContentPresenter;

				if (presenter != null) return presenter;

				var childCount = VisualTreeHelper.GetChildrenCount(node);

				for (int i = 0; i < childCount; ++i)
				{
					queue.Enqueue(VisualTreeHelper.GetChild(node, i));
				}

			}

			return null;
		}
		#endregion

		#region [ShowAlert] Method

		public static void ShowAlert
		(
			this Window window,
			string header,
			string message,
			ICommand command
		)
		{
			var presenter = FindContentPresenter(window);

			if (presenter == null) return;

			var layer = AdornerLayer.GetAdornerLayer(presenter);

			if (layer != null)
			{
				var adorner = new AlertAdorner(presenter, header, message, command);
				layer.Add(adorner);
				// Gives the adorner, and the alert inside it, the window's data context for their
				// bindings.
				adorner.DataContext = window.DataContext;
			}
		}
		#endregion
	}
}
