/*
 * Turns a motion device's status notifications into status bar messages and publishes whether the
 * device is moving or settled. The constructor subscribes to the device's NotificationRaised event
 * and to the aggregator's MoveStatusChangedEvent, and Close must be called to undo both and
 * dispose the manager. Fault flags become persistent error messages, kept in dictionaries so that
 * clearing a flag or error code removes the matching message. Movement flags feed a busy counter
 * that publishes moving true or false. Each moving=true event starts a background poll that
 * publishes false once the device's movement flags all read false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Common.StatusBar;
using DotNet_Windows_UI.EventArguments;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels
{
    /// <summary>
    /// Holds per-device state that only the constructor sets up: the two device interfaces, the
    /// movement ids to poll, and the records of messages currently shown.
    /// </summary>
    public class StatusBarViewModel : BindableBase
    {
        #region Constants

        /// <summary>
        /// Message text shown for each fault status item, passed to UpdateStatus by the matching
        /// switch case in OnNotificationRaised.
        /// </summary>
        private const string BusCurrentFaultStr           = "Bus current fault.";
        private const string BusOvercurrentStr            = "Bus overcurrent.";
        private const string BusVoltageFaultStr           = "Bus voltage fault.";
        private const string CommutationErrorStr          = "Communication error.";
        private const string E2PROMFailureStr             = "E2PROM failure.";
        private const string EncoderFaultStr              = "Encoder fault.";
        private const string ErrorStr                     = "Error.";
        private const string InstrumentErrorStr           = "Instrument error.";
        private const string MotorOvercurrentStr          = "Motor overcurrent.";
        private const string OvercurrentStr               = "Overcurrent.";
        private const string OverloadStr                  = "Overload.";
        private const string OvertemperatureStr           = "Overtemperature.";
        private const string PhaseInitializationFailureStr= "Phase initialization failure.";
        private const string PositionErrorStr             = "Position error.";
        private const string PositionUnderTravelErrorStr  = "Position under travel.";
        private const string PositionOverTravelErrorStr   = "Position over travel.";
        private const string ZeroingFailureErrorStr       = "Zeroing failure.";

        #endregion

        #region Fields

        private readonly IEventAggregator _eventAggregator;
        private readonly INotificationRaised _notificationRaised;
        private readonly StatusBarManager _statusBarManager;
        private readonly IStatusItems _statusItems;
        /// <summary>
        /// The subset of the five movement ids that this device reports, and the only flags the
        /// background poll reads.
        /// </summary>
        private readonly StatusItemId[] _supportedMovementStatus;

        /// <summary>
        /// Net count of movement flags seen turning on minus those seen turning off, never taken
        /// below zero.
        /// </summary>
        private uint _busyStatusCount;

        /// <summary>
        /// One shown message per fault status item, so a repeated true notification does not add a
        /// duplicate and a false one can find the message to remove.
        /// </summary>
        private readonly Dictionary<StatusItemId, StatusMessageAbiding> _statusIdToMessageDic = new Dictionary<StatusItemId, StatusMessageAbiding>();
        /// <summary>
        /// Shown messages keyed by unrecognised error code, so each distinct nonzero code appears
        /// once until a zero code clears them all.
        /// </summary>
        private readonly Dictionary<long, StatusMessageAbiding> _unrecognizedToMessageDic = new Dictionary<long, StatusMessageAbiding>();

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// The device must implement both INotificationRaised and IStatusItems; a null device also
        /// fails these checks, because the as casts yield null.
        /// </summary>
        public StatusBarViewModel(IDevice device, IEventAggregator eventAggregator)
        {
            // set the time out to 1s
            _statusBarManager = new StatusBarManager(1000);
            _eventAggregator = eventAggregator;
            _notificationRaised = device as INotificationRaised;
            _statusItems = device as IStatusItems;

            // Both checks run before any subscription, so a failed construction leaves no handler
            // attached to the device or the aggregator.
            if (_notificationRaised == null)
            {
                throw new ArgumentNullException("_notificationRaised cannot be null.");
            }

            if (_statusItems == null)
            {
                throw new ArgumentNullException("_statusItems cannot be null.");
            }

            // Every status item id that counts as movement; the device may support only some of
            // them.
            var allMovementStatus = new StatusItemId[] {
                StatusItemId.Homing,
                StatusItemId.MovingClockwise,
                StatusItemId.MovingCounterclockwise,
                StatusItemId.JoggingClockwise,
                StatusItemId.JoggingCounterclockwise
            };

            // Keeps the device's own supported ids that are movement ids. For example, a device
            // with no jog items yields only Homing and the two Moving ids.
            _supportedMovementStatus = DeviceHelper.GetStatusItems(device).Select(item => item.Id).Where(id => allMovementStatus.Contains(id)).ToArray();

            // This view model both listens to and publishes MoveStatusChangedEvent, so its own
            // moving=true publications start the poll in OnMoveStatusChanged.
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Subscribe(OnMoveStatusChanged);
            _notificationRaised.NotificationRaised += OnNotificationRaised;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposed so the view can bind to the messages the manager shows.
        /// </summary>
        public StatusBarManager StatusBarManager { get { return _statusBarManager; } }
        #endregion

        #region Methods

        /// <summary>
        /// Clean up functions
        /// </summary>
        public void Close()
        {
            // Detaches in the reverse order of the constructor's subscriptions, so no further
            // notifications or move events reach this instance.
            _notificationRaised.NotificationRaised -= OnNotificationRaised;
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Unsubscribe(OnMoveStatusChanged);
            // Ends the manager's rolling thread, which otherwise outlives the device window.
            _statusBarManager.Dispose();
        }

        /// <summary>
        /// Use all the actuator dependent movement status item to determine whether the motor is moving
        /// </summary>
        /// <returns>Returns whether the device is moving</returns>
        private bool GetActuatorTypeIsMoving()
        {
            // Returns true at the first movement flag that is set. With an empty supported list it
            // returns false straight away, so a poll ends after a single 100 ms wait.
            foreach (var status in _supportedMovementStatus)
            {
                if (_statusItems.GetStatusItem(status).GetBoolean())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This method is triggered when MoveStatusChangedEvent is raised
        /// </summary>
        /// <param name="args">MoveStatusChangedEventArgs arguments</param>
        private void OnMoveStatusChanged(MoveStatusChangedEventArgs args)
        {
            // Runs off the publishing thread, so the publisher is not blocked for the length of
            // the move.
            Task.Run(() => 
            {
                // need to have an independent thread to monitor after the device is moving just in case this event triggered after the move has finished.
                if (args.IsMoving)
                {
                    // The do-while waits 100 ms before the first check, so a move that has already
                    // ended is still reported as finished after one interval.
                    do
                    {
                        // poll every 100ms
                        Thread.Sleep(100);
                    } while (GetActuatorTypeIsMoving());

                    // This publication reaches OnMoveStatusChanged too, but with IsMoving false it
                    // starts no new poll. Each moving=true event runs its own poll, so one move
                    // can publish false more than once.
                    _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_statusItems as IDevice, false));
                }
            });
        }

        /// <summary>
        /// This method is triggered when NotificationRaised is raised
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">NotificationRaisedEventArgs arguments</param>
        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            // Notifications other than status item changes are ignored.
            var statusEventArgs = e as StatusItemChangedEventArgs;

            if (statusEventArgs != null)
            {
                foreach (var statusItemId in statusEventArgs.StatusItemIds)
                {
                    switch (statusItemId)
                    {
                        // Any movement flag change updates the busy count and publishes the
                        // resulting moving state.
                        case StatusItemId.MovingClockwise:
                        case StatusItemId.MovingCounterclockwise:
                        case StatusItemId.Homing:
                        case StatusItemId.JoggingClockwise:
                        case StatusItemId.JoggingCounterclockwise:
                            UpdateIsBusy(statusItemId);
                            break;

                        // Forwards the current Settled flag as the enable status, with the device
                        // as the source.
                        case StatusItemId.Settled:
                            {
                                var isSettled = _statusItems.GetStatusItem(statusItemId).GetBoolean();
                                _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Publish(new EnableStatusChangedEventArgs(_statusItems as IDevice, isSettled));
                            }
                            break;

                        #region Status item updates

                        // Each fault flag shows or removes its fixed message through UpdateStatus,
                        // based on the flag's current value.
                        case StatusItemId.Error:                   UpdateStatus(StatusItemId.Error, ErrorStr);                                              break;
                        case StatusItemId.EncoderFault:            UpdateStatus(StatusItemId.EncoderFault, EncoderFaultStr);                                break;
                        case StatusItemId.PhaseInitializationFailure:UpdateStatus(StatusItemId.PhaseInitializationFailure, PhaseInitializationFailureStr);  break;
                        case StatusItemId.CommutationError:        UpdateStatus(StatusItemId.CommutationError, CommutationErrorStr);                        break;
                        case StatusItemId.MotorOvercurrent:        UpdateStatus(StatusItemId.MotorOvercurrent, MotorOvercurrentStr);                        break;
                        case StatusItemId.BusOvercurrent:          UpdateStatus(StatusItemId.BusOvercurrent, BusOvercurrentStr);                            break;
                        case StatusItemId.BusVoltageFault:         UpdateStatus(StatusItemId.BusVoltageFault, BusVoltageFaultStr);                          break;
                        case StatusItemId.BusCurrentFault:         UpdateStatus(StatusItemId.BusCurrentFault, BusCurrentFaultStr);                          break;
                        case StatusItemId.Overtemperature:         UpdateStatus(StatusItemId.Overtemperature, OvertemperatureStr);                          break;
                        case StatusItemId.Overload:                UpdateStatus(StatusItemId.Overload, OverloadStr);                                        break;
                        case StatusItemId.E2PROMFailure:           UpdateStatus(StatusItemId.E2PROMFailure, E2PROMFailureStr);                              break;
                        case StatusItemId.Overcurrent:             UpdateStatus(StatusItemId.Overcurrent, OvercurrentStr);                                  break;
                        case StatusItemId.PositionError:           UpdateStatus(StatusItemId.PositionError, PositionErrorStr);                              break;
                        case StatusItemId.InstrumentError:         UpdateStatus(StatusItemId.InstrumentError, InstrumentErrorStr);                          break;
                        case StatusItemId.PositionOverTravel:      UpdateStatus(StatusItemId.PositionOverTravel, PositionOverTravelErrorStr);               break;
                        case StatusItemId.PositionUnderTravel:     UpdateStatus(StatusItemId.PositionUnderTravel, PositionUnderTravelErrorStr);             break;
                        case StatusItemId.ZeroingFailure:          UpdateStatus(StatusItemId.ZeroingFailure, ZeroingFailureErrorStr);                       break;

                        #endregion // Status item updates

                        // Unlike the fault flags, this item carries an integer code, so each
                        // distinct code gets its own message.
                        case StatusItemId.UnrecognisedError:
                            {
                                // get the value of the unrecognized error
                                var unrecognizedInteger = _statusItems.GetStatusItem(StatusItemId.UnrecognisedError).GetInteger();

                                // if the error code is 0 it means that the error is rectified so we should remove this error
                                if (unrecognizedInteger == 0)
                                {
                                    // remove all current unrecognized error from display
                                    foreach (var message in _unrecognizedToMessageDic.Values)
                                    {
                                        // Removes every unrecognised error message, not only the
                                        // one for the last code, because a zero code carries no
                                        // information about which errors cleared.
                                        _statusBarManager.RemoveMessageAbiding(message);
                                    }

                                    // remove all unrecognized error record
                                    _unrecognizedToMessageDic.Clear();
                                }
                                else if (!_unrecognizedToMessageDic.ContainsKey(unrecognizedInteger))
                                {
                                    // Example: code 5 shows "Unrecognised error: 5.", a repeated 5
                                    // is skipped by the ContainsKey check, and a later 7 adds a
                                    // second message. A 0 then removes both.
                                    var message = _statusBarManager.ShowMessageAbiding(Status.Error, string.Format("Unrecognised error: {0}.", unrecognizedInteger));

                                    // add the unrecognized error message to unrecognized error record
                                    _unrecognizedToMessageDic.Add(unrecognizedInteger, message);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Update the number of status busy count and send the event to the MoveStatusChanged subscribers
        /// </summary>
        /// <param name="statusItemId">The status item id to get the boolean</param>
        private void UpdateIsBusy(StatusItemId statusItemId)
        {
            // increase the busy count if busy status is true else decrease busy count
            if (_statusItems.GetStatusItem(statusItemId).GetBoolean())
            {
                // The count rises once for each true notification, so two movement flags on at
                // once give a count of 2.
                _busyStatusCount++;
            }
            else if (_busyStatusCount > 0)
            {
                // A false notification while the count is already zero leaves it at zero rather
                // than wrapping the unsigned value.
                _busyStatusCount--;
            }

            // Publishes on every movement notification, not only when the state changes. Example:
            // Homing on gives 1 (true), Homing off gives 0 (false), a stray off gives 0 (false
            // again).
            if (_busyStatusCount == 0)
            {
                _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_statusItems as IDevice, false));
            }
            else
            {
                _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_statusItems as IDevice, true));
            }
        }
        /// <summary>
        /// Update status if the error status has already been displayed and the error flag is false, else print the message out
        /// </summary>
        /// <param name="statusItemId">The status item id to get the boolean</param>
        /// <param name="message">Corresponding message to the status item</param>
        private void UpdateStatus(StatusItemId statusItemId, string message)
        {
            // if the error status message has already been displayed and the error flag is false then remove the status message, else publish a new status message
            if (_statusIdToMessageDic.ContainsKey(statusItemId))
            {
                // The flag is read again here, so a duplicate true notification leaves the shown
                // message in place.
                if (!_statusItems.GetStatusItem(statusItemId).GetBoolean())
                {
                    _statusBarManager.RemoveMessageAbiding(_statusIdToMessageDic[statusItemId]);
                    _statusIdToMessageDic.Remove(statusItemId);
                }
            }
            else if (_statusItems.GetStatusItem(statusItemId).GetBoolean())
            {
                // Shown only when the flag is set and no message exists for the item. A false flag
                // with no message does nothing.
                var statusMessage = _statusBarManager.ShowMessageAbiding(Status.Error, message);
                _statusIdToMessageDic.Add(statusItemId, statusMessage);
            }
        }

        #endregion // Methods
    }
}
