/*
 * Checks whether a user name exists by sending a blocking GET to the UserSelect endpoint. The
 * request is built from App._RestUrl and App._authToken, and the code then scans the returned data
 * array for a matching name. A response without success status yields false.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using Newtonsoft.Json;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Text.Json;
using Essentials = System.Text.Json.JsonSerializer;
using Xamarin.Essentials;
using System.ComponentModel.DataAnnotations;
using RestSharp;
using RestSharp.Deserializers;

namespace fenvozo
{
    public class HelperSimple
    {

        /// <summary>
        /// Returns true when any returned entry's userName equals userItem.UserName after
        /// lowercasing and trimming both, so " Admin" matches "admin". UserName must be non-null
        /// when results come back, since ToLower is called on it.
        /// </summary>
        public bool ActiveUser(UserItem userItem)
        {
            bool isActiveUser = false;

            // The user name is URL-escaped and sent as request.search.value, and a null name is
            // sent as an empty search.
            var client = new RestClient(string.Format(App._RestUrl + "UserSelect?authenticationToken=" + App._authToken + "&roleType=allUsers&request.search.value=" + Uri.EscapeDataString(userItem.UserName ?? string.Empty), string.Empty));
            // A timeout of -1 removes the client-side time limit, so the call waits until the
            // server answers.
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Content-Type", "application/json");

            request.AddParameter("application/json", "", ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            if (response.IsSuccessful)
            {
                // Expects a JSON object whose data array holds entries with a userName key. A
                // missing key or a body that is not JSON throws rather than returning false.
                var jsonResponse = JObject.Parse(response.Content);
                var nodes = JArray.Parse(jsonResponse["data"].ToString());
                // The loop does not stop at the first match, so duplicate names just set the flag
                // again.
                for (int t = 0; t <= nodes.Count - 1; t++)
                {
                    if (nodes[t]["userName"].ToString().ToLower().Trim() == userItem.UserName.ToLower().Trim())
                    {
                        isActiveUser = true;

                    }
                }

            }
            return isActiveUser;
        }
    }

   
}
