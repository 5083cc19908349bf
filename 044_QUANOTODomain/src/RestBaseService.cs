/*
 * A base class for REST service wrappers that send JSON over HTTP GET, POST and PUT through one
 * lazily created WebClient and read replies with Json.NET or a caller-supplied delegate. Derived
 * classes pass a path relative to the base URL, and each call reads the Client property, which
 * rebuilds the request headers from the stored header list every time. CrudHeaders changes that
 * stored list for all later requests. The async variants run the same blocking WebClient calls
 * inside tasks. After Dispose, Client throws ObjectDisposedException. The file also defines a
 * WebClient subclass that applies a timeout and keep-alive, and an HttpClient subclass with a
 * preset timeout.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace QUANOTO.Domain
{
    /// <summary>
    /// Adjusts each HTTP request the WebClient creates. Other request kinds pass through unchanged.
    /// </summary>
    public class QuanotoWebClient : WebClient
    {
        public bool KeepAlive { get; set; } = true;
        /// <summary>
        /// Seconds. Zero or negative keeps the request's own default timeout; for example, 30
        /// becomes 30000 ms on the request.
        /// </summary>
        public int TimeoutInSecond { get; set; }
        protected override WebRequest GetWebRequest(Uri address)
        {
            if (base.GetWebRequest(address) is HttpWebRequest request)
            {
                if (TimeoutInSecond > 0)
                {
                    request.Timeout = TimeoutInSecond * 1000;
                }
                // Applied on every request, so changing the property affects the next call.
                request.KeepAlive = KeepAlive;
                return request;
            }

            return base.GetWebRequest(address);
        }
    }

    public class QuanotoWebClientV2 : HttpClient
    {
        public QuanotoWebClientV2()
        {
            // The property initializer runs before this body, so Timeout is 100 seconds here.
            // Setting TimeoutInSecond after construction does not change Timeout.
            Timeout = TimeSpan.FromSeconds(TimeoutInSecond);
        }

        public int TimeoutInSecond { get; set; } = 100;
    }


    public abstract class RestBaseService : IDisposable
    {
        private readonly string _serviceBaseUrl;
        /// <summary>
        /// Created on first use of Client and set to null by Dispose(true), which is how Client
        /// detects disposal.
        /// </summary>
        private Lazy<QuanotoWebClient> _lazyClient;
        /// <summary>
        /// Headers sent with every request. CrudHeaders replaces this array, so its changes persist
        /// for later calls.
        /// </summary>
        private KeyValuePair<string, string>[] _headerInfo;

        /// <summary>
        /// Instantiate a Rest base service
        /// </summary>
        /// <param name="baseUrl">The API base url ends without any slash</param>
        /// <param name="headerInfo">Any additional header that needed to be pass to API other than
        /// content-type in the default. Pass a content-type value as pair key value can override
        /// the default header too.</param>
        protected RestBaseService(string baseUrl, params KeyValuePair<string, string>[] headerInfo)
        {
            _serviceBaseUrl = baseUrl;
            _headerInfo = headerInfo;
            _lazyClient = new Lazy<QuanotoWebClient>(() =>
            {
                var client = new QuanotoWebClient()
                {
                    BaseAddress = _serviceBaseUrl,
                };
                return client;
            });
        }

        /// <summary>
        /// Merges by key into the stored headers and returns a copy. For example, stored [A=1, B=2]
        /// with arguments (B=3, C=4): B=2 is removed and B=3 appended, C finds no match, so
        /// default's removal does nothing and C=4 is appended, giving [A=1, B=3, C=4].
        /// </summary>
        protected List<KeyValuePair<string, string>> CrudHeaders(params KeyValuePair<string, string>[] headerInfos)
        {
            var headers = _headerInfo.ToList();
            foreach (var kv in headerInfos)
            {
                var existKv = _headerInfo.FirstOrDefault(x => x.Key == kv.Key);
                headers.Remove(existKv);
                headers.Add(kv);
            }

            _headerInfo = headers.ToArray();
            return _headerInfo.ToList();
        }

        /// <summary>
        /// Text before the first "&lt;!DOCTYPE html&gt;", empty pieces dropped; an empty string when
        /// no piece is left.
        /// </summary>
        internal static string TextBeforeDoctype(string response)
        {
            // For example, "{"a":1}<!DOCTYPE html>..." yields "{"a":1}". A reply that starts with
            // the marker yields the piece after it, because the empty leading piece is dropped.
            return response.Split(new string[] { "<!DOCTYPE html>" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Every request goes through this getter, so headers are reset per call instead of piling
        /// up on the shared client.
        /// </summary>
        protected QuanotoWebClient Client
        {
            get
            {
                if (_lazyClient is null)
                {
                    throw new ObjectDisposedException("WebClient has been disposed");
                }

                var client = _lazyClient.Value;
                // Clearing first means headers from an earlier call or a removed entry do not leak
                // into this one.
                client.Headers.Clear();
                if (_headerInfo?.Any() == true)
                {
                    _headerInfo.ToList().ForEach(hd =>
                    {
                        // If the stored list holds a key twice, the first entry wins.
                        if (client.Headers.AllKeys.All(k => k != hd.Key))
                        {
                            client.Headers.Add(hd.Key, hd.Value);
                        }
                    });
                }
                else // default header if no additional header info found
                {
                    // Only used when no headers are stored. Once any header is supplied,
                    // Content-Type is sent only if it is in the list.
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                }

                // The string upload and download methods encode and decode with this.
                client.Encoding = Encoding.UTF8;
                return client;
            }
        }

        protected T Get<T>(string urlAction)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var responseString = Client.DownloadString(uri);
            // Debug.WriteLine is compiled only in DEBUG builds, so this logs the full body only
            // there.
            Debug.WriteLine($"Get url action: {responseString}");

            if (typeof(T) == typeof(string))
            {
                // client requested as string just convert and return
                return (T)Convert.ChangeType(responseString, typeof(T));
            }
            return JsonConvert.DeserializeObject<T>(responseString);
        }

        protected T Get<T>(string urlAction, Func<string, T> deserializeAction)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var responseString = Client.DownloadString(uri);
            Debug.WriteLine($"Get url action: {responseString}");

            // When T is string the delegate is never called.
            if (typeof(T) == typeof(string))
            {
                // client requested as string just convert and return
                return (T)Convert.ChangeType(responseString, typeof(T));
            }
            return deserializeAction.Invoke(responseString);
        }

        /// <summary>
        /// Runs the blocking DownloadString on a task. Network and parse errors surface when the
        /// task is awaited, not at this call.
        /// </summary>
        protected Task<T> GetAsync<T>(string urlAction)
        {
            return Task.Factory.StartNew(() =>
            {
                var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
                var responseString = Client.DownloadString(uri);
                Debug.WriteLine($"Get async url action: {responseString}");

                if (typeof(T) == typeof(string))
                {
                    // client requested as string just convert and return
                    return (T)Convert.ChangeType(responseString, typeof(T));
                }
                return JsonConvert.DeserializeObject<T>(responseString);
            });
        }

        /// <summary>
        /// The delegate gets the raw response text typed as object.
        /// </summary>
        protected Task<T> GetAsync<T>(string urlAction, Func<object, T> deserializeAction)
        {
            return Task.Factory.StartNew(() =>
            {
                var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";

                var responseString = Client.DownloadString(uri);
                Debug.WriteLine($"Get async url action: {responseString}");

                if (typeof(T) == typeof(string))
                {
                    // client requested as string just convert and return
                    return (T)Convert.ChangeType(responseString, typeof(T));
                }
                return deserializeAction.Invoke(responseString);
            });
        }

        /// <summary>
        /// The Uri is built before any request, so a malformed URL throws UriFormatException with
        /// nothing sent.
        /// </summary>
        protected T Post<T>(string urlAction, object requestObject)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var requestUri = new Uri(uri);
            Debug.WriteLine(string.Format("Post url action: {0}", requestUri.ToString()));
            // Dates go out in ISO 8601. The Error callback only logs; since it does not mark the
            // error handled, Json.NET still throws the serialization error to the caller.
            string responseString = Client.UploadString(requestUri, "POST", JsonConvert.SerializeObject(requestObject, new JsonSerializerSettings()
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                Error = (s, e) =>
                {
                    Debug.WriteLine(e);
                }
            }));

            // Keeps only the JSON part when the server appends an HTML page to the body.
            responseString = TextBeforeDoctype(responseString);
            return JsonConvert.DeserializeObject<T>(responseString);
        }

        /// <summary>
        /// Same request path as the other Post, but the trimmed response text goes to the delegate
        /// as object instead of Json.NET.
        /// </summary>
        protected T Post<T>(string urlAction, object requestObject, Func<object, T> deserializeAction)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var requestUri = new Uri(uri);
            Debug.WriteLine(string.Format("Post url action: {0}", requestUri.ToString()));
            var responseString = Client.UploadString(requestUri, "POST", JsonConvert.SerializeObject(requestObject, new JsonSerializerSettings()
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                Error = (s, e) =>
                {
                    Debug.WriteLine(e);
                }
            }));

            responseString = TextBeforeDoctype(responseString);
            return deserializeAction.Invoke(responseString);
        }

        /// <summary>
        /// URL building and its Uri validation run on the caller's thread, so a bad URL throws
        /// here. The request object is serialized only when the task runs, so changes made to it in
        /// between can be sent.
        /// </summary>
        protected Task<T> PostAsync<T>(string urlAction, object request)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var serviceUri = new Uri(uri);
            Debug.WriteLine(string.Format("Post async url action: {0}", serviceUri.ToString()));


            return Task.Factory.StartNew(() =>
            {
                var responseString = Client.UploadString(serviceUri, "POST", JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }));

                responseString = TextBeforeDoctype(responseString);
                return JsonConvert.DeserializeObject<T>(responseString);
            });
        }

        /// <summary>
        /// Same as the other PostAsync, but the trimmed reply goes to the delegate.
        /// </summary>
        protected Task<T> PostAsync<T>(string urlAction, object request, Func<object, T> deserializeAction)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var serviceUri = new Uri(uri);
            Debug.WriteLine(string.Format("Post async url action: {0}", serviceUri.ToString()));


            return Task.Factory.StartNew(() =>
            {
                var responseString = Client.UploadString(serviceUri, "POST", JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    Error = (s, e) =>
                    {
                        Debug.WriteLine(e);
                    }
                }));

                responseString = TextBeforeDoctype(responseString);
                return deserializeAction.Invoke(responseString);
            });
        }

        /// <summary>
        /// Unlike Post, serialization here has no Error callback, so a serialization failure throws
        /// without logging.
        /// </summary>
        protected T Put<T>(string urlAction, object requestObject)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var requestUri = new Uri(uri);
            Debug.WriteLine(string.Format("Put url action: {0}", requestUri.ToString()));
            var serializedRequest = JsonConvert.SerializeObject(requestObject, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.IsoDateFormat });
            var responseString = Client.UploadString(requestUri, "PUT", serializedRequest);
            responseString = TextBeforeDoctype(responseString);
            return JsonConvert.DeserializeObject<T>(responseString);
        }

        protected T Put<T>(string urlAction, object requestObject, Func<object, T> deserializeAction)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var requestUri = new Uri(uri);
            Debug.WriteLine(string.Format("Put url action: {0}", requestUri.ToString()));
            var serializedRequest = JsonConvert.SerializeObject(requestObject, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.IsoDateFormat });
            var responseString = Client.UploadString(requestUri, "PUT", serializedRequest);
            responseString = TextBeforeDoctype(responseString);
            return deserializeAction.Invoke(responseString);
        }

        /// <summary>
        /// Unlike PostAsync, the body is serialized before the task starts, so it reflects the
        /// object at call time and serialization errors throw on the caller's thread.
        /// </summary>
        protected Task<T> PutAsync<T>(string urlAction, object requestObject)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var serviceUri = new Uri(uri);
            Debug.WriteLine(string.Format("Put async url action: {0}", serviceUri.ToString()));

            var serializeRequest = JsonConvert.SerializeObject(requestObject, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.IsoDateFormat });

            return Task.Factory.StartNew(() =>
            {
                var responseString = Client.UploadString(serviceUri, "PUT", serializeRequest);
                responseString = TextBeforeDoctype(responseString);
                return JsonConvert.DeserializeObject<T>(responseString);
            });
        }

        /// <summary>
        /// Same as the other PutAsync, but the trimmed reply goes to the delegate.
        /// </summary>
        protected Task<T> PutAsync<T>(string urlAction, object requestObject, Func<object, T> deserializeAction)
        {
            var uri = string.IsNullOrWhiteSpace(urlAction) ? $"{_serviceBaseUrl}" : $"{_serviceBaseUrl}/{urlAction}";
            var serviceUri = new Uri(uri);
            Debug.WriteLine(string.Format("Put async url action: {0}", serviceUri.ToString()));

            var serializeRequest = JsonConvert.SerializeObject(requestObject, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.IsoDateFormat });

            return Task.Factory.StartNew(() =>
            {
                var responseString = Client.UploadString(serviceUri, "PUT", serializeRequest);
                responseString = TextBeforeDoctype(responseString);
                return deserializeAction.Invoke(responseString);
            });
        }

        /// <summary>
        /// Passes false, so the finalizer path disposes nothing, leaving only the null check in
        /// Dispose(bool) to run.
        /// </summary>
        ~RestBaseService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up something if required.  When disposing is false, it indicates that called by finalizer
        /// for GC in which nothing (except the WebClient) shall be left to destroy.  Once derived from this
        /// parent class the derived class must call the base.Dispose(disposing) in its dispose method
        /// </summary>
        /// <param name="disposing">Boolean value that indicate whether the disposing is called from 
        /// dispose method or finalizer.  Derived class shall call the base method with explicit bool
        /// value while calling in finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_lazyClient == null)
            {
                return;
            }

            if (disposing)
            {
                // Only a client that was actually created is disposed. Clearing the field
                // afterwards makes Client throw, and a second Dispose returns early at the null
                // check.
                if (_lazyClient.IsValueCreated)
                {
                    _lazyClient.Value.Dispose();
                    _lazyClient = null;
                }
            }
        }

        /// <summary>
        /// The base version returns the request unchanged, so derived classes may override it to
        /// wrap a request.
        /// </summary>
        virtual protected object ToAuthRequest(object baseRequest)
        {
            return baseRequest;
        }

        protected string ToPlainString(HttpWebResponse response)
        {
            // Decodes as ASCII, so bytes outside that range turn into '?'. Disposing the reader
            // also closes the response stream.
            using (StreamReader reader = new StreamReader(response.GetResponseStream()
                ?? throw new InvalidOperationException("Response stream is not applicable.")
                , Encoding.ASCII))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
