/*
 * Provides static Show overloads that open a modal message dialog and return the user's choice as
 * a MessageBoxResult. Every overload ends in ShowMessageBox. The overloads taking a MessageBoxType
 * choose a caption, button set and icon, and the overloads taking a button set choose only the
 * icon. ShowMessageBox builds a view model, subscribes to its CloseRequest, creates the window
 * (which takes the static view model as its DataContext) and blocks in ShowDialog. The result
 * returns through static fields: OnButtonAction or the close command stores it in _result and
 * closes the window, and ShowMessageBox then returns it.
 */
using System.Windows;
using System.Windows.Input;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.Controls.CustomMessageBox
{
	public partial class CustomMessageBox : Window
	{
		#region Private Constructor

		/// <summary>
		/// Private, so windows are created only inside ShowMessageBox. DataContext is read from the
		/// static _viewModel, so that field must be assigned before this constructor runs.
		/// </summary>
		private CustomMessageBox()
		{
			InitializeComponent();
			DataContext = _viewModel;
		}

		#endregion
		#region Private Vars

		/// <summary>
		/// The dialog currently open. It is set to null again once a button or the close command
		/// closes it.
		/// </summary>
		static CustomMessageBox _messageBox;
		/// <summary>
		/// Value handed back to the caller. It is reset to Cancel at the start of every
		/// ShowMessageBox call.
		/// </summary>
		static MessageBoxResult _result;
		/// <summary>
		/// View model of the most recent dialog, created fresh per call and read by the constructor
		/// as DataContext.
		/// </summary>
		static CustomMessageBoxViewModel _viewModel;

		#endregion

		#region [Show] Method

		/// <summary>
		/// Empty caption and details with a single OK button. It routes through the button-type
		/// overload, which picks the Asterisk icon for OK.
		/// </summary>
		public static MessageBoxResult Show(string message)
		{
			return Show(message, string.Empty, string.Empty, MessageBoxButtonType.OK);
		}
		public static MessageBoxResult Show(string message, string caption)
		{
			return Show(message, caption, string.Empty, MessageBoxButtonType.OK);
		}
		/// <summary>
		/// Maps a message category to a fixed caption, buttons and icon. For example, Warning gives
		/// the caption "Warning", one OK button and the Exclamation icon, while Question is the
		/// only category that shows Yes and No.
		/// </summary>
		public static MessageBoxResult Show(string message, MessageBoxType messageType)
		{
			switch (messageType)
			{
				case MessageBoxType.Error:
					return ShowMessageBox(message, "Error", string.Empty, MessageBoxButtonType.OK, MessageBoxImage.Error);
				case MessageBoxType.Information:
					return ShowMessageBox(message, "Information", string.Empty, MessageBoxButtonType.OK, MessageBoxImage.Asterisk);
				case MessageBoxType.None:
					return ShowMessageBox(message, string.Empty, string.Empty, MessageBoxButtonType.OK, MessageBoxImage.None);
				case MessageBoxType.Question:
					return ShowMessageBox(message, "Question", string.Empty, MessageBoxButtonType.YesNo, MessageBoxImage.Question);
				case MessageBoxType.Warning:
					return ShowMessageBox(message, "Warning", string.Empty, MessageBoxButtonType.OK, MessageBoxImage.Exclamation);
				default:
					return ShowMessageBox(message, string.Empty, string.Empty, MessageBoxButtonType.OK, MessageBoxImage.None);
			}
		}
		public static MessageBoxResult Show(string message, MessageBoxButtonType buttonType)
		{
			return Show(message, string.Empty, string.Empty, buttonType);
		}

		public static MessageBoxResult Show(string message, string caption, MessageBoxButtonType buttonType)
		{
			return Show(message, caption, string.Empty, buttonType);
		}

		/// <summary>
		/// Chooses the icon from the button set: OK gets Asterisk, every other listed set gets
		/// Question, and an unlisted value gets None.
		/// </summary>
		public static MessageBoxResult Show(string message, string caption, string details, MessageBoxButtonType buttonType)
		{
			switch (buttonType)
			{
				case MessageBoxButtonType.AbortRetry:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question);
				case MessageBoxButtonType.AbortRetryIgnore:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question);
				case MessageBoxButtonType.OK:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Asterisk);
				case MessageBoxButtonType.OKCancel:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question);
				case MessageBoxButtonType.YesNo:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question);
				case MessageBoxButtonType.YesNoCancel:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question);
				default:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.None);
			}
		}
		public static MessageBoxResult Show(string message, string caption, MessageBoxButtonType buttonType, MessageBoxImage icon)
		{
			return ShowMessageBox(message, caption, string.Empty, buttonType, icon);
		}
		public static MessageBoxResult Show(string message, string caption, string details, MessageBoxButtonType buttonType, MessageBoxImage icon)
		{
			return ShowMessageBox(message, caption, details, buttonType, icon);
		}
		#endregion

		#region [Show] Method with owner

		/// <summary>
		/// These owner overloads mirror the ones above but pass the owner through, so the dialog is
		/// owned by it and centred on it.
		/// </summary>
		public static MessageBoxResult Show(Window owner, string message)
		{
			return Show(owner, message, string.Empty, string.Empty, MessageBoxButtonType.OK);
		}
		public static MessageBoxResult Show(Window owner, string message, string caption)
		{
			return Show(owner, message, caption, string.Empty, MessageBoxButtonType.OK);
		}
		public static MessageBoxResult Show(Window owner, string message, MessageBoxType messageType)
		{
			switch (messageType)
			{
				case MessageBoxType.Error:
					return ShowMessageBox(message, "Error", string.Empty, MessageBoxButtonType.OK, MessageBoxImage.Error, owner);
				case MessageBoxType.Information:
					return ShowMessageBox(message, "Information", string.Empty, MessageBoxButtonType.OK, MessageBoxImage.Asterisk, owner);
				case MessageBoxType.None:
					return ShowMessageBox(message, string.Empty, string.Empty, MessageBoxButtonType.OK, MessageBoxImage.None, owner);
				case MessageBoxType.Question:
					return ShowMessageBox(message, "Question", string.Empty, MessageBoxButtonType.YesNo, MessageBoxImage.Question, owner);
				case MessageBoxType.Warning:
					return ShowMessageBox(message, "Warning", string.Empty, MessageBoxButtonType.OK, MessageBoxImage.Exclamation, owner);
				default:
					return ShowMessageBox(message, string.Empty, string.Empty, MessageBoxButtonType.OK, MessageBoxImage.None, owner);
			}
		}
		public static MessageBoxResult Show(Window owner, string message, MessageBoxButtonType buttonType)
		{
			return Show(owner, message, string.Empty, string.Empty, buttonType);
		}

		public static MessageBoxResult Show(Window owner, string message, string caption, MessageBoxButtonType buttonType)
		{
			return Show(owner, message, caption, string.Empty, buttonType);
		}

		public static MessageBoxResult Show(Window owner, string message, string caption, string details, MessageBoxButtonType buttonType)
		{
			switch (buttonType)
			{
				case MessageBoxButtonType.AbortRetry:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question, owner);
				case MessageBoxButtonType.AbortRetryIgnore:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question, owner);
				case MessageBoxButtonType.OK:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Asterisk, owner);
				case MessageBoxButtonType.OKCancel:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question, owner);
				case MessageBoxButtonType.YesNo:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question, owner);
				case MessageBoxButtonType.YesNoCancel:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.Question, owner);
				default:
					return ShowMessageBox(message, caption, details, buttonType, MessageBoxImage.None, owner);
			}
		}
		public static MessageBoxResult Show(Window owner, string message, string caption, MessageBoxButtonType buttonType, MessageBoxImage icon)
		{
			return ShowMessageBox(message, caption, string.Empty, buttonType, icon, owner);
		}
		public static MessageBoxResult Show(Window owner, string message, string caption, string details, MessageBoxButtonType buttonType, MessageBoxImage icon)
		{
			return ShowMessageBox(message, caption, details, buttonType, icon, owner);
		}
		#endregion

		#region Event

		/// <summary>
		/// Allow the close command
		/// </summary>
		private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Keeps the close command enabled for as long as the dialog is open.
			e.CanExecute = true;
		}

		/// <summary>
		/// Close the window
		/// </summary>
		private void CommandBinding_Executed_Close(object sender, ExecutedRoutedEventArgs e)
		{
			// Closing through the command rather than a button is reported as Cancel.
			_result = MessageBoxResult.Cancel;
			_messageBox.Close();
			// Clearing the static reference means a later call does not see this closed window.
			_messageBox = null;
		}

		/// <summary>
		/// Event for when user click any buttons from UI.
		/// </summary>
		private static void OnButtonAction(object sender, MessageBoxResult result)
		{
			// Runs from the view model's CloseRequest. The result must be stored before Close,
			// because ShowDialog returns as soon as the window closes and ShowMessageBox then
			// reads _result.
			_result = result;
			_messageBox.Close();
			_messageBox = null;
		}
		#endregion

		#region Private Method

		private static MessageBoxResult ShowMessageBox(string message, string caption, string details, MessageBoxButtonType buttonType, MessageBoxImage icon, Window owner = null)
		{
			// Default result if the window closes without either handler setting one.
			_result = MessageBoxResult.Cancel;
			_viewModel = new CustomMessageBoxViewModel(message, caption, details, buttonType, icon);
			if (_viewModel != null)
			{
				// OnButtonAction is static, so it reaches this dialog only through _messageBox and
				// _result.
				_viewModel.CloseRequest += OnButtonAction;
			}

			// Must come after the view model is created, since the constructor binds DataContext
			// to _viewModel.
			_messageBox = new CustomMessageBox();
			// With no owner the dialog is centred on the screen. Otherwise it becomes a child of
			// the owner and opens centred over it.
			if (owner == null)
				_messageBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			else
			{
				_messageBox.Owner = owner;
				_messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			}
			if (_messageBox != null)
				_messageBox.ShowDialog();

			return _result;
		}

		private void Window_OnContentRendered(object sender, System.EventArgs e)
		{
			// Requests a fresh render once the window content has first been drawn.
			InvalidateVisual();
		}
		#endregion

	}
}
