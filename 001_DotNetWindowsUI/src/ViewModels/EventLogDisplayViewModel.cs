/*
 * Shows log messages from the SystemManager in a bindable list, newest first, capped at a maximum
 * count. OnLogging parses each incoming message into a LogViewModel and adds it to a queue. A
 * background thread started in the constructor drains that queue about every 100 ms and applies
 * removals and insertions to Logs through the dispatcher. Changing a category or level filter
 * re-subscribes with the new filters, and a MaxLogCountChangedEvent updates the cap and trims the
 * list. Copy and Save export the selected entries, or all entries when none are selected, off the
 * UI thread; Shutdown detaches the handlers and ends the reader thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Constants;
using DotNet_Windows_UI.Controls.CustomMessageBox;
using DotNet_Windows_UI.ViewModes.Helpers;
using Microsoft.Win32;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels
{
    public class EventLogDisplayViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// Entries parsed by OnLogging wait here until the reader thread moves them into Logs;
        /// every access is under _logBufferQueueLockObj.
        /// </summary>
        private readonly Queue<LogViewModel> _logBufferQueue = new Queue<LogViewModel>();
        private readonly object _logBufferQueueLockObj = new object();
        /// <summary>
        /// Guards Logs during the reader thread's updates, Clear, max-count trimming and the
        /// Copy/Save snapshots, all of which run off the UI thread; the changes themselves still go
        /// through the dispatcher.
        /// </summary>
        private readonly object _logsLockObj = new object();
        private readonly SystemManager _systemManager;
        /// <summary>
        /// Cleared while a copy or save is running, so both commands stay disabled until it
        /// finishes.
        /// </summary>
        private bool _canCopySaveExecute = true;
        private bool _includeCommunication = true;
        private bool _includeInternal;
        private bool _includeNativeAPI = true;
        private bool _includeUser = true;
        private bool _isPaused;
        private bool _isShutdown;
        private LogLevel _logLevel = LogLevel.Information;
        /// <summary>
        /// Upper bound on Logs, and also the limit the buffer queue is trimmed to while paused;
        /// replaced by OnMaxLogCountChanged.
        /// </summary>
        private int _maxLogCount = 10000;
        private ObservableCollection<LogViewModel> _selectedItems = new ObservableCollection<LogViewModel>();

        public EventLogDisplayViewModel(Dispatcher dispatcher, SystemManager systemManager, IEventAggregator eventAggregator)
        {
            _dispatcher = dispatcher;
            _systemManager = systemManager;
            _eventAggregator = eventAggregator;

            ClearFilterCommand = new DelegateCommand(ClearFilterCommandExecute);
            CopyCommand = new DelegateCommand(CopyCommandExecute, CopySaveCommandCanExecute);
            SaveCommand = new DelegateCommand(SaveCommandExecute, CopySaveCommandCanExecute);
            ClearCommand = new DelegateCommand(ClearCommandExecute);
            PauseCommand = new DelegateCommand(PauseCommandExecute);
            ResumeCommand = new DelegateCommand(ResumeCommandExecute);

            Logs = new ObservableCollection<LogViewModel>();

            _eventAggregator.GetEvent<Events.MaxLogCountChangedEvent>().Subscribe(OnMaxLogCountChanged);
            // The first subscription uses the same level and category values as the fields, so the
            // bound check boxes and the real filter agree from the start.
            systemManager.SubscribeToLogging(OnLogging, _logLevel,
                new LogCategoryFilters
                {
                    IncludeCommunication = _includeCommunication, IncludeInternal = _includeInternal, IncludeNativeApi = _includeNativeAPI, IncludeUser = _includeUser
                });

            // A background thread does not keep the process alive; the loop itself ends only after
            // Shutdown sets _isShutdown.
            var readLogThread = new Thread(ReadLogThreadExecute);
            readLogThread.IsBackground = true;
            readLogThread.Start();
        }

        public DelegateCommand CopyCommand { get; }

        public ICommand ClearCommand { get; }
        public ICommand ClearFilterCommand { get; }
        public ICommand PauseCommand { get; }
        public ICommand ResumeCommand { get; }
        public DelegateCommand SaveCommand { get; }

        public bool IncludeCommunication
        {
            get => _includeCommunication;
            set
            {
                SetProperty(ref _includeCommunication, value);
                // Re-subscribes so the new category filter applies to later messages; entries
                // already in Logs stay as they are.
                OnFilterChanged();
            }
        }

        public bool IncludeInternal
        {
            get => _includeInternal;
            set
            {
                SetProperty(ref _includeInternal, value);
                OnFilterChanged();
            }
        }

        public bool IncludeNativeAPI
        {
            get => _includeNativeAPI;
            set
            {
                SetProperty(ref _includeNativeAPI, value);
                OnFilterChanged();
            }
        }

        public bool IncludeUser
        {
            get => _includeUser;
            set
            {
                SetProperty(ref _includeUser, value);
                OnFilterChanged();
            }
        }

        /// <summary>
        /// While true, the reader thread leaves the queue alone and OnLogging trims it instead.
        /// </summary>
        public bool IsPaused
        {
            get => _isPaused;
            set => SetProperty(ref _isPaused, value);
        }

        public LogLevel LogLevel
        {
            get => _logLevel;
            set
            {
                // Only an actual level change rebuilds the subscription.
                if (SetProperty(ref _logLevel, value)) OnFilterChanged();
            }
        }

        public ObservableCollection<LogViewModel> Logs { get; }

        public ObservableCollection<LogViewModel> SelectedItems
        {
            get => _selectedItems;
            set => SetProperty(ref _selectedItems, value);
        }

        /// <summary>
        /// Detaches both handlers, then signals the reader thread, which exits after its current
        /// pass or sleep.
        /// </summary>
        public void Shutdown()
        {
            _eventAggregator.GetEvent<Events.MaxLogCountChangedEvent>().Unsubscribe(OnMaxLogCountChanged);
            _systemManager.UnsubscribeFromLogging(OnLogging);
            _isShutdown = true;
        }

        /// <summary>
        /// Writes the backing fields instead of the setters, so the subscription is rebuilt once
        /// rather than four times; the change notifications are therefore raised by hand.
        /// </summary>
        private void ClearFilterCommandExecute()
        {
            _includeUser = false;
            OnPropertyChanged("IncludeUser");
            _includeInternal = false;
            OnPropertyChanged("IncludeInternal");
            _includeCommunication = false;
            OnPropertyChanged("IncludeCommunication");
            _includeNativeAPI = false;
            OnPropertyChanged("IncludeNativeAPI");
            OnFilterChanged();
        }

        private void ClearCommandExecute()
        {
            // Runs on a pool thread so that waiting for _logsLockObj does not block the UI thread,
            // since the reader thread holds that lock while it waits on the dispatcher.
            Task.Run(() =>
            {
                lock (_logsLockObj)
                {
                    _dispatcher.Invoke(() => { Logs.Clear(); });
                }
            });
        }

        private async void CopyCommandExecute()
        {
            // Copy and Save share this flag, so neither can start while the other is running.
            _canCopySaveExecute = false;
            CopyCommand.RaiseCanExecuteChanged();
            SaveCommand.RaiseCanExecuteChanged();

            var copied = false;
            await Task.Run(() =>
            {
                List<LogViewModel> source;
                lock (_logsLockObj)
                {
                    // The list is copied under the lock so the reader thread cannot change it
                    // during enumeration; an empty selection means export everything.
                    source = SelectedItems.Count == 0 ? Logs.ToList() : SelectedItems.ToList();
                }
                // The clipboard needs an STA thread, which pool threads are not, so a dedicated
                // one is started and joined.
                var clipboardThread = new Thread(() =>
                {
                    try
                    {
                        Clipboard.SetText(string.Join("\n", source.Select(s => s.ToSemiStructuredString())));
                        copied = true;
                    }
                    catch (Exception)
                    {
                        // Any clipboard failure is reported through the message box below instead
                        // of being thrown.
                        copied = false;
                    }
                });
                clipboardThread.SetApartmentState(ApartmentState.STA);
                clipboardThread.Start();
                clipboardThread.Join();
            });

            // After the await, execution is back on the UI thread that ran the command, so the
            // command states and message box are updated there.
            _canCopySaveExecute = true;
            CopyCommand.RaiseCanExecuteChanged();
            SaveCommand.RaiseCanExecuteChanged();
            CustomMessageBox.Show(Application.Current.MainWindow, copied ? "Log entries copied to clipboard." : "Unable to copy log entries to clipboard.");
        }

        private bool CopySaveCommandCanExecute()
        {
            return _canCopySaveExecute;
        }

        /// <summary>
        /// Filters are passed only when subscribing, so a change is applied by unsubscribing and
        /// subscribing again with all current values.
        /// </summary>
        private void OnFilterChanged()
        {
            _systemManager.UnsubscribeFromLogging(OnLogging);
            _systemManager.SubscribeToLogging(OnLogging, _logLevel,
                new LogCategoryFilters
                {
                    IncludeUser = _includeUser, IncludeInternal = _includeInternal, IncludeCommunication = _includeCommunication, IncludeNativeApi = _includeNativeAPI
                });
        }

        /// <summary>
        /// Every message becomes exactly one entry. If the JSON cannot be parsed, a key is missing,
        /// or the level is not a LogLevel name, an Error entry in category "Software" with the
        /// current time carries the exception text instead.
        /// </summary>
        private void OnLogging(object sender, LogItemAddedEventArgs args)
        {
            var newLog = new LogViewModel();
            try
            {
                var data = JsonToDictionaryHelper.ToDictionary(args.Message);
                newLog.Timestamp = data[Log.JsonKeyTimestamp];
                newLog.Level = data[Log.JsonKeyLevel];
                newLog.LogLevel = (LogLevel)Enum.Parse(typeof(LogLevel), newLog.Level);
                newLog.Category = data[Log.JsonKeyCategory];
                newLog.Message = data[Log.JsonKeyMessage];
            }
            catch (Exception e)
            {
                newLog.Timestamp = DateTime.Now.ToString();
                newLog.Level = "Error";
                newLog.LogLevel = LogLevel.Error;
                newLog.Category = "Software";
                newLog.Message = e.Message;
            }

            lock (_logBufferQueueLockObj)
            {
                _logBufferQueue.Enqueue(newLog);
                // While paused, the reader thread does not drain the queue, so the oldest entries
                // are dropped here to keep at most _maxLogCount waiting; with a cap of 10000, the
                // 10001st message pushes out the first.
                while (_isPaused && _logBufferQueue.Count > _maxLogCount) // for ui does not being recreated during pause
                    _logBufferQueue.Dequeue();
            }
        }

        /// <summary>
        /// Stores the new cap for later reader passes and trims the existing list right away.
        /// </summary>
        private void OnMaxLogCountChanged(int maxLogCount)
        {
            _maxLogCount = maxLogCount;

            Task.Run(() =>
            {
                lock (_logsLockObj)
                {
                    _dispatcher.Invoke(() =>
                    {
                        // The end of Logs holds the oldest entries because new ones are inserted
                        // at index 0, so trimming from the end drops the oldest first.
                        while (Logs.Count > maxLogCount)
                            Logs.RemoveAt(Logs.Count - 1);
                    });
                }
            });
        }

        private void PauseCommandExecute()
        {
            IsPaused = true;
        }

        private void ReadLogThreadExecute()
        {
            while (!_isShutdown)
                if (_isPaused)
                {
                    Thread.Sleep(100);
                }
                else
                {
                    // The count is taken first, so entries that arrive after this point wait for
                    // the next pass.
                    var totalLogs = 0;

                    lock (_logBufferQueueLockObj)
                    {
                        totalLogs = _logBufferQueue.Count;
                    }

                    var tempLogs = new List<LogViewModel>();

                    lock (_logBufferQueueLockObj)
                    {
                        while (totalLogs > 0)
                        {
                            tempLogs.Add(_logBufferQueue.Dequeue());
                            totalLogs--;
                        }
                    }

                    // The lock is held for the whole update, so Clear, trimming and the Copy/Save
                    // snapshots never see a half-applied batch.
                    lock (_logsLockObj)
                    {
                        var index = 0;
                        var chunckSize = 100;
                        // How far Logs plus the new batch would exceed the cap; for example, 9950
                        // shown plus 100 new with a cap of 10000 gives 50, removed from the end.
                        // Zero or a negative value removes nothing.
                        var countNeedToRemove = Logs.Count + tempLogs.Count - _maxLogCount;
                        // When the excess covers the whole list, one Clear replaces removing item
                        // by item; for example, 20 shown plus 10050 new with a cap of 10000 gives
                        // 70, which is at least 20.
                        if (countNeedToRemove >= Logs.Count)
                            _dispatcher.Invoke(() => { Logs.Clear(); });
                        else
                            while (countNeedToRemove > 0)
                            {
                                // Each dispatcher call removes at most 100 items, so the UI thread
                                // regains control between chunks. The closure decrements the
                                // captured countNeedToRemove, and that is what ends the outer
                                // loop.
                                _dispatcher.Invoke(() =>
                                {
                                    var removedCount = 0;
                                    while (removedCount < chunckSize && countNeedToRemove > 0)
                                    {
                                        Logs.RemoveAt(Logs.Count - 1);
                                        removedCount++;
                                        countNeedToRemove--;
                                    }
                                });
                            }

                        // Inserting at index 0 in arrival order leaves the latest message at the
                        // top; index is captured and advanced inside the closure, which ends this
                        // loop.
                        while (index < tempLogs.Count)
                            _dispatcher.Invoke(() =>
                            {
                                var insertedCount = 0;
                                while (insertedCount < chunckSize && index < tempLogs.Count)
                                {
                                    Logs.Insert(0, tempLogs[index]);
                                    insertedCount++;
                                    index++;
                                }
                            });
                    }

                    // Waits between passes, so messages that arrive in the meantime are handled
                    // together as one batch.
                    Thread.Sleep(100);
                }
        }

        private void ResumeCommandExecute()
        {
            IsPaused = false;
        }

        private async void SaveCommandExecute()
        {
            var saveFileDialog = new SaveFileDialog { Filter = "Text file|*.txt|CSV file|*.csv|JSON file|*.json" };
            // ShowDialog returns bool?; only an explicit true goes on, so cancelling does nothing.
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    _canCopySaveExecute = false;
                    CopyCommand.RaiseCanExecuteChanged();
                    SaveCommand.RaiseCanExecuteChanged();

                    await Task.Run(() =>
                    {
                        var extension = Path.GetExtension(saveFileDialog.FileName).ToLower();
                        // Any other extension leaves format null and falls to the plain-text
                        // branch.
                        ExtensionFormat? format = null;
                        if (extension == ".txt")
                            format = ExtensionFormat.TXT;
                        else if (extension == ".csv")
                            format = ExtensionFormat.CSV;
                        else if (extension == ".json")
                            format = ExtensionFormat.JSON;

                        List<LogViewModel> entries;
                        lock (_logsLockObj)
                        {
                            entries = SelectedItems.Count == 0 ? Logs.ToList() : SelectedItems.ToList();
                        }

                        // FileMode.Create replaces any existing file of that name.
                        using (var fileStream = File.Open(saveFileDialog.FileName, FileMode.Create, FileAccess.Write))
                        using (var writer = new StreamWriter(fileStream))
                        {
                            if (format == ExtensionFormat.CSV)
                            {
                                foreach (var entry in entries)
                                    writer.WriteLine(entry.ToCommaSeparatedString());
                            }
                            else if (format == ExtensionFormat.JSON)
                            {
                                // Each entry is followed by a comma and a line break, the last one
                                // included; that trailing separator is overwritten below once this
                                // writer is closed.
                                writer.WriteLine("[");
                                foreach (var entry in entries)
                                {
                                    writer.Write(entry.ToJSONString());
                                    writer.WriteLine(',');
                                }

                                // With no entries the file holds "[", a line break and "]".
                                if (entries.Count == 0)
                                    writer.Write("]");
                            }
                            else
                            {
                                foreach (var entry in entries)
                                    writer.WriteLine(entry.ToSemiStructuredString());
                            }
                        }

                        // WriteLine ends with "\r\n" on Windows, so the file's last three bytes
                        // are ",\r\n"; seeking back three and writing "\r\n]" removes the final
                        // comma and closes the array.
                        if (format == ExtensionFormat.JSON && entries.Count > 0)
                        {
                            using (var fileStream = File.Open(saveFileDialog.FileName, FileMode.Open, FileAccess.Write))
                            {
                                fileStream.Seek(-3, SeekOrigin.End);
                                fileStream.WriteByte((byte)'\r');
                                fileStream.WriteByte((byte)'\n');
                                fileStream.WriteByte((byte)']');
                            }
                        }
                    });

                    _canCopySaveExecute = true;
                    CopyCommand.RaiseCanExecuteChanged();
                    SaveCommand.RaiseCanExecuteChanged();
                    CustomMessageBox.Show(Application.Current.MainWindow, "Log entries saved to file.");
                }
                catch
                {
                    // A failure in the background work lands here, which re-enables both commands
                    // so they do not stay disabled after an error.
                    _canCopySaveExecute = true;
                    CopyCommand.RaiseCanExecuteChanged();
                    SaveCommand.RaiseCanExecuteChanged();
                    CustomMessageBox.Show(Application.Current.MainWindow, "Unable to save log entries to file.");
                }
            }
        }

        /// <summary>
        /// Chosen from the file extension in SaveCommandExecute.
        /// </summary>
        private enum ExtensionFormat
        {
            TXT,
            JSON,
            CSV
        }
    }
}
