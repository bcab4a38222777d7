/*
 * Shows a device's calibration state, lets the user switch calibration on or off, and downloads
 * the device's calibration data when none is present. The constructor checks the local calibration
 * folder, builds two download URLs (plain and "M" variant), subscribes to device notifications and
 * reads the initial state. Each CalibrationStateChanged notification re-reads the state through
 * UpdateCalibrationState, which sets the bound flags and status message. A download tries the
 * plain URL, then the "M" URL, unzips the matching .dat entry into the calibration folder and
 * activates calibration.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;
using DotNet_Windows_UI.Common;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using CalibrationState = Thorlabs.MotionControl.XA.CalibrationState;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs
{
    public class CalibrationViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Status text shown in FileNotPresent state when the constructor's folder check failed.
        /// </summary>
        private const string CannotAccessLocalFolderMessage = "Unable to access user documents folder";
        private readonly ICalibration _calibration;
        private string _downloadStatusMessage;
        private readonly INotificationRaised _notificationRaised;
        private bool _isActiveChecked;
        private bool _isDownloadAvailable;
        private bool _isDownloading;
        private bool _isDownloadMode;

        /// <summary>
        /// URLs built once in the constructor from the template below, one per variant.
        /// </summary>
        private string _imperialDownload = string.Empty;
        private string _metricDownload = string.Empty;

        private string _calibrationFileFolder = string.Empty;
        private string _calibrationFileDestinationPath = string.Empty;
        private string _calibrationFileName = string.Empty;
        private HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Template whose tokens GetDownloadUrl replaces; part number and variant are joined with
        /// nothing between them.
        /// </summary>
        private string _baseCalibrationDownloadUrl =
            "https://calibration-downloads.example/calibrationfiles/%partnumber%%variant%/%deviceid%.zip";

        const string DeviceIDToken = "%deviceid%";
        const string PartNumberToken = "%partnumber%";
        const string VariantToken = "%variant%";

        public CalibrationViewModel(IDevice device, global::Common.Events.IEventAggregator eventAggregator)
        {
            _calibration = device as ICalibration;
            _notificationRaised = device as INotificationRaised;
            if (_calibration == null)
                throw new ArgumentNullException("_calibration cannot be null.");
            if (_notificationRaised == null)
                throw new ArgumentNullException("_notificationRaised cannot be null.");

            // Must run before the destination path is combined, because the check is what assigns
            // _calibrationFileFolder.
            IsDownloadAvailable = CheckLocalFolderAccessible();

            string deviceId = device.DeviceId;
            string partNumber = device.PartNumber;

            // The archive entry looked up later must have exactly this name, compared without
            // case.
            _calibrationFileName = $"{deviceId}.dat";
            _calibrationFileDestinationPath = Path.Combine(_calibrationFileFolder, _calibrationFileName);
            _imperialDownload = GetDownloadUrl(deviceId, partNumber, "");
            // For part number "ABC" and device id "123" this gives a path ending in
            // calibrationfiles/ABCM/123.zip, while the plain one ends in ABC/123.zip.
            _metricDownload = GetDownloadUrl(deviceId, partNumber, "M");
            
            _notificationRaised.NotificationRaised += OnNotificationRaised;

            SwitchCalibrationStateCommand = new DelegateCommand(SwitchCalibrationStateExecute);
            DownloadCalibrationCommand = new DelegateCommand(DownloadCalibrationFileExecute);

            UpdateCalibrationState();
        }        

        public void Dispose()
        {
        }

        public DelegateCommand DownloadCalibrationCommand { get; }

        public DelegateCommand SwitchCalibrationStateCommand { get; }

        public bool IsActiveChecked
        {
            get => _isActiveChecked;
            set
            {
                _isActiveChecked = value;
                OnPropertyChanged("IsActiveChecked");
            }
        }

        public bool IsDownloadAvailable
        {
            get => _isDownloadAvailable;
            set
            {
                _isDownloadAvailable = value;
                OnPropertyChanged("IsDownloadAvailable");
            }
        }

        public bool IsDownloading
        {
            get => _isDownloading;
            set
            {
                _isDownloading = value;
                OnPropertyChanged("IsDownloading");
            }
        }

        public bool IsDownloadMode
        {
            get => _isDownloadMode;
            set
            {
                _isDownloadMode = value;
                OnPropertyChanged("IsDownloadMode");
            }
        }
        
        public string DownloadStatusMessage
        {
            get => _downloadStatusMessage;
            set
            {
                _downloadStatusMessage = value;
                OnPropertyChanged("DownloadStatusMessage");
            }
        }

        /// <summary>
        /// Returns false if reading the path or creating the folder throws; CreateDirectory does
        /// nothing if the folder already exists.
        /// </summary>
        private bool CheckLocalFolderAccessible()
        {
            try
            {
                _calibrationFileFolder = ApplicationHelper.GetCalibrationPath();
                Directory.CreateDirectory(_calibrationFileFolder);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        
        private string GetDownloadUrl(string id, string partNumber, string variant)
        {
            // Plain string replacement, so an empty variant simply removes the token.
            return _baseCalibrationDownloadUrl
                .Replace(DeviceIDToken, id)
                .Replace(PartNumberToken, partNumber)
                .Replace(VariantToken, variant);
        }

        private void UpdateCalibrationState()
        {
            // A state not listed here leaves every flag and message as it was.
            switch (_calibration.GetCalibrationState())
            {
                case CalibrationState.Active:
                    IsActiveChecked = true;
                    IsDownloadMode = false;
                    break;
                case CalibrationState.Inactive:
                    IsActiveChecked = false;
                    IsDownloadMode = false;
                    break;
                case CalibrationState.FileNotPresent:
                    // IsDownloadMode is set only for FileNotPresent. The message reflects the folder
                    // check made in the constructor.
                    if (IsDownloadAvailable)
                    {
                        DownloadStatusMessage = "Data has not yet been downloaded";
                    }
                    else
                    {
                        DownloadStatusMessage = CannotAccessLocalFolderMessage;                        
                    }
                    
                    IsActiveChecked = false;
                    IsDownloadMode = true;
                    break;
            }
        }

        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            if (e.NotificationId == NotificationId.CalibrationStateChanged)
            {
                UpdateCalibrationState();
            }
        }
        
        /// <summary>
        /// Acts on the current checkbox value; the displayed state is refreshed later, when the
        /// device raises CalibrationStateChanged.
        /// </summary>
        private void SwitchCalibrationStateExecute()
        {
            if (_isActiveChecked)
            {
                _calibration.Activate();
            }
            else
            {
                _calibration.Deactivate();
            }
        }
        
        /// <summary>
        /// async void, so callers cannot await it; every exception inside the try is swallowed and
        /// reported only through the status message.
        /// </summary>
        private async void DownloadCalibrationFileExecute()
        {
            bool isSuccess = false;
            DownloadStatusMessage = string.Empty;
            IsDownloading = true;
            try
            {
                using (HttpResponseMessage httpResponse = await GetDownloadResponseAsync())
                {
                    if (IsZipContent(httpResponse))
                    {
                        await UnzipAndSaveAsync(httpResponse.Content);
                        // Set before Activate, so if Activate throws the message still reads
                        // "Download successful".
                        isSuccess = true;
                        _calibration.Activate();
                    }
                }
            }
            catch (Exception)
            {
                // Ignore exceptions - download result will be handled on the GUI
            }

            IsDownloading = false;
            if (!isSuccess)
            {
                DownloadStatusMessage = "Download file not available";
                // Turns off download availability after any failure, including a non-zip answer
                // from both URLs.
                IsDownloadAvailable = false;
            }
            else
            {
                DownloadStatusMessage = "Download successful";
            }
        }

        private bool IsZipContent(HttpResponseMessage httpResponse)
        {
            // A null response counts as not zip; the media type must match this exact string.
            return httpResponse != null && 
                   httpResponse.Content.Headers.ContentType.MediaType == "application/x-zip-compressed";
        }

        private async Task<HttpResponseMessage> GetDownloadResponseAsync()
        {
            // Tries the plain URL first; the metric response is returned whatever its type, so the
            // caller re-checks it.
            HttpResponseMessage response = await _httpClient.GetAsync(_imperialDownload);
            if (IsZipContent(response))
            {
                return response;
            }

            // The rejected first response is released before the second request reuses the shared
            // client.
            response.Dispose();
            response = await _httpClient.GetAsync(_metricDownload);
            return response;
        }
        
        private async Task UnzipAndSaveAsync(HttpContent content)
        {
            Stream contentStream = await content.ReadAsStreamAsync().ConfigureAwait(false);
            try
            {
                if (contentStream != null)
                {
                    // The whole archive is held in memory before it is read.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        contentStream.CopyTo(memoryStream);
                        ZipArchive archive = new ZipArchive(memoryStream);
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            // Entry.Name is the last path segment, so a matching file inside a
                            // folder of the archive also counts; if none matches, nothing is
                            // written and the method still returns normally.
                            if (string.Compare(entry.Name, _calibrationFileName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                using (Stream stream = entry.Open())
                                {
                                    using (FileStream fileStream =
                                        new FileStream(_calibrationFileDestinationPath, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        stream.CopyTo(fileStream);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                contentStream?.Dispose();
            }
        }
    }
}
