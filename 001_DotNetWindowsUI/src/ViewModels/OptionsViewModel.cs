/*
 * Backs the options dialog. It lists every ThemeMode value, applies the chosen theme to the
 * application, and publishes the maximum log count through the event aggregator so the event log
 * view can trim its list. The constructor loads the theme list and the current theme before any
 * binding reads them.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Imaging;
using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.ViewModels
{
    public class OptionsViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private ThemeMode _selectedTheme;
        /// <summary>
        /// Starts at the same 10000 as the event log view, and nothing is published until the value
        /// changes.
        /// </summary>
        private int _maxLogCount = 10000;

        public OptionsViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            GetThemeStyles();
        }

        public BitmapImage ApplicationIcon => ApplicationHelper.GetApplicationIcon();
        public ObservableCollection<ThemeMode> AvailableThemeStyles { get; private set; }

        public int MaxLogCount
        {
            get => _maxLogCount;
            set
            {
                // SetProperty returns false for an unchanged value, so subscribers are notified
                // only of real changes.
                if (SetProperty(ref _maxLogCount, value)) _eventAggregator.GetEvent<Events.MaxLogCountChangedEvent>().Publish(_maxLogCount);
            }
        }

        public string PrereleaseLabel => ApplicationHelper.GetPrereleaseLabel();

        public ThemeMode SelectedTheme
        {
            get => _selectedTheme;
            set
            {
                // The guard keeps ApplyTheme from running for an unchanged value, including the
                // initial load when the field already matches.
                if (_selectedTheme != value)
                {
                    SetProperty(ref _selectedTheme, value);
                    ApplyTheme();
                }
            }
        }

        private void ApplyTheme()
        {
            ApplicationTheme.SetThemeMode(_selectedTheme);
        }

        private void GetThemeStyles()
        {
            var themeStyles = System.Enum.GetValues(typeof(ThemeMode)).Cast<ThemeMode>();

            AvailableThemeStyles = new ObservableCollection<ThemeMode>(themeStyles);
            // Reads the theme already in effect so the dialog opens showing it; going through the
            // setter applies it again only if it differs from the field's default.
            SelectedTheme = ApplicationTheme.GetThemeMode();
        }
    }
}
