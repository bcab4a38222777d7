/*
 * Shows a status message and, whenever the Message property changes, slides the new text in over
 * the old using the two TextBlocks from the control template. OnApplyTemplate binds the first
 * block to the current message. Each later change flips _usingTextBlock1, binds the newly current
 * block to the new StatusMessage, and animates it in while the other block animates out. Changes
 * that arrive before the control is loaded skip all of this.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace DotNet_Windows_UI.Controls.StatusMessageDisplayer
{
	[TemplatePart(Name = "PART_TextBlock1", Type = typeof(TextBlock))]
	[TemplatePart(Name = "PART_TextBlock2", Type = typeof(TextBlock))]
	public class StatusMessageDisplayer : Control
	{
		private TextBlock _textBlock1;
		private TextBlock _textBlock2;

		#region Dependency Properties

		public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(StatusMessage), typeof(StatusMessageDisplayer), new PropertyMetadata(OnMessagePropertyChagned));

		#endregion


		static StatusMessageDisplayer()
		{
			// Makes the control look up its template from the default style keyed on this type.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusMessageDisplayer), new FrameworkPropertyMetadata(typeof(StatusMessageDisplayer)));
		}

		public StatusMessage Message
		{
			get { return (StatusMessage)GetValue(MessageProperty); }
			set { SetValue(MessageProperty, value); }
		}

		public override void OnApplyTemplate()
		{
			_textBlock1 = GetTemplateChild("PART_TextBlock1") as TextBlock;
			if (_textBlock1 != null)
			{
				// Binds to the Message text of whichever StatusMessage is set when the template is
				// applied.
				var textBinding = new Binding("Message")
				{
					Source = Message
				};
				_textBlock1.SetBinding(TextBlock.TextProperty, textBinding);
			}
			_textBlock2 = GetTemplateChild("PART_TextBlock2") as TextBlock;
		}

		/// <summary>
		/// True means the first block holds the latest text. The first change after loading flips
		/// it to false, so the second block receives the new message while the first slides out.
		/// </summary>
		private bool _usingTextBlock1 = true;

		public static void OnMessagePropertyChagned(DependencyObject d, DependencyPropertyChangedEventArgs args)
		{
			var messageDisplayer = d as StatusMessageDisplayer;

			// Before loading, the change is skipped and the flag is left untouched.
			if (!messageDisplayer.IsLoaded)
				return;

			messageDisplayer._usingTextBlock1 = !messageDisplayer._usingTextBlock1;
			var textBlock = messageDisplayer._usingTextBlock1 ? messageDisplayer._textBlock1 : messageDisplayer._textBlock2;

			var textBinding = new Binding("Message")
			{
				Source = messageDisplayer.Message
			};
			textBlock.SetBinding(TextBlock.TextProperty, textBinding);

			messageDisplayer.DisplayNewMessageWithAnimation();
		}

		private void DisplayNewMessageWithAnimation()
		{
			var currentTextBlock = _usingTextBlock1 ? _textBlock1 : _textBlock2;
			var previousTextBlock = !_usingTextBlock1 ? _textBlock1 : _textBlock2;

			StartAnimationIn(currentTextBlock, 0.5f);
			StartAnimationOut(previousTextBlock, 0.5f);
		}

		private void StartAnimationIn(FrameworkElement element, float seconds)
		{
			// The margin starts shifted down by the block's own height and eases to zero. For a
			// height of 20, top 20 and bottom -20 go to 0, so the text rises into place while
			// fading in.
			var height = element.ActualHeight;

			var marginAnimation = new ThicknessAnimation
			{
				Duration = new Duration(TimeSpan.FromSeconds(seconds)),
				To = new Thickness(0),
				From = new Thickness(0, height, 0, -height),
			};

			var opacityAnimation = new DoubleAnimation
			{
				Duration = new Duration(TimeSpan.FromSeconds(seconds)),
				From = 0,
				To = 1
			};

			element.BeginAnimation(MarginProperty, marginAnimation);
			element.BeginAnimation(OpacityProperty, opacityAnimation);
			// Only the incoming block is made visible. The outgoing one keeps its visibility and
			// ends at opacity 0.
			element.Visibility = Visibility.Visible;
		}

		private void StartAnimationOut(FrameworkElement element, float seconds)
		{
			var height = element.ActualHeight;

			// Mirrors the incoming motion: the block moves up by its own height, e.g. top 0 to -20
			// for a height of 20, as it fades out.
			var marginAnimation = new ThicknessAnimation
			{
				Duration = new Duration(TimeSpan.FromSeconds(seconds)),
				To = new Thickness(0, -height, 0, height),
				From = new Thickness(0),
			};

			var opacityAnimation = new DoubleAnimation
			{
				Duration = new Duration(TimeSpan.FromSeconds(seconds)),
				From = 1,
				To = 0
			};

			element.BeginAnimation(MarginProperty, marginAnimation);
			element.BeginAnimation(OpacityProperty, opacityAnimation);
		}
	}
}
