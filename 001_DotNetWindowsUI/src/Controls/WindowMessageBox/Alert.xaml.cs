/*
 * Fills the header and message text from the constructor arguments and hands the given command to
 * the OK button.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace DotNet_Windows_UI.Controls.WindowMessageBox
{
	/// <summary>
	/// Interaction logic for Alert.xaml
	/// </summary>
	public partial class Alert : UserControl
	{
		public Alert(string header, string message, ICommand command)
		{
			InitializeComponent();
			txtHeader.Text = header;
			txtMsg.Text = message;
			btnOk.Command = command;
		}
	}
}
