/*
 * A window for picking a unit through a SelectUnitViewModel. Result holds a "DialogResult" code,
 * which starts as MessageBoxResult.None and becomes Cancel when a pick from the FS list closes the
 * dialog. The FS button toggles its chevron and, when opening, moves FsListCard under the button,
 * measured against DlgCard. Picking an entry in that list passes the view model's UnitTypeId to
 * OnUnitButtonClick and closes the window.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Domain.Types;
using MaterialDesignThemes.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for SelectUnitDialog.xaml
    /// </summary>
    public partial class SelectUnitDialog : Window
    {
        public SelectUnitViewModel ViewModel { get; set; }
        /// <summary>
        /// Created at construction so Codes can be written before any dialog logic runs.
        /// </summary>
        public Result Result { get; set; } = new Result();

        public SelectUnitDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() loads the XAML first, so UnitSourceTabCtl exists when the tab is
        /// chosen below; a view model of another type throws at the cast.
        /// </summary>
        public SelectUnitDialog(object viewModel) : this()
        {
            ViewModel = (SelectUnitViewModel)viewModel;
            DataContext = viewModel;
            // Add throws on an existing key; it runs once per instance, so the key is new here.
            Result.Codes.Add("DialogResult", (long)MessageBoxResult.None);
            this.Owner = Application.Current.MainWindow;
            // When only RALRITO units may be chosen, the RALRITO tab opens first instead of the default
            // tab.
            if (ViewModel.CanSelectRALRITOUnits && !ViewModel.CanSelectQUANOTOUnits)
            {
                this.UnitSourceTabCtl.SelectedItem = this.ralritoUnitTab;
            }
        }

        /// <summary>
        /// Closes first and then records Cancel; Result stays readable on the closed window.
        /// </summary>
        private void CloseView()
        {
            // Passes null EventArgs, which the handler never reads.
            ExitAnimation_Completed(this, null);
            Result.Codes["DialogResult"] = (long)MessageBoxResult.Cancel;
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            Close();
        }

        private void FsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Events that only remove a selection have no added items and are ignored.
            if (e.AddedItems.Count > 0)
            {
                ViewModel.EnableUnitCreation = false;//prevent premature unit creation via property change
                ViewModel.ShowFSList = false;
                ViewModel.OnUnitButtonClick(ViewModel.UnitTypeId);
                CloseView();
                e.Handled = true;
            }
        }

        private void FSBtn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                // Tag keeps the open state: null or 0 means collapsed, 1 means expanded.
                if(btn.Tag == null || (int)btn.Tag == 0)
                {
                    (btn.Content as PackIcon).Kind = PackIconKind.ChevronUp;
                    btn.Tag = 1;
                    // Example: button at (300, 40) in DlgCard, Height 24, Width 24, card Width 200
                    // gives Top 40+24+2=66 and Left 300-200+24=124, so the card's right edge lines
                    // up with the button's. Height and Width are the set sizes, not the actual
                    // ones, so they need explicit values.
                    Point position = btn.TransformToAncestor(DlgCard).Transform(new Point(0, 0));
                    Thickness margin = FsListCard.Margin;
                    margin.Top = position.Y + btn.Height + 2;
                    margin.Left = position.X - FsListCard.Width + btn.Width;
                    FsListCard.Margin = margin;
                }
                else
                {
                    (btn.Content as PackIcon).Kind = PackIconKind.ChevronDown;
                    // Collapsing only swaps the icon and Tag; the card's margin is left as it was.
                    btn.Tag = 0;
                }
                e.Handled = true;
            }
        }
    }
}
