/*
 * Holds what the message box displays and turns button clicks into a MessageBoxResult. The
 * constructor stores the texts and icon, enables the details expander only when details are
 * non-empty, and builds one ButtonViewModel per button in the requested set, subscribing to each
 * one's ButtonClicked. A click flows from the button to OnButtonAction, through GetButtonResult,
 * and out through CloseRequest to whoever listens. Dispose, also called from the finalizer,
 * detaches the button handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.Controls.CustomMessageBox
{
	public class CustomMessageBoxViewModel : BindableBase, IDisposable
	{
		#region [CustomMessageBoxViewModel] Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		/// <param name="caption"></param>
		/// <param name="details"></param>
		/// <param name="buttonType"></param>
		/// <param name="icon"></param>
		public CustomMessageBoxViewModel(string message, string caption, string details, MessageBoxButtonType buttonType, MessageBoxImage icon)
		{
			_message = message;
			_caption = caption;
			_details = details;
			// The expander appears only when there is details text; null or empty details leave it
			// hidden.
			if (!string.IsNullOrEmpty(details))
				_showExpander = true;

			BuildListOfRequestedButtons(buttonType);
			_image = icon;
		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~CustomMessageBoxViewModel()
		{
			Dispose();
		}

		/// <summary>
		/// Dispose resources
		/// </summary>
		public void Dispose()
		{
			Clean();
		}
		#endregion

		#region Private Vars

		private ObservableCollection<ButtonViewModel> _buttons = new ObservableCollection<ButtonViewModel>();

		private string _caption = string.Empty;

		private string _details = string.Empty;

		private MessageBoxImage _image;

		private string _message = string.Empty;

		private bool _showExpander;

		#endregion

		#region Public Properties

		public BitmapImage ApplicationIcon
		{
			// Fetched on every read rather than stored.
			get { return ApplicationHelper.GetApplicationIcon(); }
		}

		public ObservableCollection<ButtonViewModel> Buttons
		{
			get { return _buttons; }
		}

		public string Caption
		{
			get { return _caption; }
		}

		public string Details
		{
			get { return _details; }
		}

		public MessageBoxImage Image
		{
			get { return _image; }
		}

		public string Message
		{
			get { return _message; }
		}

		public string PrereleaseLabel
		{
			get { return ApplicationHelper.GetPrereleaseLabel(); }
		}

		public bool ShowExpander
		{
			get { return _showExpander; }
		}

		#endregion

		#region Events

		public event EventHandler<MessageBoxResult> CloseRequest;

		#endregion

		#region Private Methods

		/// <summary>
		/// Build the collection of buttons
		/// </summary>
		/// <param name="type"></param>
		private void BuildListOfRequestedButtons(MessageBoxButtonType type)
		{
			// The order of the returned list is the order in which buttons are added to Buttons.
			List<ButtonType> requestedButtons = GetButtonsList(type);
			if (requestedButtons.Count > 0)
			{
				foreach (var button in requestedButtons)
				{
					var buttonViewModel = new ButtonViewModel(button);
					// Each button reports its type here, which becomes a CloseRequest result.
					buttonViewModel.ButtonClicked += OnButtonAction;
					_buttons.Add(buttonViewModel);
				}
			}
		}

		/// <summary>
		/// Dispose messagesbox view model
		/// </summary>
		private void Clean()
		{
			if (_buttons != null)
			{
				foreach (ButtonViewModel item in _buttons)
				{
					// Detaches the handler added in BuildListOfRequestedButtons so the buttons no
					// longer call back into this view model.
					item.ButtonClicked -= OnButtonAction;
				}
			}
		}

		/// <summary>
		/// Build buttons
		/// </summary>
		/// <returns></returns>
		private List<ButtonType> GetButtonsList(MessageBoxButtonType buttonType)
		{
			switch (buttonType)
			{
				case MessageBoxButtonType.AbortRetry:
					return new List<ButtonType>() { ButtonType.Abort, ButtonType.Retry };
				case MessageBoxButtonType.AbortRetryIgnore:
					// Listed as Ignore, Retry, Abort, so the buttons appear in that order rather
					// than in the order of the enum name.
					return new List<ButtonType>() { ButtonType.Ignore, ButtonType.Retry, ButtonType.Abort };
				case MessageBoxButtonType.OK:
					return new List<ButtonType>() { ButtonType.OK };
				case MessageBoxButtonType.OKCancel:
					return new List<ButtonType>() { ButtonType.OK, ButtonType.Cancel };
				case MessageBoxButtonType.YesNo:
					return new List<ButtonType>() { ButtonType.Yes, ButtonType.No };
				case MessageBoxButtonType.YesNoCancel:
					return new List<ButtonType>() { ButtonType.Yes, ButtonType.No, ButtonType.Cancel };
				// Any unlisted value falls back to a single OK button.
				default:
					return new List<ButtonType>() { ButtonType.OK };
			}
		}

		/// <summary>
		/// Function to handle button click and set proper return value for window
		/// </summary>
		private void OnButtonAction(object sender, ButtonType type)
		{
			// With no listener the click is ignored and the dialog stays open.
			if (CloseRequest != null)
				CloseRequest(this, GetButtonResult(type));
		}

		/// <summary>
		/// Get correct return values based on button type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private MessageBoxResult GetButtonResult(ButtonType type)
		{
			// Several buttons share a result. Abort and Cancel both give Cancel, and OK, Retry and
			// Ignore all give OK, so the caller cannot tell Retry from Ignore. Any other type
			// gives None.
			switch (type)
			{
				case ButtonType.Abort:
					return MessageBoxResult.Cancel;
				case ButtonType.Cancel:
					return MessageBoxResult.Cancel;
				case ButtonType.Ignore:
					return MessageBoxResult.OK;
				case ButtonType.No:
					return MessageBoxResult.No;
				case ButtonType.OK:
					return MessageBoxResult.OK;
				case ButtonType.Retry:
					return MessageBoxResult.OK;
				case ButtonType.Yes:
					return MessageBoxResult.Yes;
				default:
					return MessageBoxResult.None;
			}
		}
		#endregion
	}
}
