using System.Windows;

// Generic.xaml in this assembly holds the default styles of its custom controls (ImageButton).
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
