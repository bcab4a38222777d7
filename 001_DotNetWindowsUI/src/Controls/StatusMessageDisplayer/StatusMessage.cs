/*
 * Notifying wrapper around one status text, used as StatusMessageDisplayer's Message.
 */
using DotNet_Windows_UI.Common;

namespace DotNet_Windows_UI.Controls.StatusMessageDisplayer
{
	public class StatusMessage : BindableBase
	{
		private string _message;

		public string Message
		{
			get { return _message; }
			set { SetProperty(ref _message, value); }
		}
	}
}
