/*
 * A WebView2 that waits for core initialization, hides the PDF toolbar's Rotate, PageLayout,
 * FullScreen and MoreSettings items, navigates to the URI and sets the zoom to 200%.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;

namespace QUANOTO.Ecat.WPFApp.CustomUI;
public class PreviewWebView2 : WebView2
{
    public PreviewWebView2()
    {
    }

    public async void SetSource(string uri)
    {
        await EnsureCoreWebView2Async();
        CoreWebView2.Settings.HiddenPdfToolbarItems = CoreWebView2PdfToolbarItems.Rotate | CoreWebView2PdfToolbarItems.PageLayout | CoreWebView2PdfToolbarItems.FullScreen | CoreWebView2PdfToolbarItems.MoreSettings;
        Source = new Uri(uri);
        ZoomFactor = 2;
    }
}
