/*
 * Lets a user type a hexadecimal packet and send it through a device packet writer. The
 * WriteMessage setter strips every character that is not a hex digit. The command is enabled only
 * for a non-empty, even-length result, and running it turns each pair of digits into one byte and
 * passes the array to WriteBytes. RequestWriteMessage does the same for a string supplied in code,
 * without the cleaning step.
 */
using System.Text;
using System.Windows.Input;
using DotNet_Windows_UI.Common;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels
{
    public class PacketWriterViewModel : BindableBase, Interfaces.IPacketWriter
    {
        /// <summary>
        /// The device-feature IPacketWriter from Thorlabs.MotionControl.XA.DeviceFeatures, distinct
        /// from the Interfaces.IPacketWriter that this class implements.
        /// </summary>
        private readonly IPacketWriter _packetWriter;
        private readonly DelegateCommand _writeMessageCommand;
        private uint _numberOfBytesToRead = 90;
        private string _readMessage = string.Empty;
        private string _writeMessage = "050000005001";

        public PacketWriterViewModel(IPacketWriter packetWriter)
        {
            if (packetWriter == null) throw new System.NullReferenceException("packetWriter cannot be null.");

            _packetWriter = packetWriter;
            _writeMessageCommand = new DelegateCommand(OnWriteMessage, CanWriteMessage);
        }

        public ICommand WriteMessageCommand => _writeMessageCommand;

        public uint NumberOfBytesToRead
        {
            get => _numberOfBytesToRead;
            set => SetProperty(ref _numberOfBytesToRead, value);
        }

        public string ReadMessage
        {
            get => _readMessage;
            private set => SetProperty(ref _readMessage, value);
        }

        public string WriteMessage
        {
            get => _writeMessage;
            set
            {
                // Cleaning happens before storing, so the bound text shows only accepted
                // characters; for example, "05 00-0g" becomes "05000".
                SetProperty(ref _writeMessage, CleanTextInput(value));
                // Re-evaluates the command because cleaning may change the length between odd and
                // even.
                _writeMessageCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Converts untrusted hex text input to a byte array and writes the byte array as a packet.
        /// </summary>
        /// <param name="message">The hexadecimal string to be written.</param>
        public void RequestWriteMessage(string message)
        {
            _packetWriter.WriteBytes(HexStringToByteArray(message));
        }

        /// <summary>
        /// Converts a string of hex characters to a byte array.
        /// </summary>
        /// <param name="inputString">The input string.</param>
        /// <returns>The output byte array.</returns>
        public static byte[] HexStringToByteArray(string inputString)
        {
            // Each pair of characters becomes one byte, so "0A1f" gives {0x0A, 0x1F}. An odd
            // length throws when Substring reaches the final single character, and a non-hex pair
            // makes Convert.ToByte throw FormatException.
            var numberChars = inputString.Length;
            var bytes = new byte[numberChars / 2];
            for (var i = 0; i < numberChars; i += 2)
            {
                var index = i / 2;
                var stringSection = inputString.Substring(i, 2);
                bytes[index] = System.Convert.ToByte(stringSection, 16);
            }

            return bytes;
        }

        private bool CanWriteMessage()
        {
            var hasText = !string.IsNullOrEmpty(WriteMessage);
            // Odd lengths are rejected because HexStringToByteArray needs complete pairs.
            var stringIsCorrectGranularity = WriteMessage.Length % 2 == 0;
            return hasText && stringIsCorrectGranularity;
        }

        /// <summary>
        /// Accepts only hexadecimal characters 0-9, a-f and A-F.
        /// </summary>
        /// <param name="inputString">The input string.</param>
        private static string CleanTextInput(string inputString)
        {
            var cleanText = new StringBuilder();

            // Letter case is kept, since Convert.ToByte with base 16 accepts both cases.
            foreach (var character in inputString)
                if (character >= '0' && character <= '9' || character >= 'a' && character <= 'f' || character >= 'A' && character <= 'F')
                    cleanText.Append(character);

            return cleanText.ToString();
        }

        private void OnWriteMessage()
        {
            _packetWriter.WriteBytes(HexStringToByteArray(WriteMessage));
        }
    }
}
