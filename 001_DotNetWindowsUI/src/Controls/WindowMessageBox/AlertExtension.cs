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

		/// <summary>
		/// Breadth-first search, so the shallowest ContentPresenter under the parent is returned. A
		/// null parent or no match returns null.
		/// </summary>
		public static ContentPresenter FindContentPresenter(DependencyObject parent)
		{
			if (parent == null) return null;

			var q = new Queue<DependencyObject>();

			q.Enqueue(parent);

			while (q.Count > 0)
			{
				var d = q.Dequeue();
				var v = d as ContentPresenter;

				if (v != null) return v;

				var c = VisualTreeHelper.GetChildrenCount(d);

				for (int i = 0; i < c; ++i)
				{
					q.Enqueue(VisualTreeHelper.GetChild(d, i));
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
			// The adorner goes on the window's first ContentPresenter. If there is no presenter or
			// no adorner layer, nothing is shown.
			var v = FindContentPresenter(window);

			if (v == null) return;

			var layer = AdornerLayer.GetAdornerLayer(v);

			if (layer != null)
			{
				// Each call adds a new adorner; this method never removes any.
				var ad = new AlertAdorner(v, header, message, command);
				layer.Add(ad);
				// Gives the alert the window's data, so bindings inside it resolve against the
				// same DataContext.
				ad.DataContext = window.DataContext;
			}
		}
		#endregion
	}
}
