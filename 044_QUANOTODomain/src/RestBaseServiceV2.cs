/*
 * Base class for services that call a REST endpoint. Subclasses pass a base URL and default
 * headers, then use the protected Get, Post and Put helpers, each in blocking and async form, to
 * send requests and turn the response body into a typed result. Every request goes through the
 * Client property, which builds the web client once on first use and resets its default headers
 * from the shared header list on each access. CrudHeaders replaces entries in that list, so later
 * requests carry the new values. Dispose releases a created client, after which Client throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Net;
using Newtonsoft.Json;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Serialization;

namespace QUANOTO.Domain
{
    public abstract class RestBaseServiceV2 : IDisposable
    {
        /// <summary>
        /// Prefix for every request URL; a non-blank action is joined to it with a single slash.
        /// </summary>
        private readonly string _serviceBaseUrl;
        /// <summary>
        /// Built on the first read of Client, not in the constructor; Dispose sets it to null once
        /// a client exists, and that null is what Client checks to detect disposal.
        /// </summary>
        private Lazy<QuanotoWebClientV2> _lazyClient;

        /// <summary>
        /// Headers copied onto the client before every request; CrudHeaders edits this list in
        /// place, and when two entries share a key only the first is applied.
        /// </summary>
        private List<KeyValuePair<string, string>> _headerInfo;

        /// <summary>
        /// Copies the params array into a list; with no header arguments the list is empty, which
        /// makes Client send an Accept: application/json header instead. An explicit null array
        /// makes ToList throw ArgumentNullException.
        /// </summary>
        protected RestBaseServiceV2(string baseUrl, params KeyValuePair<string, string>[] headerInfo)
        {
            _serviceBaseUrl = baseUrl;
            _headerInfo = headerInfo.ToList();

            // Lazy defers building the client until Client is first read; its default mode runs
            // the factory once even when threads race.
            _lazyClient = new Lazy<QuanotoWebClientV2>(() =>
            {
                QuanotoWebClientV2 webClient = new QuanotoWebClientV2
                {
                    BaseAddress = new Uri(_serviceBaseUrl)
                };
                return webClient;
            });
        }

        /// <summary>
        /// Upserts headers by key: for each given pair, the stored pair with that key is removed
        /// and the new one appended, so setting Authorization twice leaves one Authorization entry
        /// at the end of the list. When no key matches, FirstOrDefault yields a pair with null key
        /// and value, Remove finds nothing, and the new pair is just added. Returns the shared list
        /// itself, not a copy.
        /// </summary>
        protected List<KeyValuePair<string, string>> CrudHeaders(params KeyValuePair<string, string>[] headerInfos)
        {
            // existingHeaders is the same list object as _headerInfo, so the edits below change
            // the field directly and the assignment after the loop stores the same reference back.
            var existingHeaders = _headerInfo;
            foreach (var kv in headerInfos)
            {
                var current = _headerInfo.FirstOrDefault(x => x.Key == kv.Key);
                existingHeaders.Remove(current);
                existingHeaders.Add(kv);
            }
            _headerInfo = existingHeaders;
            return _headerInfo;
        }

        /// <summary>
        /// Read before every request and throws ObjectDisposedException once Dispose has set the
        /// lazy field to null. Each read clears the client's default headers and reapplies
        /// _headerInfo, so changes made through CrudHeaders apply from the next request on and no
        /// header set on an earlier read stays behind.
        /// </summary>
        protected QuanotoWebClientV2 Client
        {
            get
            {
                if (_lazyClient == null)
                    throw new ObjectDisposedException("WebClient has been disposed");

                var webClient = _lazyClient.Value;
                webClient.DefaultRequestHeaders.Clear();
                if (_headerInfo?.Any() == true)
                {
                    _headerInfo.ForEach(hd =>
                    {
                        // Skips a key already added in this pass, so if the list holds two pairs
                        // with key X, only the first one's value is sent.
                        if (webClient.DefaultRequestHeaders.All(k => k.Key != hd.Key))
                        {
                            // TryAddWithoutValidation accepts values the typed header parsers
                            // would reject and returns false instead of throwing.
                            webClient.DefaultRequestHeaders.TryAddWithoutValidation(hd.Key, hd.Value);
                        }
                    });
                }
                else
                {
                    // Reached only when the header list is empty; when any custom header is
                    // present, this method adds no Accept header.
                    webClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                }
                return webClient;
            }
        }

        protected T Get<T>(string urlAction)
        {
            string serviceUri = Client.GetStringAsync(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction).Result;
            // serviceUri holds the response body, not the URL, so this line writes the body to
            // debug output.
            Debug.WriteLine("Get url action: " + serviceUri);

            // For T of string the raw body is returned without JSON parsing; for any other type
            // the body must be JSON that fits T.
            if (typeof(T) == typeof(string))
            {
                return (T)Convert.ChangeType(serviceUri, typeof(T));
            }
            return JsonConvert.DeserializeObject<T>(serviceUri);
        }

        /// <summary>
        /// Same request and string shortcut as Get&lt;T&gt;, but non-string results come from the
        /// caller's parser instead of JsonConvert.
        /// </summary>
        protected T Get<T>(string urlAction, Func<string, T> deserializeAction)
        {
            string serviceUri = Client.GetStringAsync(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction).Result;
            Debug.WriteLine("Get url action: " + serviceUri);

            if (typeof(T) == typeof(string))
            {
                return (T)Convert.ChangeType(serviceUri, typeof(T));
            }
            return deserializeAction(serviceUri);
        }

        /// <summary>
        /// Awaited version of Get&lt;T&gt;; request failures propagate as the original exception
        /// instead of being wrapped in an AggregateException.
        /// </summary>
        protected async Task<T> GetAsync<T>(string urlAction)
        {
            string serviceUri = await Client.GetStringAsync(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : (_serviceBaseUrl + "/" + urlAction));
            Debug.WriteLine("Get async url action: " + serviceUri);

            if (typeof(T) == typeof(string))
            {
                return (T)Convert.ChangeType(serviceUri, typeof(T));
            }
            return JsonConvert.DeserializeObject<T>(serviceUri);
        }

        /// <summary>
        /// Like GetAsync&lt;T&gt; but with a custom parser; the parser is typed on object, yet this
        /// method passes it the body string.
        /// </summary>
        protected async Task<T> GetAsync<T>(string urlAction, Func<object, T> deserializeAction)
        {
            string serviceUri = await Client.GetStringAsync(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : (_serviceBaseUrl + "/" + urlAction));
            Debug.WriteLine("Get async url action: " + serviceUri);

            if (typeof(T) == typeof(string))
            {
                return (T)Convert.ChangeType(serviceUri, typeof(T));
            }
            return deserializeAction(serviceUri);
        }

        protected T Post<T>(string urlAction, object request)
        {
            Uri serviceUri =
              new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Post url action: {serviceUri}");

            HttpResponseMessage result;
            // Three body forms, checked in order: ready-made form content passes through, a list
            // of string pairs becomes form-urlencoded, and any other object, null included, is
            // serialized to JSON as UTF-8 with ISO dates.
            if (request is FormUrlEncodedContent)
            {
                result = Client.PostAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request).Result;
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = Client.PostAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)request)).Result;
            }
            else
            {
                result = Client.PostAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        // Only logs the serialization error; the handler does not mark it handled,
                        // so Json.NET still throws it.
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json")).Result;
            }
            // Keeps only the text before the first "<!DOCTYPE html>", so {"id":1}<!DOCTYPE
            // html>... becomes {"id":1}. Empty pieces are dropped: a body starting with the
            // doctype yields the HTML after it, and an empty body yields no piece, so an empty
            // string is parsed instead.
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            // The status code is not checked, so the body of an error reply goes through the same
            // parsing, and JsonConvert throws when the remaining text is not valid JSON for T.
            return JsonConvert.DeserializeObject<T>(strResult);
        }

        /// <summary>
        /// Same sending as Post&lt;T&gt;; the caller's parser receives the trimmed body string in
        /// place of JsonConvert.
        /// </summary>
        protected T Post<T>(string urlAction, object request, Func<object, T> deserializeAction)
        {
            Uri serviceUri =
              new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Post url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = Client.PostAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request).Result;
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = Client.PostAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)(request))).Result;
            }
            else
            {
                result = Client.PostAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json")).Result;
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return deserializeAction(strResult);
        }

        /// <summary>
        /// Awaits the send but reads the response body with a blocking .Result wait instead of
        /// await.
        /// </summary>
        protected async Task<T> PostAsync<T>(string urlAction, object request)
        {
            Uri serviceUri =
                new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Post async url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = await Client.PostAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request);
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = await Client.PostAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)(request)));
            }
            else
            {
                result = await Client.PostAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json"));
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return JsonConvert.DeserializeObject<T>(strResult);
        }

        /// <summary>
        /// Async POST with a caller-supplied parser that receives the trimmed body as a string.
        /// </summary>
        protected async Task<T> PostAsync<T>(string urlAction, object request, Func<object, T> deserializeAction)
        {
            Uri serviceUri =
                new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Post async url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = await Client.PostAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request);
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = await Client.PostAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)(request)));
            }
            else
            {
                result = await Client.PostAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json"));
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return deserializeAction(strResult);
        }

        /// <summary>
        /// Blocking PUT with the same URL handling, body forms and response trimming as
        /// Post&lt;T&gt;; only the HTTP method differs.
        /// </summary>
        protected T Put<T>(string urlAction, object request)
        {
            Uri serviceUri =
              new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Put url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = Client.PutAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request).Result;
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = Client.PutAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)request)).Result;
            }
            else
            {
                result = Client.PutAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json")).Result;
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return JsonConvert.DeserializeObject<T>(strResult);
        }

        /// <summary>
        /// PUT counterpart of Post&lt;T&gt; with a caller-supplied parser.
        /// </summary>
        protected T Put<T>(string urlAction, object request, Func<object, T> deserializeAction)
        {
            Uri serviceUri =
              new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Put url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = Client.PutAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request).Result;
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = Client.PutAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)(request))).Result;
            }
            else
            {
                result = Client.PutAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json")).Result;
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return deserializeAction(strResult);
        }

        /// <summary>
        /// Awaited PUT matching PostAsync&lt;T&gt;, including the blocking read of the response
        /// body.
        /// </summary>
        protected async Task<T> PutAsync<T>(string urlAction, object request)
        {
            Uri serviceUri =
                new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Put async url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = await Client.PutAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request);
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = await Client.PutAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)(request)));
            }
            else
            {
                result = await Client.PutAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json"));
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return JsonConvert.DeserializeObject<T>(strResult);
        }

        /// <summary>
        /// Async PUT whose caller-supplied parser receives the trimmed body string.
        /// </summary>
        protected async Task<T> PutAsync<T>(string urlAction, object request, Func<object, T> deserializeAction)
        {
            Uri serviceUri =
                new Uri(string.IsNullOrWhiteSpace(urlAction) ? _serviceBaseUrl ?? "" : _serviceBaseUrl + "/" + urlAction);
            Debug.WriteLine($"Put async url action: {serviceUri}");

            HttpResponseMessage result;
            if (request is FormUrlEncodedContent)
            {
                result = await Client.PutAsync(serviceUri.AbsolutePath, (FormUrlEncodedContent)request);
            }
            else if (request is List<KeyValuePair<string, string>>)
            {
                result = await Client.PutAsync(serviceUri.AbsolutePath, new FormUrlEncodedContent((List<KeyValuePair<string, string>>)(request)));
            }
            else
            {
                result = await Client.PutAsync(serviceUri.AbsolutePath, new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }), Encoding.UTF8, "application/json"));
            }
            string strResult = RestBaseService.TextBeforeDoctype(result.Content.ReadAsStringAsync().Result);
            return deserializeAction(strResult);
        }

        /// <summary>
        /// Calls Dispose(false), which releases nothing, because the client is disposed only when
        /// disposing is true.
        /// </summary>
        ~RestBaseServiceV2()
        {

            Dispose(false);
        }

        /// <summary>
        /// Releases the client and removes this object from finalization, where the finalizer would
        /// find nothing left to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the client only if one was created; when Client was never read, the Lazy is
        /// left as it is, so no client is built just to be disposed. Setting the field to null
        /// makes later Client reads throw, and a second Dispose call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_lazyClient != null)
            {
                if (disposing)
                {
                    if (_lazyClient.IsValueCreated)
                    {
                        _lazyClient.Value.Dispose();
                        _lazyClient = null;
                    }
                }
            }
        }

        /// <summary>
        /// Override point for subclasses to transform a request object; this base version returns
        /// it unchanged.
        /// </summary>
        protected virtual object ToAuthRequest(object baseRequest)
        {
            return baseRequest;
        }

        /// <summary>
        /// Reads an HttpWebResponse body to the end as ASCII, so bytes above 127 decode as '?'; a
        /// null response stream throws InvalidOperationException. The using block disposes the
        /// reader and with it the stream, but not the response.
        /// </summary>
        protected string ToPlainString(HttpWebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream() ?? throw new InvalidOperationException("Response stream is not applicable."), Encoding.ASCII))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
