using System.Reflection;
using System.Windows;

// Product and copyright come from the project file; ApplicationHelper reads all three.
[assembly: AssemblyTrademark("Thorlabs")]

// Themes/Generic.xaml in this assembly holds the default styles of its own controls.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
