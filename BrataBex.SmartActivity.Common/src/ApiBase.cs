using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BrataBex.SmartActivity.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BrataBex.SmartActivity.Common
{
    /// <summary>
    /// API handler for SmartActivity
    /// </summary>
    public class ApiBase : IDisposable
    {
        public delegate void InvalidSettings(Exception exception);
        public event InvalidSettings OnInvalidSettingsEvent;

        protected readonly HttpClientHandler m_httpClientHandler;
        protected readonly HttpClient m_client;
        protected readonly string m_baseUrl;

        public IList<Cookie> Cookies
        {
            get
            {
                List<Cookie> cookies = new List<Cookie>();
                foreach (Cookie cookie in m_httpClientHandler.CookieContainer.GetCookies(m_client.BaseAddress))
                {
                    cookies.Add(cookie);
                }
                return cookies;
            }
        }

        private readonly JsonSerializerSettings m_serializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Include };

        public ApiBase(string baseUrl)
        {
            // Remove a possible tailing slash, because all api URLs should start with a slash.
            // So we always have something like this: /users and never /users// and never users/
            m_baseUrl = baseUrl.TrimEnd(new char[] { '/' });
            m_httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = new CookieContainer(),
                UseCookies = true
            };
            m_client = new HttpClient(m_httpClientHandler);
            m_client.Timeout = TimeSpan.FromSeconds(10000);

            m_client.BaseAddress = new Uri(baseUrl);
        }

        public void Dispose()
        {
            m_client?.Dispose();
            m_httpClientHandler?.Dispose();
        }

        protected virtual void OnInvalidSettings(Exception ex)
        {
            OnInvalidSettingsEvent?.Invoke(ex);
        }

        /// <summary>
        /// Read the Response content
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="response"></param>
        /// <returns>null, if the string was empty</returns>
        private async Task<T> ReadResponseAs<T>(HttpResponseMessage response)
        {
            response.EnsureSuccessStatusCode(); // throws an exception for non success statuscodes
            var responseText = await response.Content.ReadAsStringAsync();

            try
            {
                return JsonConvert.DeserializeObject<T>(responseText);
            }
            catch (Exception ex)
            {
                var responseTextFlat = responseText.Replace("\r\n", " ").Replace("\n", " ");
                var responseTextPeek = responseTextFlat.Substring(0, Math.Min(10, responseTextFlat.Length));
                Logging.Error($"Error parsing response {responseTextPeek}... " + ex.Message);
                return default(T);
            }
        }

        public void RemoveHeader(string key)
        {
            if (m_client.DefaultRequestHeaders.Contains(key))
            {
                m_client.DefaultRequestHeaders.Remove(key);
            }
        }

        public void RemoveHeaders(Dictionary<string, string> headers)
        {
            if (headers == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> valuePair in headers)
            {
                RemoveHeader(valuePair.Key);
            }
        }

        public void SetHeader(string key, string value)
        {
            RemoveHeader(key);
            m_client.DefaultRequestHeaders.Add(key, value);
        }

        public void SetHeaders(Dictionary<string, string> headers)
        {
            if (headers == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> valuePair in headers)
            {
                SetHeader(valuePair.Key, valuePair.Value);
            }
        }

        private async Task<T> ProcessInternalAsync<T>(Func<Task<HttpResponseMessage>> request, Dictionary<string, string> headers = null)
        {
            SetHeaders(headers);
            var result = await request();
            RemoveHeaders(headers);
            return await ReadResponseAs<T>(result);
        }

        private async Task<string> ProcessInternalSimpleAsync<T>(Func<Task<HttpResponseMessage>> request, Dictionary<string, string> headers = null)
        {
            SetHeaders(headers);
            var response = await request();
            RemoveHeaders(headers);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Sends a GET request and parses the json result
        /// </summary>
        public Task<T> GetAsync<T>(string path, Dictionary<string, string> headers = null)
        {
            Logging.Verbose("Sending GET Request to " + path);
            return ProcessInternalAsync<T>(async () => await m_client.GetAsync(path), headers);
        }

        /// <summary>
        /// Sends a DELETE request and parses the json result
        /// </summary>
        public Task<T> DeleteAsync<T>(string path, Dictionary<string, string> headers = null)
        {
            Logging.Verbose("Sending DELETE Request to " + path);
            return ProcessInternalAsync<T>(async () => await m_client.DeleteAsync(path), headers);
        }

        /// <summary>
        /// Sendes a POST request, specifiying the payload and parses the json result
        /// The payload is automatically serialized to json
        /// </summary>
        public Task<TOutput> PostAsync<TInput, TOutput>(string path, TInput payload, Dictionary<string, string> headers = null)
        {
            Logging.Verbose("Sending POST Request to " + path);
            return ProcessInternalAsync<TOutput>(async () =>
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(payload, m_serializerSettings), Encoding.UTF8, "application/json");
                return await m_client.PostAsync(path, content);
            }, headers);
        }

        /// <summary>
        /// Sendes a PUT request, specifiying the payload and parses the json result
        /// The payload is automatically serialized to json
        /// </summary>
        public Task<TOutput> PutAsync<TInput, TOutput>(string path, TInput payload, Dictionary<string, string> headers = null)
        {
            Logging.Verbose("Sending PUT Request to " + path);
            return ProcessInternalAsync<TOutput>(async () =>
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(payload, m_serializerSettings), Encoding.UTF8, "application/json");
                return await m_client.PutAsync(path, content);
            }, headers);
        }

        /// <summary>
        /// Sends a post request with only form fields. It is not parsing the result
        /// </summary>
        public Task<string> PostSimpleFormAsync(string path, Dictionary<string, string> payload, Dictionary<string, string> headers = null)
        {
            return ProcessInternalSimpleAsync<string>(async () =>
            {
                var content = new FormUrlEncodedContent(payload);
                return await m_client.PostAsync(path, content);
            }, headers);
        }

        /// <summary>
        /// Sends a post request and puts the postdata into json in the body of the request
        /// It will return the response as string
        /// </summary>
        public Task<string> PostSimpleAsync<T>(string path, T payload, Dictionary<string, string> headers = null)
        {
            return ProcessInternalSimpleAsync<string>(async () =>
            {
                // NullValueHandling on the serializer settings determines wether or not properties with null values are included. In this case a null value property is added.
                StringContent content = new StringContent(JsonConvert.SerializeObject(payload, m_serializerSettings), Encoding.UTF8, "application/json");
                return await m_client.PostAsync(path, content);
            }, headers);
        }

        /// <summary>
        /// Sends a PUT request and puts the postdata into json in the body of the request
        /// It will return the response as string
        /// </summary>
        public Task<string> PutSimpleAsync<T>(string path, T payload, Dictionary<string, string> headers = null)
        {
            return ProcessInternalSimpleAsync<string>(async () =>
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(payload, m_serializerSettings), Encoding.UTF8, "application/json");
                return await m_client.PutAsync(path, content);
            }, headers);
        }
    }
}
