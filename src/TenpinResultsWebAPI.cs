/*
 * Wraps one shared HttpClient for calls to the results web service and blocks on each task with
 * Result or Wait. Setting TARGET picks the base address. SetConfiguration adds the JSON Accept
 * header and the AssocId and AssocKey credentials as default headers, so both run before any
 * request. GetAsync refuses to send when no password is set. GetApi3Client builds a separate
 * client for the v3 API with member credentials, using the base address that TARGET chose.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using QuadeRo.Integration.Carnival;
using QuadeRo.Integration.Membership;

namespace QuadeRo.Integration
{
    public static class TenpinResultsWebAPI
    {
        public static List<WebTrophyEvent> GetTrophyEvents(string id)
        {
            HttpResponseMessage response = GetAsync($"CarnivalData/TrophyEvents/{id}");
            if (response.IsSuccessStatusCode)
            {
                // A success body is read as a JSON list; any other status throws ArgumentException
                // naming the id.
                return response.Content.ReadAsAsync<List<WebTrophyEvent>>().Result;
            }
            else
            {
                // The error body is read and discarded before the throw.
                response.Content.ReadAsAsync<object>().Wait();
                throw new ArgumentException($"Failure searching for {id}");
            }
        }

        public static List<WebTrophyQualifier> GetTrophyQualifiers(int id, string slug, int qty)
        {
            // The three values are joined with hyphens into one path segment, so id 12, slug
            // "open" and qty 8 give CarnivalData/TrophyQualifiers/12-open-8.
            HttpResponseMessage response = GetAsync($"CarnivalData/TrophyQualifiers/{id}-{slug}-{qty}");
            if (response.IsSuccessStatusCode)
            {
                return response.Content.ReadAsAsync<List<WebTrophyQualifier>>().Result;
            }
            else
            {
                throw new ArgumentException($"Failure searching for {id}");
            }
        }

        private static TargetEnvironment _target;
        public static TargetEnvironment TARGET
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
                switch (value)
                {
                    case TargetEnvironment.Local:
                        // Sets both the shared client's address and baseAddress, which
                        // GetApi3Client builds on. HttpClient rejects a new BaseAddress once it
                        // has sent a request, so TARGET is set before the first call.
                        baseAddress = WEBCLIENT.BaseAddress = new Uri("http://localhost:59481/");
                        break;
                    case TargetEnvironment.Dev:
                        baseAddress = WEBCLIENT.BaseAddress = new Uri("http://dev.vendorhost.example/");
                        break;
                    case TargetEnvironment.Pilot:
                        baseAddress = WEBCLIENT.BaseAddress = new Uri("https://pilot.scoreportal.example/");
                        break;
                    case TargetEnvironment.Prod:
                        baseAddress = WEBCLIENT.BaseAddress = new Uri("https://www.scoreportal.example/");
                        break;
                    default:
                        throw new ArgumentException("Invalid TargetEnvironment for WebAPI post");
                }
            }
        }


        public static string APIKEY;
        public static string APIPASS;

        public static void SetConfiguration(ConfigSettings settings)
        {
            APIKEY = settings.ApiKey;
            APIPASS = settings.ApiPassword;

            WEBCLIENT.DefaultRequestHeaders.Accept.Clear();
            WEBCLIENT.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            WEBCLIENT.DefaultRequestHeaders.Add("AssocId", APIKEY);
            WEBCLIENT.DefaultRequestHeaders.Add("AssocKey", APIPASS);
            try
            {
                // 9000 seconds is two and a half hours. HttpClient throws if Timeout is changed
                // after its first request, and the empty catch absorbs that.
                WEBCLIENT.Timeout = TimeSpan.FromSeconds(9000);
            }
            catch { }
        }

        private static HttpClient WEBCLIENT = new HttpClient();

        /// <summary>
        /// Posts the payload as JSON to api/{method}, then waits for the reply body and discards it
        /// without checking the status.
        /// </summary>
        public static void PostAsync(object payload, string method)
        {
            HttpResponseMessage response = WEBCLIENT.PostAsJsonAsync($"api/{method}", payload).Result;
            response.Content.ReadAsStringAsync().Wait();
        }
        /// <summary>
        /// Unlike PostAsync, this uses method as the relative path as given, with no api/ prefix,
        /// and returns the raw reply body whatever the status.
        /// </summary>
        public static string PostAndReturnAsync(object payload, string method)
        {
            HttpResponseMessage response = WEBCLIENT.PostAsJsonAsync(method, payload).Result;
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Same path rule as the string overload, with the reply read as JSON into T.
        /// </summary>
        public static T PostAndReturnAsync<T>(object payload, string method)
        {
            HttpResponseMessage response = WEBCLIENT.PostAsJsonAsync(method, payload).Result;
            return response.Content.ReadAsAsync<T>().Result;
        }


        /// <summary>
        /// Only this method checks the password; VerifyMember and the Post methods send without it.
        /// </summary>
        public static HttpResponseMessage GetAsync(string method)
        {
            if (String.IsNullOrEmpty(APIPASS))
            {
                throw new ArgumentNullException("APIPASS not set in TenpinResultsWebAPI");
            }
            return WEBCLIENT.GetAsync($"api/{method}").Result;
        }

        public static MemberValidationModel VerifyMember(string surname, string firstname, string number)
        {
            // Joins the three values with hyphens into one path segment and reads the reply as
            // JSON whatever the status.
            HttpResponseMessage response = WEBCLIENT.GetAsync($"api/MembershipData/Validate/{surname}-{firstname}-{number}").Result;
            return response.Content.ReadAsAsync<MemberValidationModel>().Result;
        }

        public static HttpClient GetApi3Client(string id, string password)
        {
            // baseAddress is set only by TARGET, so TARGET must be set first. The trailing slash
            // keeps relative request paths under api/v3/.
            var api3client = new HttpClient
            {
                BaseAddress = new Uri($"{baseAddress.AbsoluteUri}api/v3/")
            };
            api3client.DefaultRequestHeaders.Accept.Clear();
            api3client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // These member credentials go on this client only; the shared client's association
            // headers are not copied.
            api3client.DefaultRequestHeaders.Add("MemberNumber", id);
            api3client.DefaultRequestHeaders.Add("Password", password);
            return api3client;
        }
        static Uri baseAddress;

    }

}
