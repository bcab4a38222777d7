/*
 * Rotates status messages through a status bar on a background task. Messages live in a circular
 * singly linked list: _linkNode is the next one to show, and _tailNode is the node whose Next
 * points to it. Every change to the ring or to the counters happens under _linkLock. The show
 * methods insert at the head and wake the sleeper, so a new message appears without waiting out a
 * full interval. Each tick of DoRollingWork publishes the head through StatusMessage, and the
 * error and warning counters for messages in the ring decide Status.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DotNet_Windows_UI.Controls.StatusMessageDisplayer;

namespace DotNet_Windows_UI.Common.StatusBar
{
    /// A class for managing the status of the UI
    public class StatusBarManager : BindableBase, IDisposable
    {
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly int _interval;
        private readonly object _linkLock = new object();
        private readonly Sleeper _sleeper = new Sleeper();
        private bool _disposed;
        private int _errorCount;
        private LinkNode _linkNode;
        private IStatusMessage _statusMessage;
        private LinkNode _tailNode;
        private int _warningCount;

        /// <summary>
        /// The rolling loop starts here and runs until Dispose cancels the token. LongRunning asks
        /// for a dedicated thread, since the loop spends most of its time blocked in Sleeper.
        /// </summary>
        public StatusBarManager(int interval)
        {
            _interval = interval;
            _cancellationTokenSource = new CancellationTokenSource();
            Task.Factory.StartNew(DoRollingWork, _cancellationTokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Error outranks Warning: with one error and three warnings, Status is Error. It is Normal
        /// only when both counters are zero.
        /// </summary>
        public Status Status
        {
            get
            {
                if (_errorCount != 0)
                {
                    return Status.Error;
                }

                return _warningCount != 0 ? Status.Warning : Status.Normal;
            }
        }

        public IStatusMessage StatusMessage
        {
            get => _statusMessage;
            set => SetProperty(ref _statusMessage, value, nameof(StatusMessage));
        }

        /// <summary>
        /// Cancelling stops the loop once its current sleep ends. Then the ring's cycle is cut at
        /// the tail and each node's Next is cleared in turn. A second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _cancellationTokenSource.Cancel();

                lock (_linkLock)
                {
                    if (_tailNode != null)
                    {
                        _tailNode.Next = null;
                    }

                    if (_linkNode != null)
                    {
                        while (_linkNode.Next != null)
                        {
                            var temp = _linkNode.Next;
                            _linkNode.Next = null;
                            _linkNode = temp;
                        }
                    }
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Unlinks the given message if it is in the ring, comparing by reference, and lowers the
        /// matching counter. A message that is not found leaves everything unchanged.
        /// </summary>
        public void RemoveMessageAbiding(StatusMessageAbiding message)
        {
            lock (_linkLock)
            {
                if (_linkNode == null)
                {
                    return;
                }

                // The walk starts at the head with prevNode at the tail, since the tail is the
                // head's predecessor in the ring.
                var prevNode = _tailNode;
                var node = _linkNode;

                // A ring of one node is emptied outright. The shown message is also cleared if it
                // is abiding, so the bar stops showing it.
                if (_linkNode == _tailNode && _linkNode.StatusMessage == message)
                {
                    _linkNode = _tailNode = null;
                    _sleeper.Awake();
                    if (StatusMessage?.StatusChronergy == StatusChronergy.Abiding)
                    {
                        StatusMessage = null;
                    }

                    if (message.Status == Status.Error)
                    {
                        _errorCount--;
                    }
                    else if (message.Status == Status.Warning)
                    {
                        _warningCount--;
                    }

                    OnPropertyChanged(nameof(Status));
                    return;
                }

                do
                {
                    if (node.StatusMessage == message)
                    {
                        prevNode.Next = node.Next;
                        // Removing the head moves the head on to its successor, and removing the
                        // tail makes its predecessor the new tail; both keep _tailNode.Next equal
                        // to _linkNode.
                        if (node == _linkNode)
                        {
                            _linkNode = _linkNode.Next;
                            _tailNode.Next = _linkNode;
                        }

                        if (_tailNode == node)
                        {
                            _tailNode = prevNode;
                        }

                        // Waking the sleeper ends the loop's current wait, so the next tick runs
                        // now instead of after the interval.
                        _sleeper.Awake();

                        if (message.Status == Status.Error)
                        {
                            _errorCount--;
                        }
                        else if (message.Status == Status.Warning)
                        {
                            _warningCount--;
                        }

                        OnPropertyChanged(nameof(Status));
                        return;
                    }

                    prevNode = node;
                    // The loop stops once it is back at the head, so every node is checked once.
                    node = node.Next;
                } while (_linkNode != node);
            }
        }

        /// <summary>
        /// Each tick shows the head and advances. An abiding message stays in the ring and comes
        /// round again; any other message is unlinked after being shown once and no longer counts
        /// toward Status.
        /// </summary>
        private void DoRollingWork()
        {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                // Sleeps the full interval unless a show or remove call wakes it early. The lock
                // is taken only after the wait, so callers are not blocked during it.
                _sleeper.Sleep(_interval, 0);
                lock (_linkLock)
                {
                    if (_linkNode == null)
                    {
                        // continue leaves the lock block and goes back to sleep while the ring is
                        // empty.
                        continue;
                    }

                    if (_linkNode != null)
                    {
                        StatusMessage = _linkNode.StatusMessage;
                        if (StatusMessage.StatusChronergy == StatusChronergy.Abiding)
                        {
                            // Example: ring A (abiding) then B (show-once). The first tick shows A
                            // and rotates, making B the head and A the tail. The second tick shows
                            // B and unlinks it, leaving A pointing to itself as both head and
                            // tail.
                            _tailNode = _linkNode;
                            _linkNode = _linkNode.Next;
                        }
                        else if (_linkNode == _tailNode)
                        {
                            _linkNode = _tailNode = null;
                        }
                        else
                        {
                            _tailNode.Next = _linkNode.Next;
                            _linkNode = _linkNode.Next;
                        }

                        // Counters drop only for messages that leave the ring here; abiding
                        // messages keep counting until they are removed.
                        if (StatusMessage.StatusChronergy != StatusChronergy.Abiding)
                        {
                            if (StatusMessage.Status == Status.Error)
                            {
                                _errorCount--;
                            }
                            else if (StatusMessage.Status == Status.Warning)
                            {
                                _warningCount--;
                            }

                            OnPropertyChanged(nameof(Status));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The new message becomes the head, so it is the next one shown. Example: with X alone in
        /// the ring, adding Y gives head Y, with Y.Next = X and X.Next = Y, and X stays the tail.
        /// </summary>
        private void ShowMessage(IStatusMessage message)
        {
            lock (_linkLock)
            {
                if (_linkNode == null)
                {
                    _tailNode = _linkNode = new LinkNode { StatusMessage = message };
                    _linkNode.Next = _linkNode;
                }
                else
                {
                    _linkNode = new LinkNode { StatusMessage = message, Next = _linkNode };
                    _tailNode.Next = _linkNode;
                }

                if (message.Status == Status.Error)
                {
                    _errorCount++;
                }
                else if (message.Status == Status.Warning)
                {
                    _warningCount++;
                }

                OnPropertyChanged(nameof(Status));
            }

            // Called outside the lock; it ends the loop's current wait so the new head is shown at
            // once.
            _sleeper.Awake();
        }


        /// <summary>
        /// Before adding, an abiding message at the head is unlinked and its counter lowered, so
        /// the new one replaces it; abiding messages elsewhere in the ring stay. The instance is
        /// returned so the caller can update its text or pass it to RemoveMessageAbiding.
        /// </summary>
        public StatusMessageAbiding ShowMessageAbiding(Status status, string message)
        {
            lock (_linkLock)
            {
                if (_linkNode != null && _linkNode.StatusMessage.StatusChronergy == StatusChronergy.Abiding)
                {
                    if (_linkNode.StatusMessage.Status == Status.Error)
                    {
                        _errorCount--;
                    }
                    else if (_linkNode.StatusMessage.Status == Status.Warning)
                    {
                        _warningCount--;
                    }

                    if (_linkNode == _tailNode)
                    {
                        _linkNode = _tailNode = null;
                    }
                    else
                    {
                        _tailNode.Next = _linkNode.Next;
                        _linkNode = _linkNode.Next;
                    }
                }
            }

            var statusMessageAbiding = new StatusMessageAbiding(status, message);
            ShowMessage(statusMessageAbiding);

            return statusMessageAbiding;
        }

        /// <summary>
        /// Wraps the text in a StatusMessageOnce and adds it at the head of the ring.
        /// </summary>
        public void ShowMessageOnce(Status status, string message)
        {
            ShowMessage(new StatusMessageOnce(status, message));
        }


        /// <summary>
        /// A ring node. Next is never null while a node is in the ring, because a ring of one node
        /// points to itself.
        /// </summary>
        private class LinkNode
        {
            public LinkNode Next { get; set; }

            public IStatusMessage StatusMessage { get; set; }
        }

        /// <summary>
        /// StatusChronergy has no setter or initialiser, so it keeps the enum's default value.
        /// </summary>
        private class StatusMessageOnce : IStatusMessage
        {
            public StatusMessageOnce(Status status, string statusMessage)
            {
                Status = status;
                StatusMessage.Message = statusMessage;
            }

            public Status Status { get; }

            public StatusMessage StatusMessage { get; } = new StatusMessage();

            public StatusChronergy StatusChronergy { get; }
        }
    }
}
