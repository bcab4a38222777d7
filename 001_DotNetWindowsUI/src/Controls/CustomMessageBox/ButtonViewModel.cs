/*
 * Represents one dialog button. Its ButtonType serves as the displayed title and, when
 * ClickCommand runs, is passed to any ButtonClicked subscribers.
 */
using System;
using System.Windows.Input;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.Controls.CustomMessageBox
{
	public class ButtonViewModel : BindableBase
	{
		#region [Constructor]

		public ButtonViewModel(ButtonType buttonType)
		{
			_title = buttonType;
			ClickCommand = new DelegateCommand(OnButtonClick);
		}
		#endregion

		#region Private VArs

		private ButtonType _title = ButtonType.OK;

		#endregion

		#region PUblic Properties

		public ICommand ClickCommand { get; private set; }

		public ButtonType Title
		{
			get { return _title; }
		}

		#endregion

		#region Events

		public event EventHandler<ButtonType> ButtonClicked;

		#endregion

		#region Private Methods

		private void OnButtonClick()
		{
			// With no subscriber attached, executing the command does nothing.
			if (ButtonClicked != null)
				ButtonClicked(this, _title);
		}

		#endregion

	}
}
