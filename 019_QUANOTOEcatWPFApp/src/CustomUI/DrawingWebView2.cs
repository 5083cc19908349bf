/*
 * A WebView2 that waits for core initialization, because CoreWebView2 and its settings are null
 * until then, hides the PDF toolbar's Save, PageLayout, FullScreen and MoreSettings items, and
 * navigates to the URI.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;

namespace QUANOTO.Ecat.WPFApp.CustomUI;
public class DrawingWebView2 : WebView2
{
    public DrawingWebView2()
    {
    }

    public async void SetSource(string uri)
    {
        await EnsureCoreWebView2Async();
        CoreWebView2.Settings.HiddenPdfToolbarItems = CoreWebView2PdfToolbarItems.Save | CoreWebView2PdfToolbarItems.PageLayout | CoreWebView2PdfToolbarItems.FullScreen | CoreWebView2PdfToolbarItems.MoreSettings;
        Source = new Uri(uri);
    }
}
