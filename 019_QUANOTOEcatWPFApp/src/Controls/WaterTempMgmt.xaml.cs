/*
 * Keeps a Water/Glycol combo box, a glycol percentage text box and the IsGlycol and GlycolPct
 * properties consistent with one another. A change to GlycolPct runs CheckGlycolPct, which picks
 * the fluid from the typed percentage. A choice in the combo box runs the selection handler, which
 * adjusts the percentage to suit the fluid. A change to IsGlycol moves the combo box. The
 * _canUpdate flag stops these updates from re-entering one another. FluidTemp and GPM are plain
 * bindable strings.
 */
using QUANOTO.Extensions;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Controls
{
    public partial class WaterTempMgmt : UserControl
    {
        public string GlycolPct
        {
            get => (string)GetValue(GlycolPctProperty);
            set => SetValue(GlycolPctProperty, value);
        }
        public static readonly DependencyProperty GlycolPctProperty =
            DependencyProperty.Register("GlycolPct", typeof(string), typeof(WaterTempMgmt), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnGlycolPctChanged)));

        public string FluidTemp
        {
            get => (string)GetValue(FluidTempProperty);
            set => SetValue(FluidTempProperty, value);
        }
        public static readonly DependencyProperty FluidTempProperty =
            DependencyProperty.Register("FluidTemp", typeof(string), typeof(WaterTempMgmt), new PropertyMetadata(string.Empty));

        public string GPM
        {
            get => (string)GetValue(GPMProperty);
            set => SetValue(GPMProperty, value);
        }
        public static readonly DependencyProperty GPMProperty =
            DependencyProperty.Register("GPM", typeof(string), typeof(WaterTempMgmt), new PropertyMetadata(string.Empty));


        /// <summary>
        /// False while one of the update methods is rewriting the other controls. The change
        /// callbacks set off by those writes then return at once instead of undoing the edit in
        /// progress.
        /// </summary>
        private bool _canUpdate = true;

        public bool IsGlycol
        {
            get => (bool)GetValue(IsGlycolProperty);
            set => SetValue(IsGlycolProperty, value);
        }

        public static readonly DependencyProperty IsGlycolProperty =
            DependencyProperty.Register("IsGlycol", typeof(bool), typeof(WaterTempMgmt), new PropertyMetadata(false, new PropertyChangedCallback(OnIsGlycolChanged)));


        public WaterTempMgmt()
        {
            InitializeComponent();
            List<string> fluidTypes = new List<string> { "Water", "Glycol" };
            FluidTypeCbx.ItemsSource = fluidTypes;
            // During construction IsGlycol still holds its default of false, so Water is selected.
            FluidTypeCbx.SelectedIndex = IsGlycol == false ? 0 : 1;
        }

        /// <summary>
        /// Derives the fluid from the text box, not from the GlycolPct value. For example, "25"
        /// selects Glycol and sets IsGlycol. Empty or "0" selects Water and clears IsGlycol. "-5"
        /// selects Water and resets the text to "0", leaving IsGlycol unchanged.
        /// </summary>
        public void CheckGlycolPct()
        {
            if (_canUpdate)
            {
                try
                {
                    _canUpdate = false;
                    double pct = string.IsNullOrEmpty(GlycolPctTxb.Text) == false ? GlycolPctTxb.Text.ToDouble() : 0;
                    if (pct >= 0)
                    {
                        if(pct == 0)
                        {
                            FluidTypeCbx.SelectedIndex = 0;
                            IsGlycol = false;
                        }
                        else
                        {
                            FluidTypeCbx.SelectedIndex = 1;
                            IsGlycol = true;
                        }
                    }
                    else
                    {
                        FluidTypeCbx.SelectedIndex = 0;
                        GlycolPctTxb.Text = "0";
                        GlycolPctTxb.SelectAll();
                    }
                }
                finally
                {
                    // Reset in finally so that a throwing conversion cannot leave updates disabled
                    // for good.
                    _canUpdate = true;
                }
            }
        }

        /// <summary>
        /// Choosing Glycol raises a percentage below 10 to 10, and choosing Water forces it to 0.
        /// Setting GlycolPct here calls CheckGlycolPct, which does nothing because _canUpdate is
        /// false.
        /// </summary>
        private void FluidTypeCbx_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_canUpdate)
            {
                try
                {
                    _canUpdate = false;
                    IsGlycol = FluidTypeCbx.SelectedIndex == 1 ? true : false;
                    if (IsGlycol)
                    {
                        if (GlycolPctTxb.Text.ToDouble() < 10)
                        {
                            GlycolPctTxb.Text = "10";
                            GlycolPct = "10";
                        }
                    }
                    else
                    {
                        GlycolPctTxb.Text = "0";
                        GlycolPct = "0";
                    }
                    GlycolPctTxb.SelectAll();
                }
                finally { _canUpdate = true; }
            }
            // Marked handled so the routed SelectionChanged event does not bubble on to enclosing
            // selectors.
            e.Handled = true;
        }


        /// <summary>
        /// Maps false to Water (index 0) and true to Glycol (index 1). When the selection handler
        /// sets IsGlycol, the combo box already shows that index, so nothing further changes.
        /// </summary>
        private static void OnIsGlycolChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WaterTempMgmt control = (WaterTempMgmt)d;
            control.FluidTypeCbx.SelectedIndex = ((bool)e.NewValue == false) ? 0 : 1;
        }
        private static void OnGlycolPctChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WaterTempMgmt control = (WaterTempMgmt)d;
            control.CheckGlycolPct();
        }
    }
}
