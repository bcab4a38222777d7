/*
 * A status message that stays in the status bar rotation until it is removed, with text that
 * UpdateMessage can change in place. The manager's ring holds this same object, so new text shows
 * on its next turn.
 */
using DotNet_Windows_UI.Controls.StatusMessageDisplayer;

namespace DotNet_Windows_UI.Common.StatusBar
{
    public class StatusMessageAbiding : IStatusMessage
    {
        public StatusMessageAbiding(Status status, string statusMessage)
        {
            Status = status;
            StatusMessage.Message = statusMessage;
        }

        public Status Status { get; }

        public void UpdateMessage(string message)
        {
            StatusMessage.Message = message;
        }

        public override string ToString()
        {
            return StatusMessage.Message;
        }

        public StatusChronergy StatusChronergy { get; } = StatusChronergy.Abiding;

        public StatusMessage StatusMessage { get; } = new StatusMessage();
    }
}
