using System.ComponentModel;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.WPFApp.Navigation;
using QUANOTO.Ecat.WPFApp.Themes;

namespace QUANOTO.Ecat.WPFApp.Shell
{
    /// <summary>
    /// The main window (App.xaml's StartupUri). It applies the theme, hands the navigation service
    /// to the main view model and shows the page that the navigation service selects.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly NavigationService _navigationService;

        public MainWindow()
        {
            InitializeComponent();

            // The brushes the views look up (CheckboxDeterminate ...) come from the theme the
            // window settings name, with their error colours.
            var windowSettings = AppSettings.GetInstance().WindowSettings;
            IEcatBaseTheme theme = windowSettings?.ThemeMode == (int)ThemeType.Dark ? new DarkTheme() : new LightTheme();
            theme.SetTheme(windowSettings);
            var themeService = AppService.GetInstance().ServiceProvider.GetService<IThemeService>();
            themeService?.SetEcatTheme(theme);

            _navigationService = AppService.GetInstance().ServiceProvider.GetRequiredService<NavigationService>();
            DataContext = new MainViewModel(_navigationService);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is refused while a page or dialog holds unsaved work.
            if (!_navigationService.CanClose())
            {
                e.Cancel = true;
            }
        }
    }
}
