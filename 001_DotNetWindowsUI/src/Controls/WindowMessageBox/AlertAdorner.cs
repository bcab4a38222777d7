/*
 * Draws a mask over an element and centres an Alert on top of it as the adorner's only visual
 * child. The background brush comes from the "MaskBrush" resource reference, and because the
 * property affects render, a new brush repaints the mask. Layout measures the Alert to its desired
 * size and arranges it in the middle of the adorned element, while OnRender fills the whole
 * adorned area behind it.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace DotNet_Windows_UI.Controls.WindowMessageBox
{
	public class AlertAdorner : Adorner
	{
		#region Bindable Properties

		public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register
		(
			"Background",
			typeof(Brush),
			typeof(AlertAdorner),
			new FrameworkPropertyMetadata()
			{
				AffectsRender = true
			}
		);

		public Brush Background
		{
			get { return (Brush)GetValue(BackgroundProperty); }
			set { SetValue(BackgroundProperty, value); }
		}

		#endregion

		#region Constructor

		public AlertAdorner(UIElement adornedElement, string header, string message, ICommand command) : base(adornedElement)
		{
			_alert = new Alert(header, message, command);
			_visuals =
				new VisualCollection(this)
				{
					_alert
				};
			// A resource reference rather than a fixed value, so the brush follows later changes
			// to that resource.
			SetResourceReference
			(
				BackgroundProperty,
				"MaskBrush"
			);
		}

		#endregion

		#region Private Variables

		private readonly Alert _alert;

		private readonly VisualCollection _visuals;

		#endregion

		#region Overrides

		#region GetVisualChild

		protected override Visual GetVisualChild(int index)
		{
			// The Alert is registered through _visuals so WPF renders it as a child of the
			// adorner.
			return _visuals[index];
		}

		#endregion

		#region VisualChildrenCount

		protected override int VisualChildrenCount
		{
			get { return _visuals.Count; }
		}

		#endregion

		#region MeasureOverride

		protected override Size MeasureOverride(Size constraint)
		{
			_alert.Measure(constraint);
			return _alert.DesiredSize;
		}

		#endregion

		#region ArrangeOverride

		protected override Size ArrangeOverride(Size finalSize)
		{
			// Centres the alert on the adorned element. For example, an 800×600 element with a
			// 300×200 final size places it at (250, 200).
			double x = (AdornedElement.RenderSize.Width - finalSize.Width) / 2;
			double y = (AdornedElement.RenderSize.Height - finalSize.Height) / 2;
			_alert.Arrange
			(
				new Rect
				(
					new Point(x, y),
					finalSize
				)
			);
			return finalSize;
		}

		#endregion

		#region [OnRender] Method

		protected override void OnRender(DrawingContext drawingContext)
		{
			// The mask covers the entire adorned element with no outline and is drawn beneath the
			// alert child.
			drawingContext.DrawRectangle
			(
				Background,
				null,
				new Rect(AdornedElement.RenderSize)
			);
		}

		#endregion
		#endregion
	}
}
