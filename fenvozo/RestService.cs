/*
 * Wraps a REST backend with one public method per endpoint. Most methods build a relative query
 * path, fetch it as text through RestQuery, turn the text into item objects, store the result in a
 * matching public property and return it. Endpoints that need a session put App._authToken into
 * the query string, so that token has to be set before they are called. Failures are mostly not
 * thrown to callers: they are caught and appended to App._debugInfo as text with "</br>" breaks,
 * and the caller gets an empty, null or partly filled object instead. On iOS, Login and
 * RegisterMobileApp cut fields out of the raw JSON by string search rather than deserializing it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text.Json;
using System.Linq;
using Microsoft.AspNetCore.WebUtilities;
using RestSharp;

namespace fenvozo
{
    public class RestService : IRestService
    {
        /// <summary>
        /// Each property caches the last result of its method. The method replaces the property
        /// with a new empty object at the start of each call, so a failed call leaves an empty
        /// object here rather than the previous result.
        /// </summary>
        public LoginItem LoginItem { get; private set; }
        public CompanyItemCode CompanyItemCode { get; private set; }
        public UserItem UserItem { get; private set; }
        public CompanyItem CompanyItem { get; private set; }
        public MediaPlayerItem MediaPlayerItem { get; private set; }
        public List<IncorrectAnswerItem> IncorrectAnswerItem { get; private set; }
        public List<CertificateItem> CertificateItems { get; private set; }
        public List<WorkNoteItem> WorkNoteItems { get; private set; }
        public ContentClassroomItem ContentClassroomItem { get; private set; }
        public ContentiSpringClassItem ContentiSpringClassItem { get; private set; }
        /// <summary>
        /// Holds the raw response body of the ClassiSpring request, not a parsed object.
        /// </summary>
        public string ContentiSpringClassURL { get; private set; }

        public RestService()
        {
        }

        /// <summary>
        /// Issues a GET for one relative query and returns the response body as a string. It
        /// returns an empty string on a non-success status or on any exception, and both cases are
        /// logged. A new HttpClient is created and disposed for every call, so no headers or state
        /// carry over between requests.
        /// </summary>
        private async Task<string> RestQuery(string restQuery)
        {
            using HttpClient client = new HttpClient();
            string _content = string.Empty;
            // The base address, Origin header and Referrer all come from static App settings, so
            // they must be absolute URLs before the first request. new Uri throws on a relative
            // string, and because these lines sit outside the try, that exception reaches the
            // caller's own catch.
            client.BaseAddress = new Uri(App._BaseUrl);
            client.DefaultRequestHeaders.Add("Sec-Fetch-Mode", "cors");
            client.DefaultRequestHeaders.Add("Origin", App._BaseUrl);

            // The Referrer is added only when a company URL is known, which is not the case before
            // RegisterMobileApp has been used.
            if (!string.IsNullOrEmpty(App._companyUrl))
            {
                client.DefaultRequestHeaders.Referrer = new Uri(App._companyUrl);
            }            
            // get http response
            var uri = new Uri(string.Format(App._RestUrl ?? string.Empty, string.Empty) + restQuery);
            // The string.Format call with an empty argument fills any {0} in App._RestUrl with
            // nothing. The query is appended after that, so braces in the query never reach
            // Format.
            try
            {
                var response = await client.GetAsync(uri);
                // read response if good
                if (response.IsSuccessStatusCode)
                {
                    _content = await response.Content.ReadAsStringAsync();
                }
                else
                {
                    // GetLeftPart(UriPartial.Path) keeps scheme, host and path but drops the query
                    // string, so the token, password and other parameters in the query are not
                    // written to the log.
                    App._debugInfo += "RestQuery: " + uri.GetLeftPart(UriPartial.Path) + " - " + response.ToString() + "</br></br>";
                }
            }
            catch (Exception e)
            {
                App._debugInfo += "RestQuery Exception: " + uri.GetLeftPart(UriPartial.Path) + " - " + e.Message + "</br></br>";
            }

            // An empty string here means "no data". Callers either test for it or let the
            // deserializer throw on it and catch that.
            return _content;
        }

        /// <summary>
        /// Sends username and password as escaped query parameters and returns the parsed login
        /// result. It returns null when the server sends nothing back. If an exception occurs, it
        /// returns the empty or partly filled item created at the start.
        /// </summary>
        public async Task<LoginItem> Login(string username, string password)
        {
            LoginItem = new LoginItem();
            // Uri.EscapeDataString turns characters such as &, = and braces into %xx, so the
            // values cannot split the query or disturb the surrounding string.Format. Null
            // arguments are sent as empty values.
            var uri = string.Format("Login?username=" + Uri.EscapeDataString(username ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty), string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());

                if (!string.IsNullOrEmpty(_content))
                {
                    // On iOS the two fields are sliced out of the text. Each key including its
                    // quotes and colon is 22 or 14 characters long, so the slice starts at the
                    // value. For {"authenticationToken":"abc","companyName":"X",...} the token
                    // slice begins "abc",; the comma is at index 5, Substring(0, 4) gives "abc and
                    // removing quotes leaves abc. The "- 1" drops the closing quote, and the
                    // method relies on each field being a quoted string followed by a comma.
                    if (Xamarin.Essentials.DeviceInfo.Platform.ToString().Contains("iOS"))
                    {
                        string _token = _content.Substring(_content.IndexOf("\"authenticationToken\":") + 22);
                        _token = _token.Substring(0, _token.IndexOf(",") - 1);
                        _token = _token.Replace("\"", string.Empty).Trim();

                        string _company = _content.Substring(_content.IndexOf("\"companyName\":") + 14);
                        _company = _company.Substring(0, _company.IndexOf(",") - 1);
                        _company = _company.Replace("\"", string.Empty).Trim();

                        LoginItem.authenticationToken = _token;
                        LoginItem.companyName = _company;
                    }
                    else
                    {
                        // On other platforms the whole body is deserialized into a new LoginItem,
                        // which replaces the one created above.
                        LoginItem = JsonSerializer.Deserialize<LoginItem>(_content);
                    }
                }
                else
                {
                    // An empty body means login failed. Callers must handle a null result here.
                    LoginItem = null;
                }
            }
            catch (Exception e)
            {
                App._debugInfo += "Login Exception: " + username + " - " + e.Message + "</br></br>";
            }

            return LoginItem;
        }

        /// <summary>
        /// Looks up the company for a registration code and returns its host, registrationCode and
        /// guid. It uses the same iOS text slicing as Login. If the body is empty, the iOS
        /// Substring or JSON parsing throws, and the empty item from the start is returned.
        /// </summary>
        public async Task<CompanyItemCode> RegisterMobileApp(string registrationCode)
        {
            CompanyItemCode = new CompanyItemCode();
            var uri = string.Format("MobileCompanySelect?registrationCode=" + registrationCode, string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());

                if (Xamarin.Essentials.DeviceInfo.Platform.ToString().Contains("iOS"))
                {
                    // Keys "host": and "guid": are 7 characters long and "registrationCode": is
                    // 19, so each slice begins at the value. host and registrationCode are cut
                    // before the next comma, minus their closing quote.
                    string _host = _content.Substring(_content.IndexOf("\"host\":") + 7);
                    _host = _host.Substring(0, _host.IndexOf(",") - 1);
                    _host = _host.Replace("\"", string.Empty).Trim();

                    string _registrationCode = _content.Substring(_content.IndexOf("\"registrationCode\":") + 19);
                    _registrationCode = _registrationCode.Substring(0, _registrationCode.IndexOf(",") - 1);
                    _registrationCode = _registrationCode.Replace("\"", string.Empty).Trim();

                    // guid is read to the end of the text with its quotes and the closing brace
                    // removed, so it has to be the last field in the object.
                    string _guid = _content.Substring(_content.IndexOf("\"guid\":") + 7);
                    _guid = _guid.Replace("\"", string.Empty).Replace("}", string.Empty).Trim();

                    CompanyItemCode.host = _host;
                    CompanyItemCode.registrationCode = _registrationCode;
                    CompanyItemCode.guid = _guid;
                }
                else
                {
                    CompanyItemCode = JsonSerializer.Deserialize<CompanyItemCode>(_content);
                }

                // The deserializer yields null only for a literal JSON null body. In that case the
                // raw content is logged for inspection.
                if (CompanyItemCode == null)
                {
                    App._debugInfo += "RegisterMobileApp:Good " + uri.ToString() + " </br> - Content: " + _content + " </br></br>";
                }
               
            }
            catch (Exception e)
            {
                App._debugInfo += "RegisterMobileApp Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return CompanyItemCode;
        }

        /// <summary>
        /// Requests a password reset by POSTing with all values in the query string and no body. It
        /// returns true only for a 2xx response.
        /// </summary>
        public async Task<bool> ResetPasswordByEmail(string emailAddress, string registrationCode)
        {
            using HttpClient client = new HttpClient();
            bool result = false;
            client.BaseAddress = new Uri(App._BaseUrl);
            client.DefaultRequestHeaders.Add("Sec-Fetch-Mode", "cors");
            client.DefaultRequestHeaders.Add("Origin", App._BaseUrl);

            if (!string.IsNullOrEmpty(App._companyUrl))
            {
                client.DefaultRequestHeaders.Referrer = new Uri(App._companyUrl);
            }

            var parameters = new Dictionary<string, string>
            {
                { "userEmail", emailAddress },
                { "companyCode", registrationCode },
                { "mobile", "true" }
            };

            var url = QueryHelpers.AddQueryString("PasswordResetRequest", parameters);

            // When App._RestUrl is relative, the request URL is resolved against the client's
            // BaseAddress. When it is absolute, it is used as it is.
            using var httpRequest = new HttpRequestMessage(HttpMethod.Post, App._RestUrl + url);
            var httpClient = client;

            try
            {
                using var response = await httpClient.SendAsync(httpRequest);
                // EnsureSuccessStatusCode turns a non-2xx status into an HttpRequestException, so
                // both network failures and error statuses take the catch below. Other exception
                // types are not caught here and reach the caller.
                response.EnsureSuccessStatusCode();
                result = true;
            }
            catch (HttpRequestException e)
            {
                App._debugInfo += "ResetPasswordByEmail Exception: " + e.Message + "</br></br>";
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Registers a user by POSTing a JSON body built by hand. On an error status it returns a
        /// new UserItem whose ErrorMessage holds the server's response text. On success it returns
        /// the same userItem object that was passed in. There is no try/catch, so network failures
        /// propagate to the caller.
        /// </summary>
        public async Task<UserItem> RegisterNewUser(string registrationCode, UserItem userItem)
        {
            using HttpClient client = new HttpClient();
            // This local variable hides the UserItem property of the same name, so this method
            // never changes that property.
            var UserItem = new UserItem();
            client.BaseAddress = new Uri(App._BaseUrl);
            client.DefaultRequestHeaders.Add("Sec-Fetch-Mode", "cors");
            client.DefaultRequestHeaders.Add("Origin", App._BaseUrl);

            if (!string.IsNullOrEmpty(App._companyUrl))
            {
                client.DefaultRequestHeaders.Referrer = new Uri(App._companyUrl);
            }

            var _content = "";
            _content += "{";
            // UserRole is written without quotes, so its ToString text is placed directly into the
            // JSON as a number. Each string field goes through JsonEncodedText.Encode, so quotes,
            // backslashes and control characters are escaped before they are placed between the
            // literal quotes.
            _content += " \"UserRole\": " + userItem.UserRole + ", ";
            _content += " \"FirstName\": \"" + JsonEncodedText.Encode(userItem.FirstName ?? string.Empty) + "\", ";
            _content += " \"LastName\": \"" + JsonEncodedText.Encode(userItem.LastName ?? string.Empty) + "\", ";
            _content += " \"UserName\": \"" + JsonEncodedText.Encode(userItem.UserName ?? string.Empty) + "\", ";
            _content += " \"Password\": \"" + JsonEncodedText.Encode(userItem.Password ?? string.Empty) + "\", ";
            _content += " \"DisplayName\": \"" + JsonEncodedText.Encode(userItem.DisplayName ?? string.Empty) + "\", ";
            _content += " \"EmailValue\": \"" + JsonEncodedText.Encode(userItem.EmailValue ?? string.Empty) + "\", ";
            _content += " \"Phone\": \"" + JsonEncodedText.Encode(userItem.Phone ?? string.Empty) + "\" ";
            _content += "}";

            var uri = string.Format(App._RestUrl + "RegisterUser?code=" + registrationCode, string.Empty);
            // ConfigureAwait(true) resumes on the captured context, so the code after the await
            // runs where the caller started.
            using var response = await client.PostAsync(uri.ToString(), new StringContent(_content, System.Text.Encoding.UTF8, "application/json")).ConfigureAwait(true);

            if (!response.IsSuccessStatusCode) 
            {
                // The error body is read synchronously through .Result before it is returned to
                // the caller.
                var content = response.Content.ReadAsStringAsync().Result;    
                UserItem.ErrorMessage = content.ToString();
                return UserItem;
            }
            else
            {
                // Only a successful registration is logged, using the response's status summary.
                App._debugInfo += "RegisterNewUser: " + response.ToString() + "</br></br>";
                UserItem = userItem;
                return UserItem;
            }                    
        }

        /// <summary>
        /// Fetches the user's certificates and rewrites each completionDate into a
        /// month/day/four-digit-year string. An empty or invalid body throws in the deserializer,
        /// and the empty list from the start is returned. A date that fails DateTime.Parse, which
        /// uses the current culture, stops the loop, so the items before it stay reformatted and
        /// the rest do not.
        /// </summary>
        public async Task<List<CertificateItem>> RefreshCertificateItemDataAsync()
        {
            CertificateItems = new List<CertificateItem>();            
            var uri = string.Format("ClassroomCertificate?authenticationToken=" + App._authToken, string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());
                CertificateItems = JsonSerializer.Deserialize<List<CertificateItem>>(_content);

                for (int i = 0; i <= CertificateItems.Count() - 1; ++i)
                {
                    string _certificateDate = CertificateItems[i].completionDate;
                    _certificateDate = DateTime.Parse(_certificateDate).ToString("MM/dd/yyyy");
                    CertificateItems[i].completionDate = _certificateDate;
                }               
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshCertificateItemDataSync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return CertificateItems;
        }

        /// <summary>
        /// Fetches work notes for one assignmentStatus, sorts them and fills the display fields of
        /// each note and each of its contents. This works the same way as the per-content loop in
        /// RefreshContentClassroomItemDataAsync, but without the format lookup.
        /// </summary>
        public async Task<List<WorkNoteItem>> RefreshWorkNoteItemDataAsync(int assignmentStatus, bool requireResource = false)
        {
            WorkNoteItems = new List<WorkNoteItem>();
            // The inner Format fills {0} to {2}; the outer Format with an empty argument has no
            // placeholders left to fill. A bool is formatted as "True" or "False".
            var uri = string.Format(string.Format("ClassroomWorknote?authenticationToken={0}&assignmentStatus={1}&requireResource={2}", App._authToken, assignmentStatus, requireResource), string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());
                WorkNoteItems = JsonSerializer.Deserialize<List<WorkNoteItem>>(_content);

                // Status 1 is listed alphabetically by title, with ties broken by start date.
                // Every other status is listed by start date, newest first.
                if (assignmentStatus == 1)
                {
                    WorkNoteItems = WorkNoteItems
                     .OrderBy(wn => wn.workNoteTitle)
                     .ThenBy(wn => wn.startDate)
                     .ToList();
                }
                else
                {
                    WorkNoteItems = WorkNoteItems
                         .OrderByDescending(wn => wn.startDate)
                         .ToList();
                }

                for (int i = 0; i <= WorkNoteItems.Count - 1; ++i)
                {
                    // A null status counts as "Complete". Any other status is shown by its
                    // ToString text.
                    if (WorkNoteItems[i].status == null || WorkNoteItems[i].status.ToString() == "Complete")
                    {
                        WorkNoteItems[i].statusString = "Complete";
                    }
                    else
                    {
                        WorkNoteItems[i].statusString = WorkNoteItems[i].status.ToString();
                    }

                    for (int c = 0; c <= WorkNoteItems[i].contents.Count() - 1; ++c)
                    {
                        // duration is taken as minutes. TimeSpan.ToString gives hh:mm:ss with an
                        // optional fraction, and the text after the first dot is cut off. For
                        // example, 90 gives 01:30:00, and 1.0001 gives 00:01:00.0060000, which is
                        // cut to 00:01:00.
                        double _contentDuration = Convert.ToDouble(WorkNoteItems[i].contents[c].duration);
                        TimeSpan _contentDurationFormat = TimeSpan.FromMinutes(_contentDuration);

                        WorkNoteItems[i].contents[c].durationFormat = TimeSpan.FromMinutes(_contentDuration);
                        string _durationString = _contentDurationFormat.ToString();

                        if (_durationString.Contains("."))
                        {
                            _durationString = _durationString.Substring(0, _durationString.IndexOf("."));
                        }

                        WorkNoteItems[i].contents[c].durationFormatString = _durationString;

                        // A null url becomes an empty string, so urlPlusFormat below always starts
                        // with the url part, even when that part is empty.
                        if (WorkNoteItems[i].contents[c].url != null)
                        {
                            WorkNoteItems[i].contents[c].urlPlusFormat = WorkNoteItems[i].contents[c].url.ToString();
                        }
                        else
                        {
                            WorkNoteItems[i].contents[c].urlPlusFormat = string.Empty;
                        }

                        // Content whose status is empty or "Complete" gets isComplete false and
                        // isCompleteView true. Every other status gets the opposite pair.
                        if (WorkNoteItems[i].contents[c].status == string.Empty || WorkNoteItems[i].contents[c].status == "Complete")
                        {
                            WorkNoteItems[i].contents[c].isComplete = false;
                            WorkNoteItems[i].contents[c].isCompleteView = true;
                        }
                        else
                        {
                            WorkNoteItems[i].contents[c].isComplete = true;
                            WorkNoteItems[i].contents[c].isCompleteView = false;
                        }

                        // For empty, "Complete" or "Failed" status the incoming
                        // hasIncorrectSummaryResults value is kept. Any other status clears it.
                        if (WorkNoteItems[i].contents[c].status == string.Empty || WorkNoteItems[i].contents[c].status == "Complete" || WorkNoteItems[i].contents[c].status == "Failed")
                        {
                            if (WorkNoteItems[i].contents[c].hasIncorrectSummaryResults == true)
                            {
                                WorkNoteItems[i].contents[c].hasIncorrectSummaryResults = true;
                            }
                        }
                        else
                        {
                            WorkNoteItems[i].contents[c].hasIncorrectSummaryResults = false;
                        }

                        var format = WorkNoteItems[i].contents[c].format;                        
                        WorkNoteItems[i].contents[c].format = format;
                        // Builds pipe-joined keys. With url "a", format "pdf" and contentId 7,
                        // urlPlusFormat is "a|pdf|7" and contentIdPlusFormat is "7|pdf". With a
                        // null url, urlPlusFormat is "|pdf|7".
                        WorkNoteItems[i].contents[c].urlPlusFormat += "|" + format + "|" + WorkNoteItems[i].contents[c].contentId;
                        WorkNoteItems[i].contents[c].contentIdPlusFormat = WorkNoteItems[i].contents[c].contentId + "|" + format;
                    }
                }
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshWorkNoteItemDataAsync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return WorkNoteItems;
        }

        /// <summary>
        /// Makes three requests in order: ClassroomContent for courseID; WorkNoteCourse for
        /// workNoteID, whose first array element must hold a contentItems array; and Content for
        /// the courseID of the first of those content items. The Content list is then used to
        /// replace each classroom content's format. An empty array or a missing key throws, and
        /// what has been filled so far is returned.
        /// </summary>
        public async Task<ContentClassroomItem> RefreshContentClassroomItemDataAsync(string courseID, string workNoteID)
        {
            ContentClassroomItem = new ContentClassroomItem();
            var uri = string.Format("ClassroomContent?authenticationToken=" + App._authToken + "&courseId=" + courseID, string.Empty);
            
            try
            {
                string _content = await RestQuery(uri.ToString());
                ContentClassroomItem = JsonSerializer.Deserialize<ContentClassroomItem>(_content);

                if (ContentClassroomItem == null)
                {
                    App._debugInfo += "RefreshContentClassroomItemDataAsync:Good " + uri.ToString() + " </br> - Content: " + _content + " </br></br>";
                }

                string workNoteCourseURL = string.Format("WorkNoteCourse?authenticationToken=" + App._authToken + "&workNoteId=" + workNoteID, string.Empty);
                string workNoteCourseContent = await RestQuery(workNoteCourseURL);
                // These two responses are parsed with Newtonsoft.Json's JArray and JObject rather
                // than System.Text.Json. The array element is printed to text and parsed again as
                // an object before contentItems is read.
                var workNoteCourseJson = Newtonsoft.Json.Linq.JArray.Parse(workNoteCourseContent)[0];
                var workNoteCourseObject = Newtonsoft.Json.Linq.JObject.Parse(workNoteCourseJson.ToString());
                Newtonsoft.Json.Linq.JArray contentItemsJson = Newtonsoft.Json.Linq.JArray.Parse(workNoteCourseObject["contentItems"].ToString());

                string contentURL = string.Format(string.Format("Content?authenticationToken={0}&courseId={1}", App._authToken, contentItemsJson[0]["courseID"]), string.Empty);
                string contentResult = await RestQuery(contentURL);
                Newtonsoft.Json.Linq.JArray contentJson = Newtonsoft.Json.Linq.JArray.Parse(contentResult);

                // Each content gets the same duration, url, completion and incorrect-summary
                // handling as in RefreshWorkNoteItemDataAsync. See the examples there.
                for (int i = 0; i <= ContentClassroomItem.contents.Count() - 1; ++i)
                {                    

                    double _contentDuration = Convert.ToDouble(ContentClassroomItem.contents[i].duration);
                    TimeSpan _contentDurationFormat = TimeSpan.FromMinutes(_contentDuration);

                    ContentClassroomItem.contents[i].durationFormat = TimeSpan.FromMinutes(_contentDuration);
                    string _durationString = _contentDurationFormat.ToString();

                    if (_durationString.Contains("."))
                    {
                        _durationString = _durationString.Substring(0, _durationString.IndexOf("."));
                    }

                    ContentClassroomItem.contents[i].durationFormatString = _durationString;

                    if (ContentClassroomItem.contents[i].url != null)
                    {
                        ContentClassroomItem.contents[i].urlPlusFormat = ContentClassroomItem.contents[i].url.ToString();
                    }
                    else
                    {
                        ContentClassroomItem.contents[i].urlPlusFormat = string.Empty;
                    }

                    if (ContentClassroomItem.contents[i].status == string.Empty || ContentClassroomItem.contents[i].status == "Complete")
                    {
                        ContentClassroomItem.contents[i].isComplete = false;
                        ContentClassroomItem.contents[i].isCompleteView = true;
                    }
                    else
                    {
                        ContentClassroomItem.contents[i].isComplete = true;
                        ContentClassroomItem.contents[i].isCompleteView = false;
                    }

                    if (ContentClassroomItem.contents[i].status == string.Empty || ContentClassroomItem.contents[i].status == "Complete" || ContentClassroomItem.contents[i].status == "Failed")
                    {
                        if (ContentClassroomItem.contents[i].hasIncorrectSummaryResults == true)
                        {
                            ContentClassroomItem.contents[i].hasIncorrectSummaryResults = true;
                        }
                    }
                    else
                    {
                        ContentClassroomItem.contents[i].hasIncorrectSummaryResults = false;
                    }

                    // The starting format is the one the content already has. It is replaced by
                    // the "type" of each Content entry whose contentDisplayName matches, so the
                    // last match wins and with no match the original format stays.
                    var format = ContentClassroomItem.contents[i].format;

                    for (int n = 0; n <= contentJson.Count() - 1; ++n)
                    {
                        if (ContentClassroomItem.contents[i].contentDisplayName == contentJson[n]["contentDisplayName"].ToString())
                        {
                            format = contentJson[n]["type"].ToString();
                        }
                    }

                    ContentClassroomItem.contents[i].format = format;
                    // The pipe keys are built only after the format lookup, so they contain the
                    // looked-up type.
                    ContentClassroomItem.contents[i].urlPlusFormat += "|" + format + "|" + ContentClassroomItem.contents[i].contentId;
                    ContentClassroomItem.contents[i].contentIdPlusFormat = ContentClassroomItem.contents[i].contentId + "|" + format;
                }
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshContentClassroomItemDataAsync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return ContentClassroomItem;
        }

        /// <summary>
        /// Fetches ClassiSpring for one content with assignmentStatus fixed at 2 and deserializes
        /// the result. An empty body makes the deserializer throw, which is logged, and the empty
        /// item from the start is returned.
        /// </summary>
        public async Task<ContentiSpringClassItem> LoadiSpringClassContent(string contentID)
        {
            ContentiSpringClassItem = new ContentiSpringClassItem();
            var uri = string.Format("ClassiSpring?authenticationToken=" + App._authToken + "&contentId=" + contentID + "&assignmentStatus=2" , string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());
                ContentiSpringClassItem = JsonSerializer.Deserialize<ContentiSpringClassItem>(_content);
            }
            catch (Exception e)
            {
                App._debugInfo += "LoadiSpringClassContent Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return ContentiSpringClassItem;
        }

        /// <summary>
        /// Same request as LoadiSpringClassContent, but returns the body as raw text. RestQuery
        /// already returns an empty string on failure, and the empty catch below also turns any
        /// other exception into an empty result without logging it.
        /// </summary>
        public async Task<string> LoadiSpringClassURL(string contentID)
        {
            ContentiSpringClassURL = "";
            var uri = string.Format("ClassiSpring?authenticationToken=" + App._authToken + "&contentId=" + contentID + "&assignmentStatus=2", string.Empty);

            try
            {
                ContentiSpringClassURL = await RestQuery(uri.ToString());                
            }
            catch (Exception)
            {

            }

            return ContentiSpringClassURL;
        }

        /// <summary>
        /// Fetches a company by id and action, then asks the Announcement endpoint whether there is
        /// an announcement and stores that answer on the item.
        /// </summary>
        public async Task<CompanyItem> RefreshCompanyItemDataAsync(string id, string action)
        {
            CompanyItem = new CompanyItem();
            var uri = string.Format("Company?authenticationToken=" + App._authToken + "&id=" + id + "&action=" + action, string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());        
                CompanyItem = JsonSerializer.Deserialize<CompanyItem>(_content);

                var announcementUri = string.Format("Announcement?authenticationToken=" + App._authToken, string.Empty);
                string _checkAnnouncement = await RestQuery(announcementUri.ToString());
                // bool.TryParse ignores case and surrounding whitespace, so only a body of true,
                // in any casing, sets the flag. An empty body, a quoted "true" or any other text
                // sets it to false.
                bool.TryParse(_checkAnnouncement, out bool _hasAnAnnouncement);
                CompanyItem.announcements = _hasAnAnnouncement;

                if (CompanyItem == null)
                {
                    App._debugInfo += "RefreshCompanyItemDataAsync:Good " + uri.ToString() + " </br> - Content: " + _content + " </br></br>";
                }                    
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshCompanyItemDataAsync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return CompanyItem;
        }

        /// <summary>
        /// Fetches the company announcement and cuts its text out of the raw JSON instead of
        /// deserializing it. It returns an empty string when nothing comes back.
        /// </summary>
        public async Task<string> RefreshCompanyAnnouncementDataAsync()
        {
            string _announcement = string.Empty;
            var uri = string.Format("CompanyAnnouncements?authenticationToken=" + App._authToken, string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());

                if (!string.IsNullOrEmpty(_content))
                {
                    // "announcement": is 15 characters long, so +16 also skips the value's opening
                    // quote. The slice ends where ,"companyID": starts, which means companyID must
                    // be the key right after announcement. For
                    // {"announcement":"Hi\n","companyID":3} the key is at 1, so the start is 17
                    // and the comma is at 22; the length is 5, which gives Hi\n".
                    int announcementLength = (_content.IndexOf(",\"companyID\":")) - (_content.IndexOf("\"announcement\":") + 16);
                    _announcement = _content.Substring(_content.IndexOf("\"announcement\":") + 16, announcementLength);
                    // The first Replace removes an escaped newline together with the closing quote
                    // (Hi\n" becomes Hi). The next two Replace calls remove the other escaped
                    // newlines and then every backslash, so an escaped \" becomes a plain quote.
                    _announcement = _announcement.Replace("\\n\"", "");
                    _announcement = _announcement.Replace("\\n", "");
                    _announcement = _announcement.Replace("\\", "");

                    // When the value did not end in \n, its closing quote is still there, and this
                    // drops it.
                    if (_announcement.LastIndexOf("\"") == _announcement.Length - 1)
                    {
                        _announcement = _announcement.Substring(0, _announcement.Length - 1);
                    }                    
                }

                // The full response is logged on every non-empty response, not only when something
                // goes wrong.
                if (!string.IsNullOrEmpty(_content))
                {
                    App._debugInfo += "RefreshCompanyAnnouncementDataAsync:Good " + uri.ToString() + " </br> - Content: " + _content + " </br></br>"; 
                }                    
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshCompanyAnnouncementDataAsync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return _announcement;
        }

        /// <summary>
        /// Fetches the incorrect-answer summary for one history guid. An empty or invalid body is
        /// logged, and the empty list from the start is returned.
        /// </summary>
        public async Task<List<IncorrectAnswerItem>> RefreshIncorrectAnswerItemDataAsync(string historyGuid)
        {
            IncorrectAnswerItem = new List<IncorrectAnswerItem>();
            var uri = string.Format("IncorrectAnswerSummary?authenticationToken=" + App._authToken + "&historyGuid=" + historyGuid, string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());
                IncorrectAnswerItem = JsonSerializer.Deserialize<List<IncorrectAnswerItem>>(_content);
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshIncorrectAnswerItemDataAsync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return IncorrectAnswerItem;
        }

        /// <summary>
        /// Fetches media player data for one work-note content item. assignmentType is always sent
        /// as "classroom", and the raw content is logged when the body is a literal null.
        /// </summary>
        public async Task<MediaPlayerItem> RefreshMediaPlayerItemDataAsync(string assignmentStatus, string workNoteContentItemId)
        {
            MediaPlayerItem = new MediaPlayerItem();
            var uri = string.Format("MediaPlayer?authenticationToken=" + App._authToken + "&assignmentType=classroom&WorkNoteContentItemId=" + workNoteContentItemId + "&assignmentStatus=" + assignmentStatus, string.Empty);
            try
            {
                string _content = await RestQuery(uri.ToString());
                MediaPlayerItem = JsonSerializer.Deserialize<MediaPlayerItem>(_content);

                if (MediaPlayerItem == null)
                {
                    App._debugInfo += "RefreshMediaPlayerItemDataAsync:Good " + uri.ToString() + " </br> - Content: " + _content + " </br></br>";
                }                    
            }
            catch (Exception e)
            {
                App._debugInfo += "RefreshMediaPlayerItemDataAsync Exception: " + uri.ToString() + " - " + e.Message + "</br></br>";
            }

            return MediaPlayerItem;
        }
    }
}
