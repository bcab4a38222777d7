/*
 * Switches the application between dark and light styling by swapping one resource dictionary in
 * Application.Current.Resources.MergedDictionaries. It then records the chosen mode on App, where
 * GetThemeMode reads it back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.Common
{
    public static class ApplicationTheme
    {
        private static string _darkThemeUri = "Styles/DarkTheme.xaml";
        private static string _lightThemeUri = "Styles/LightTheme.xaml";

        public static Enums.ThemeMode GetThemeMode()
        {
            return App.ActiveThemeMode;
        }

        /// <summary>
        /// Copies each merged dictionary's Source by position and remembers the last position whose
        /// Source contains either theme path. It replaces only that slot, then rebuilds the whole
        /// list in the same order, so the other dictionaries keep their places. With no theme
        /// dictionary found, position 0 is replaced; on an empty list the indexer set adds the
        /// theme as the only dictionary.
        /// </summary>
        public static void SetThemeMode(Enums.ThemeMode theme)
        {
            Dictionary<int, Uri> mergedDictionaries = new Dictionary<int, Uri>();
            string themeStyleUri = string.Empty;
            int themeIndex = 0;
            int mergedDictionaryCount = 0;

            foreach (ResourceDictionary dictionary in Application.Current.Resources.MergedDictionaries)
            {
                if (dictionary.Source.ToString().Contains(_darkThemeUri) ||
                    dictionary.Source.ToString().Contains(_lightThemeUri))
                {
                    themeIndex = mergedDictionaryCount;
                }

                mergedDictionaries.Add(mergedDictionaryCount, dictionary.Source);
                mergedDictionaryCount += 1;
            }

            switch (theme)
            {
                case Enums.ThemeMode.Dark:
                    themeStyleUri = _darkThemeUri;
                    break;
                case Enums.ThemeMode.Light:
                    themeStyleUri = _lightThemeUri;
                    break;
            }

            mergedDictionaries[themeIndex] = new Uri(themeStyleUri, UriKind.Relative);

            Application.Current.Resources.MergedDictionaries.Clear();
            foreach (KeyValuePair<int, Uri> newDictionary in mergedDictionaries)
            {
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = newDictionary.Value });
            }

            App.SetActiveThemeMode(theme);
        }
    }
}
