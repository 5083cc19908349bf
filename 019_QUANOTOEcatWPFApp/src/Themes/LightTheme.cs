/*
 * Defines the light palette as get-only WPF colors parsed once at construction. SetTheme writes
 * them as solid brushes into Application.Current.Resources under the same keys the dark theme
 * uses, so calling the other theme object's SetTheme overwrites all of them. The two error keys
 * are first reset to the text color. UpdateErrorColors can then override them with a color
 * property looked up by the name stored in the window settings. GetErrorColors returns the seven
 * selectable choices, labelled with those property names.
 */
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Themes
{
  public class LightTheme : IEcatBaseTheme
  {
    #region Colors and Theme
    /**********************************************************/
    /********************** Colors & Theme ********************/
    /**********************************************************/
    #region Colors
    /**********************************************************/
    /****************************** Colors ********************/
    /**********************************************************/
    public Color CardBackground { get; } = (Color)ColorConverter.ConvertFromString("#2b2b2b");
    /// <summary>
    /// The cast is needed because ConvertFromString returns object, and an invalid string would
    /// throw during construction. Eight-digit strings carry alpha first; six-digit strings are
    /// opaque.
    /// </summary>
    public Color CardForeground { get; } = (Color)ColorConverter.ConvertFromString("#BCFFFFFF");
    public Color TextForeground { get; } = (Color)ColorConverter.ConvertFromString("#DD000000");
    public Color TitleBarColor { get; } = (Color)ColorConverter.ConvertFromString("#FF303030");
    public Color TitleBarText { get; } = (Color)ColorConverter.ConvertFromString("#295993");
    public Color EcatOffWhite { get; } = (Color)ColorConverter.ConvertFromString("#fcfcfc");
    public Color EcatLightGreen { get; } = Brushes.LightGreen.Color;
    public Color EcatGreen { get; } = Brushes.Green.Color;
    public Color EcatLightBlue { get; } = (Color)ColorConverter.ConvertFromString("#e3f2fd");
    public Color EcatBlue { get; } = (Color)ColorConverter.ConvertFromString("#03a9f4");
    public Color EcatMedBlue { get; } = (Color)ColorConverter.ConvertFromString("#295993");
    public Color EcatDarkBlue { get; } = Brushes.DarkBlue.Color;
    public Color EcatMedGray { get; } = (Color)ColorConverter.ConvertFromString("#F1F1F1");
    public Color EcatMedGray2 { get; }= (Color)ColorConverter.ConvertFromString("#F0F0F0");
    public Color EcatMidGray { get; } = (Color)ColorConverter.ConvertFromString("#3d3d3d");
    public Color EcatDarkGray { get; } = (Color)ColorConverter.ConvertFromString("#2b2b2b");
    public Color EcatMedBlack { get; } = (Color)ColorConverter.ConvertFromString("#141518");
    public Color CheckboxRed { get; } = Brushes.Red.Color;
    public Color CheckboxGreen { get; } = Brushes.LawnGreen.Color;
    public Color FeatureHighlightColor { get; } = Brushes.LightGreen.Color;
    public Color FeatureChangeColor { get; } = Brushes.Yellow.Color;
    public Color FeatureInvalidColor { get; } = Brushes.Red.Color;
    /// <summary>
    /// Only this theme declares GridFilterHighlight, so here the GridFilterHighlight resource has a
    /// property source, and that property can also be picked by name for the error colors.
    /// </summary>
    public Color GridFilterHighlight { get; } = (Color)ColorConverter.ConvertFromString("#FAFAFA");
    public Color EcatMidBackground { get; } = (Color)ColorConverter.ConvertFromString("#d8d8f0");
    public Color ErrorDefault { get; } = (Color)ColorConverter.ConvertFromString("#a83232");
    public Color ErrorColor2 { get; } = (Color)ColorConverter.ConvertFromString("#0787e3");
    public Color ErrorColor3 { get; } = (Color)ColorConverter.ConvertFromString("#04bf62");
    public Color WarnDefault { get; } = (Color)ColorConverter.ConvertFromString("#e69b07");
    public Color WarnColor2 { get; } = (Color)ColorConverter.ConvertFromString("#c26304");
    public Color WarnColor3 { get; } = (Color)ColorConverter.ConvertFromString("#e3e305");

    // Fan chart colors.
    public Color FanChartStaticPressureColor { get; } = (Color)ColorConverter.ConvertFromString("#E53935");
    public Color FanChartPowerColor { get; } = (Color)ColorConverter.ConvertFromString("#43A047");
    public Color FanChartEfficiencyColor { get; } = (Color)ColorConverter.ConvertFromString("#1E88E5");
    public Color FanChartSystemColor { get; } = (Color)ColorConverter.ConvertFromString("#212121");
    public Color FanChartStallColor { get; } = (Color)ColorConverter.ConvertFromString("#00ACC1");
    public Color FanChartOperatingPointLineColor { get; } = (Color)ColorConverter.ConvertFromString("#b3b3b3");
    /// <summary>
    /// Alpha 30 of 255 on black keeps these grid lines much fainter than the alpha of 120 in the
    /// dark theme.
    /// </summary>
    public Color FanChartGridLinesColor { get; } = Color.FromArgb(30, 0, 0, 0);
    #endregion
    /// <summary>
    /// Not a Color, so naming this property in the error settings fails the cast in
    /// UpdateErrorColors, and the previous brush stays.
    /// </summary>
    public ThemeType Theme => ThemeType.Light;
    /// <summary>
    /// Returns a new list on each call. Each OptionText equals a property name, so a chosen option
    /// can be saved and later resolved by UpdateErrorColors. Each OptionColorString must stay in
    /// step with its property's literal, including the alpha digits of TextForeground.
    /// </summary>
    public List<ColorDataItem> GetErrorColors()
    {
      return new List<ColorDataItem>()
      {
        new ColorDataItem(){OptionColor = TextForeground, OptionColorString = "#DD000000", OptionText="TextForeground"},
        new ColorDataItem(){OptionColor = ErrorDefault, OptionColorString = "#a83232", OptionText="ErrorDefault"},
        new ColorDataItem(){OptionColor = ErrorColor2, OptionColorString = "#0787e3", OptionText="ErrorColor2"},
        new ColorDataItem(){OptionColor = ErrorColor3, OptionColorString = "#04bf62", OptionText="ErrorColor3"},
        new ColorDataItem(){OptionColor = WarnDefault, OptionColorString = "#e69b07", OptionText="WarnDefault"},
        new ColorDataItem(){OptionColor = WarnColor2, OptionColorString = "#c26304", OptionText="WarnColor2"},
        new ColorDataItem(){OptionColor = WarnColor3, OptionColorString = "#e3e305", OptionText="WarnColor3"}
      };
    }
    /// <summary>
    /// Writes the same keys as the dark theme, and switching relies on that. A key added to only
    /// one theme's SetTheme would keep the previous theme's brush after a switch. Null settings
    /// leave both error keys at the text color.
    /// </summary>
    public void SetTheme(IWindowSettings? settings = null)
    {
      Application.Current.Resources["NavBarBackground"] = new SolidColorBrush(this.EcatMedGray2);
      Application.Current.Resources["NavBarForeground"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["NavBarHeader"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["GridFilterBackground"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["GridFilterForeground"] = new SolidColorBrush(this.EcatOffWhite);
      Application.Current.Resources["GridFilterHighlight"] = new SolidColorBrush(this.GridFilterHighlight);
      Application.Current.Resources["CardBackground"] = new SolidColorBrush(this.CardBackground);
      Application.Current.Resources["CardForeground"] = new SolidColorBrush(this.CardForeground);
      Application.Current.Resources["EcatThemeLightBlue"] = new SolidColorBrush(this.EcatLightBlue);
      // EcatThemeBlue and EcatThemeMedBlue both take EcatMedBlue here, so the EcatBlue property
      // reaches no resource through SetTheme in this theme.
      Application.Current.Resources["EcatThemeBlue"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["EcatThemeMedBlue"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["EcatThemeDarkBlue"] = new SolidColorBrush(this.EcatDarkBlue);
      // Uses EcatGreen, whereas the dark theme uses EcatLightGreen for the same key.
      Application.Current.Resources["EcatThemeGreen"] = new SolidColorBrush(this.EcatGreen);
      Application.Current.Resources["CheckboxIndeterminate"] = new SolidColorBrush(this.CheckboxRed);
      Application.Current.Resources["CheckboxDeterminate"] = new SolidColorBrush(this.CheckboxGreen);

      // The banner, heading and menu keys share EcatMedBlue with the nav bar, filter background,
      // divider and highlight keys, so editing that one property recolors all of them together.
      Application.Current.Resources["ViewBannerBackground"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["ViewHeadingForeground"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["MenuForeground"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["TabHeaderMid"] = new SolidColorBrush(this.EcatLightBlue);
      Application.Current.Resources["EcatDivider"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["HighlightBackground"] = new SolidColorBrush(this.EcatMedBlue);
      Application.Current.Resources["HighlightForeground"] = new SolidColorBrush(this.EcatOffWhite);
      Application.Current.Resources["TitleBarText"] = new SolidColorBrush(this.TitleBarText);
      Application.Current.Resources["FeatureHighlightColor"] = new SolidColorBrush(this.FeatureHighlightColor);
      Application.Current.Resources["FeatureChangeColor"] = new SolidColorBrush(this.FeatureChangeColor);
      Application.Current.Resources["FeatureInvalidColor"] = new SolidColorBrush(this.FeatureInvalidColor);
      Application.Current.Resources["EcatMidBackground"] = new SolidColorBrush(this.EcatMidBackground);
      Application.Current.Resources["TextForeground"] = new SolidColorBrush(this.TextForeground);
      // These two resets must come before the UpdateErrorColors call below, or they would
      // overwrite the colors chosen in the settings.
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
    /// Can be called alone to refresh just the two error brushes. Each setting is resolved
    /// separately, so one bad name does not block the other.
    /// </summary>
    public void UpdateErrorColors(IWindowSettings? settings)
    {
      // Null settings or an empty name leaves the key with whatever brush it already has.
      if (!string.IsNullOrEmpty(settings?.ErrorColor))
      {
        try
        {
          // The lookup is case-sensitive on the public property name. For example, "ErrorColor3"
          // returns that property's boxed Color, which becomes a new brush. A missing name throws
          // NullReferenceException, and a non-Color property throws InvalidCastException. Both are
          // swallowed, so the key keeps its previous brush.
          var color = (System.Windows.Media.Color)this.GetType().GetProperty(settings.ErrorColor).GetValue(this, null);
          Application.Current.Resources["ErrorColor"] = new SolidColorBrush(color);
        }
        catch (Exception)
        {
        }
      }
      // Same lookup, applied to the price error key.
      if (!string.IsNullOrEmpty(settings?.PriceErrorColor))
      {
        try
        {
          var color = (System.Windows.Media.Color)this.GetType().GetProperty(settings.PriceErrorColor).GetValue(this, null);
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
