/*
 * Supplies a fixed dark palette of WPF colors and writes it into the application-wide resource
 * dictionary as solid brushes. Each color is parsed once, when the theme object is constructed,
 * into a get-only property. SetTheme stores brushes under string keys, resets the two error-color
 * keys to the text color, and then calls UpdateErrorColors. UpdateErrorColors can replace those
 * two keys with any color property named in the window settings. GetErrorColors lists the seven
 * colors offered for that choice, using their property names as option text.
 */
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Themes
{
  /// <summary>
  /// https://www.telerik.com/blogs/how-to-implement-a-custom-theme-switcher-in-a-wpf-application
  /// </summary>
  public class DarkTheme : IEcatBaseTheme
  {
    #region Colors and Theme
    /**********************************************************/
    /********************** Colors & Theme ********************/
    /**********************************************************/
    #region Colors
    /**********************************************************/
    /****************************** Colors ********************/
    /**********************************************************/
    public Color CardBackground { get; } = (Color)ColorConverter.ConvertFromString("#4f4f4f");
    /// <summary>
    /// ColorConverter.ConvertFromString returns object, so each initializer casts to Color, and a
    /// malformed string would throw while the theme is being constructed. Eight-digit strings such
    /// as this one are read alpha first (#AARRGGBB); six-digit strings are fully opaque.
    /// </summary>
    public Color CardForeground { get; } = (Color)ColorConverter.ConvertFromString("#BCFFFFFF");
    public Color TextForeground { get; } = (Color)ColorConverter.ConvertFromString("#fcfcfc");
    public Color TitleBarColor { get; } = (Color)ColorConverter.ConvertFromString("#FF303030");
    public Color TitleBarText { get; } = (Color)ColorConverter.ConvertFromString("#DDFFFFFF");
    public Color EcatOffWhite { get; } = (Color)ColorConverter.ConvertFromString("#fcfcfc");
    public Color EcatLightGreen { get; } = Brushes.LightGreen.Color;
    public Color EcatGreen { get; } = Brushes.Green.Color;
    public Color EcatLightBlue { get; } = (Color)ColorConverter.ConvertFromString("#67daff");
    public Color EcatBlue { get; } = (Color)ColorConverter.ConvertFromString("#039be4");
    public Color EcatMedBlue { get; } = (Color)ColorConverter.ConvertFromString("#007ac1");
    public Color EcatMidBlue { get; } = Brushes.CornflowerBlue.Color;
    public Color EcatDarkBlue { get; } = (Color)ColorConverter.ConvertFromString("#005b9f");
    public Color EcatMedGray { get; } = (Color)ColorConverter.ConvertFromString("#F1F1F1");
    public Color EcatMedGray2 { get; }= (Color)ColorConverter.ConvertFromString("#F0F0F0");
    public Color EcatMidGray { get; } = (Color)ColorConverter.ConvertFromString("#3d3d3d");
    public Color EcatDarkGray { get; } = (Color)ColorConverter.ConvertFromString("#2b2b2b");
    public Color EcatMedBlack { get; } = (Color)ColorConverter.ConvertFromString("#141518");
    public Color CheckboxRed { get; } = Brushes.Red.Color;
    public Color CheckboxGreen { get; } = Brushes.LawnGreen.Color;
    public Color FeatureHighlightColor { get; } = Brushes.DarkGreen.Color;
    public Color FeatureChangeColor { get; } = Brushes.DarkKhaki.Color;
    public Color FeatureInvalidColor { get; } = Brushes.DarkRed.Color;
    public Color EcatMidBackground { get; } = (Color)ColorConverter.ConvertFromString("#303080");
    public Color ErrorDefault { get; } = (Color)ColorConverter.ConvertFromString("#e30707");
    public Color ErrorColor2 { get; } = (Color)ColorConverter.ConvertFromString("#0793f7");
    public Color ErrorColor3 { get; } = (Color)ColorConverter.ConvertFromString("#07f77f");
    public Color WarnDefault { get; } = (Color)ColorConverter.ConvertFromString("#edce05");
    public Color WarnColor2 { get; } = (Color)ColorConverter.ConvertFromString("#c26304");
    public Color WarnColor3 { get; } = (Color)ColorConverter.ConvertFromString("#e3e305");

    // Fan chart colors.
    public Color FanChartStaticPressureColor { get; } = (Color)ColorConverter.ConvertFromString("#D32F2F");
    public Color FanChartPowerColor { get; } = (Color)ColorConverter.ConvertFromString("#388E3C");
    public Color FanChartEfficiencyColor { get; } = (Color)ColorConverter.ConvertFromString("#1976D2");
    public Color FanChartSystemColor { get; } = (Color)ColorConverter.ConvertFromString("#0B0B0B");
    public Color FanChartStallColor { get; } = (Color)ColorConverter.ConvertFromString("#00BCD4");
    public Color FanChartOperatingPointLineColor { get; } = (Color)ColorConverter.ConvertFromString("#b3b3b3");
    /// <summary>
    /// Built from ARGB bytes rather than a string: black at alpha 120 of 255, so the grid lines
    /// stay partly transparent over the chart.
    /// </summary>
    public Color FanChartGridLinesColor { get; } = Color.FromArgb(120, 0, 0, 0);
    #endregion
    /// <summary>
    /// Not a Color, so naming this property in the error-color settings makes the cast in
    /// UpdateErrorColors fail, and the default brush stays.
    /// </summary>
    public ThemeType Theme
    {
      get { return ThemeType.Dark; }
    }
    /// <summary>
    /// Builds a new list on every call. Each OptionText is exactly a property name of this class,
    /// which lets UpdateErrorColors resolve a stored choice by reflection. Each OptionColorString
    /// repeats the hex literal of its property and must be edited together with it.
    /// </summary>
    public List<ColorDataItem> GetErrorColors()
    {
      return new List<ColorDataItem>()
      {
        new ColorDataItem(){OptionColor = TextForeground, OptionColorString = "#fcfcfc", OptionText="TextForeground"},
        new ColorDataItem(){OptionColor = ErrorDefault, OptionColorString = "#e30707", OptionText="ErrorDefault"},
        new ColorDataItem(){OptionColor = ErrorColor2, OptionColorString = "#0793f7", OptionText="ErrorColor2"},
        new ColorDataItem(){OptionColor = ErrorColor3, OptionColorString = "#07f77f", OptionText="ErrorColor3"},
        new ColorDataItem(){OptionColor = WarnDefault, OptionColorString = "#edce05", OptionText="WarnDefault"},
        new ColorDataItem(){OptionColor = WarnColor2, OptionColorString = "#c26304", OptionText="WarnColor2"},
        new ColorDataItem(){OptionColor = WarnColor3, OptionColorString = "#e3e305", OptionText="WarnColor3"}
      };
    }
    /// <summary>
    /// Needs a running WPF Application, because every line writes to Application.Current.Resources.
    /// Replacing an entry makes DynamicResource references to that key pick up the new brush, while
    /// StaticResource references that are already resolved keep the old one. Null settings leave
    /// both error keys at the text color.
    /// </summary>
    public void SetTheme(IWindowSettings? settings = null)
    {
      // Every call allocates new brushes, so calling SetTheme again replaces each entry instead of
      // changing brushes that are already in use.
      Application.Current.Resources["NavBarBackground"] = new SolidColorBrush(this.EcatDarkGray);
      Application.Current.Resources["NavBarForeground"] = new SolidColorBrush(this.EcatBlue);
      Application.Current.Resources["NavBarHeader"] = new SolidColorBrush(this.EcatBlue);
      Application.Current.Resources["GridFilterBackground"] = new SolidColorBrush(this.EcatDarkGray);
      Application.Current.Resources["GridFilterForeground"] = new SolidColorBrush(this.EcatOffWhite);
      // Unlike the other keys, this one takes a framework color directly instead of a theme
      // property, so it cannot be picked by name in the error-color settings.
      Application.Current.Resources["GridFilterHighlight"] = new SolidColorBrush(System.Windows.Media.Colors.LimeGreen);
      Application.Current.Resources["CardBackground"] = new SolidColorBrush(this.CardBackground);
      Application.Current.Resources["CardForeground"] = new SolidColorBrush(this.CardForeground);
      Application.Current.Resources["EcatThemeLightBlue"] = new SolidColorBrush(this.EcatLightBlue);
      Application.Current.Resources["EcatThemeBlue"] = new SolidColorBrush(this.EcatBlue);
      Application.Current.Resources["EcatThemeMedBlue"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["EcatThemeDarkBlue"] = new SolidColorBrush(this.EcatDarkBlue);
      // Fed from EcatLightGreen, not EcatGreen, so editing EcatGreen does not change this key.
      Application.Current.Resources["EcatThemeGreen"] = new SolidColorBrush(this.EcatLightGreen);
      Application.Current.Resources["CheckboxIndeterminate"] = new SolidColorBrush(this.CheckboxRed);
      Application.Current.Resources["CheckboxDeterminate"] = new SolidColorBrush(this.CheckboxGreen);

      Application.Current.Resources["ViewBannerBackground"] = new SolidColorBrush(this.EcatDarkGray);
      Application.Current.Resources["ViewHeadingForeground"] = new SolidColorBrush(this.EcatBlue);
      Application.Current.Resources["MenuForeground"] = new SolidColorBrush(this.EcatOffWhite);
      Application.Current.Resources["TabHeaderMid"] = new SolidColorBrush(this.EcatMidGray);
      Application.Current.Resources["EcatDivider"] = new SolidColorBrush(this.EcatMidBlue);
      Application.Current.Resources["HighlightBackground"] = new SolidColorBrush(this.EcatMidBlue);
      Application.Current.Resources["HighlightForeground"] = new SolidColorBrush(this.EcatOffWhite);
      Application.Current.Resources["TitleBarText"] = new SolidColorBrush(this.TitleBarText);
      Application.Current.Resources["FeatureHighlightColor"] = new SolidColorBrush(this.FeatureHighlightColor);
      Application.Current.Resources["FeatureChangeColor"] = new SolidColorBrush(this.FeatureChangeColor);
      Application.Current.Resources["FeatureInvalidColor"] = new SolidColorBrush(this.FeatureInvalidColor);
      Application.Current.Resources["EcatMidBackground"] = new SolidColorBrush(this.EcatMidBackground);
      Application.Current.Resources["TextForeground"] = new SolidColorBrush(this.TextForeground);
      // Both error keys start at the text color. They must be written before the UpdateErrorColors
      // call below; otherwise the overrides from the settings would be overwritten again.
      Application.Current.Resources["ErrorColor"] = new SolidColorBrush(this.TextForeground);
      Application.Current.Resources["PriceErrorColor"] = new SolidColorBrush(this.TextForeground);

      // Fan chart brushes.
      Application.Current.Resources["FanChartStaticPressureBrush"] = new SolidColorBrush(this.FanChartStaticPressureColor);
      Application.Current.Resources["FanChartPowerBrush"] = new SolidColorBrush(this.FanChartPowerColor);
      Application.Current.Resources["FanChartEfficiencyBrush"] = new SolidColorBrush(this.FanChartEfficiencyColor);
      Application.Current.Resources["FanChartSystemBrush"] = new SolidColorBrush(this.FanChartSystemColor);
      Application.Current.Resources["FanChartStallBrush"] = new SolidColorBrush(this.FanChartStallColor);
      Application.Current.Resources["FanChartOperatingPointLineBrush"] = new SolidColorBrush(this.FanChartOperatingPointLineColor);
      Application.Current.Resources["FanChartGridLinesBrush"] = new SolidColorBrush(this.FanChartGridLinesColor);

      // Update colors based on setting.
      UpdateErrorColors(settings);
    }
    /// <summary>
    /// Can also be called on its own after a settings change, to swap only the two error brushes
    /// without rebuilding the rest of the theme. The two settings are handled independently, so a
    /// bad ErrorColor name does not stop PriceErrorColor from being applied.
    /// </summary>
    public void UpdateErrorColors(IWindowSettings? settings)
    {
      // A null settings object or an empty name skips the lookup, and the key keeps the brush it
      // already holds.
      if (!string.IsNullOrEmpty(settings?.ErrorColor))
      {
        try
        {
          // GetProperty matches the public property name case-sensitively. If ErrorColor is
          // "WarnDefault", it finds WarnDefault, unboxes its Color and stores a new brush. An
          // unknown name yields null and then a NullReferenceException, and a non-Color property
          // such as Theme yields an InvalidCastException. The empty catch absorbs both, and the
          // resource keeps its previous brush.
          var color = (System.Windows.Media.Color)this.GetType().GetProperty(settings.ErrorColor).GetValue(this, null);
          Application.Current.Resources["ErrorColor"] = new SolidColorBrush(color);
        }
        catch (Exception)
        {
        }
      }
      // Same reflection lookup as above, applied to the key used for price errors.
      if (!string.IsNullOrEmpty(settings?.PriceErrorColor))
      {
        try
        {
          // This cast uses the imported Color name, which is the same System.Windows.Media.Color
          // type as in the cast above.
          var color = (Color)this.GetType().GetProperty(settings.PriceErrorColor).GetValue(this, null);
          Application.Current.Resources["PriceErrorColor"] = new SolidColorBrush(color);
        }
        catch (Exception)
        {
        }
      }
    }
    #endregion
  }
}
