/*
 * A WebView2 whose SetSource waits for core initialization before navigating to the given URI.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;

namespace QUANOTO.Ecat.WPFApp.CustomUI;

public class SpecWebView2 : WebView2
{
    public SpecWebView2()
    {
    }

    public async void SetSource(string uri)
    {
        await EnsureCoreWebView2Async();
        Source = new Uri(uri);
    }
}
