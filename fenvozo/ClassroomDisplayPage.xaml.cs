/*
 * Shows one classroom content item on a page, choosing how to present it from a 'content|format'
 * type string and the device platform. Each time the page appears and the content has not yet been
 * opened externally, LoadClass splits the type string, sizes the platform's web view to the
 * display and calls the Android or iOS setup. The setup fetches the item record through
 * App.ItemManager and routes it to one viewer method. A viewer either loads a URL or generated
 * Plyr HTML into the web view, or stores a URL in _ContentURL and reveals a button that opens it
 * in the system browser and then pops the page. The web view navigation handlers drive a busy
 * indicator and, for SCORM content, swap in the quiz or a return message after the content's
 * follow-up navigation, while the quiz button refetches the item and loads its quiz URL in place.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassroomDisplayPage : ContentPage
    {
        //declared Media Player object from, which serialized JSON data will be assigned
        protected MediaPlayerItem MediaPlayerItem;

        //content identifier(unique key field)
        private string _ContentID;
        /// <summary>
        /// Raw 'content|format' string from the constructor; LoadClass splits it on '|' and needs
        /// at least two parts.
        /// </summary>
        private string _ContentType;
        /// <summary>
        /// URL that btnContent_Clicked opens in the system browser; it is set only by the viewer
        /// methods that also reveal the content button, and stays null until one of them runs.
        /// </summary>
        private string _ContentURL;
        /// <summary>
        /// Set once the content button has opened the content; while true, OnAppearing no longer
        /// calls LoadClass.
        /// </summary>
        private bool _viewed;
        /// <summary>
        /// Reset to false by each setup so the first web view navigation shows the busy indicator;
        /// later navigations leave the indicator hidden.
        /// </summary>
        private bool _launched;
        /// <summary>
        /// Set by the SCORM viewers to mark that the web view holds SCORM content, and cleared by
        /// OnAppearing and by the quiz swap in webviewNavigated.
        /// </summary>
        private bool _SCORM_launched;
        /// <summary>
        /// Second step of the SCORM sequence: set after a completed navigation while
        /// _SCORM_launched is true, so that the next completed navigation swaps in the quiz or the
        /// return message.
        /// </summary>
        private bool _SCORM_launched_Complete;

        /// <summary>
        /// ContentType is kept unparsed here; nothing is fetched or shown until the page appears.
        /// </summary>
        public ClassroomDisplayPage(string ContentID, string ContentType)
        {
            InitializeComponent();

            _ContentID = ContentID;
            _ContentType = ContentType;
        }


        /// <summary>
        /// Shows or hides the busy overlay and spinner together; the change is posted to the main
        /// thread so the navigation handlers can call it without knowing which thread they run on.
        /// </summary>
        private void UpdateUiState(bool isTaskRunning)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        /// <summary>
        /// Runs on every appearance, including a return to this page from one pushed on top of it.
        /// Both SCORM flags are cleared first so a half-finished sequence from an earlier visit
        /// cannot trigger the quiz swap, and LoadClass is skipped once _viewed is set.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            //reset
            _SCORM_launched = false;
            _SCORM_launched_Complete = false;

            if (!_viewed)
            {
                bool retLoad = await LoadClass();
            }
        }


        /// <summary>
        /// Sizes the platform's web view to the main display and dispatches to that platform's
        /// setup; it always returns true and ignores the setup results.
        /// </summary>
        protected async Task<bool> LoadClass()
        {
            DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;

            // Example: 'MediaPlayer|RAW VIDEO' gives contentType 'MediaPlayer' and formatType 'RAW
            // VIDEO'; a value without '|' makes index 1 throw IndexOutOfRangeException.
            string contentType = _ContentType.Split('|')[0];
            string formatType = _ContentType.Split('|')[1];

            // The platform name is matched by substring, and a platform naming neither Android nor
            // iOS gets no setup.
            string platform = DeviceInfo.Platform.ToString();

            if (platform.Contains("Android"))
            {
                wvAndroid.HeightRequest = mainDisplayInfo.Height;   
                wvAndroid.WidthRequest = mainDisplayInfo.Width;

                bool retAndroid = await AndroidSetup(contentType, formatType);
            }

            if (platform.Contains("iOS"))
            {
                wviOS.HeightRequest = mainDisplayInfo.Height;
                wviOS.WidthRequest = mainDisplayInfo.Width;

                bool retiOS = await iOSSetup(contentType, formatType);
            }

            return true;
        }

        /// <summary>
        /// Reveals the Android layout, fetches the item record and picks one viewer. Within each
        /// family the first matching test wins, so the order matters: 'RAW VIDEO' is tested before
        /// 'RAW STREAM', and in the iSpring family any format containing VIDEO, YOUTUBE or VIMEO
        /// goes to the web view before PDF is tested. The two family tests are separate ifs, so a
        /// type containing both 'MediaPlayer' and 'iSpring' runs both branches.
        /// </summary>
        protected async Task<bool> AndroidSetup(string ContentType, string FormatType)
        {

            layoutAndroid.IsVisible = true;

            //declare assigned serialized JSON object to Media Player(Content) Object
            MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("2", _ContentID);

            // Reset so that the first navigation of the newly chosen source raises the busy
            // indicator.
            _launched = false;

            if (ContentType.Contains("MediaPlayer"))
            {
                if (FormatType.Contains("RAW PDF"))
                {
                    bool retPDF = await AndroidPDFViewer(MediaPlayerItem.viewerUrl);
                }
                else if (FormatType.Contains("RAW VIDEO"))
                {
                    bool retVideo = await AndroidVideoViewer(MediaPlayerItem);
                }
                else if (FormatType.Contains("RAW STREAM"))
                {
                    bool retVideo = await AndroidVideoViewer(MediaPlayerItem, true);
                }
                else if (FormatType.Contains("RAW YOUTUBE"))
                {
                    bool retYouTube = await AndroidYouTubeVimeoViewer(MediaPlayerItem);
                }
                else if (FormatType.Contains("RAW VIMEO"))
                {
                    bool retVimeo = await AndroidYouTubeVimeoViewer(MediaPlayerItem, "VIMEO");
                }
                else if (FormatType.Trim() == "SCORM")
                {
                    bool retSCORM = await AndroidSCORMViewer(MediaPlayerItem.viewerUrl);
                }
            }

            if (ContentType.Contains("iSpring"))
            {
                if (FormatType.Contains("VIDEO") || FormatType.Contains("YOUTUBE") || FormatType.Contains("VIMEO"))
                {
                    bool retVideo = await AndroidVideoViewerISPRING(MediaPlayerItem.viewerUrl);
                }
                else if (FormatType.Contains("PDF"))
                {
                    bool retPDF = await AndroidPDFViewerISPRING(MediaPlayerItem.viewerUrl);
                }
                else
                {
                    // Android has no SCORM case in the iSpring family, so an iSpring SCORM format
                    // lands here and is opened in the browser.
                    bool retOther = await AndroidOtherISPRING(MediaPlayerItem.viewerUrl);
                }
            }

            return true;
        }

        protected async Task<bool> AndroidPDFViewer(string ContentURL)
        {
            btnTakeQuizAndroid.IsVisible = true;
            wvAndroid.IsVisible = true;

            wvAndroid.Source = "https://docs.google.com/gview?url=" + Uri.EscapeDataString(ContentURL) + "&embedded=true";

            return true;
        }

        /// <summary>
        /// iSpring PDFs are not embedded: download-and-advance instructions are appended with += to
        /// whatever text the label already holds, and the URL is kept for btnContent_Clicked to
        /// open in the browser.
        /// </summary>
        protected async Task<bool> AndroidPDFViewerISPRING(string ContentURL)
        {
            btnContentAndroid.IsVisible = true;
            lblInfoAndroid.IsVisible = true;

            lblInfoAndroid.Text += " When the class is launched user will need to download the PDF to view. After viewing the PDF return to the class and click the blue arrow '>' in the bottom right of the screen to advance.";

            _ContentURL = ContentURL;

            return true;

        }


        /// <summary>
        /// Embeds Plyr playback in the web view. The comma-separated control list becomes a
        /// JavaScript array literal, e.g. 'play,progress' becomes ["play","progress"], and each
        /// occurrence of the fixed all-zero GUID text in the quiz URL is replaced by the content
        /// ID, with a null quiz URL treated as empty. The generated page redirects to that quiz URL
        /// when playback ends.
        /// </summary>
        protected async Task<bool> AndroidVideoViewer(MediaPlayerItem mediaPlayerItem, bool bStreaming = false)
        {
            string sControls = ToJavaScriptLiteral(mediaPlayerItem.videoControls.Split(','));
            string sQuizURL = (mediaPlayerItem.quizUrl ?? string.Empty).Replace("00000000-0000-0000-0000-000000000000", _ContentID);

            HtmlWebViewSource html = new HtmlWebViewSource();

            html = MediaPlayerHTML(mediaPlayerItem.viewerUrl, sQuizURL, false, bStreaming, sControls, false, false);

            wvAndroid.IsVisible = true;
            wvAndroid.Source = html;

            return true;
        }

        /// <summary>
        /// Nothing is embedded here: YouTube and Vimeo both get the same viewer URL, built from
        /// App._PlyrUrl, the app auth token and the content ID, which the content button then opens
        /// in the browser. The label text is replaced with = rather than appended.
        /// </summary>
        protected async Task<bool> AndroidYouTubeVimeoViewer(MediaPlayerItem mediaPlayerItem, string contentSource = "YOUTUBE")
        {
            btnContentAndroid.IsVisible = true;
            lblInfoAndroid.IsVisible = true;

            lblInfoAndroid.Text = "When done viewing the content close the page indicated with an 'X' in the upper left hand corner of the screen. Click 'Launch Class' below to get started.";

            string contentURL = App._PlyrUrl + "viewer?authenticationToken=" + App._authToken + "&assignmentStatus=2&assignmentType=classroom&WorkNoteContentItemId=" + _ContentID;

            _ContentURL = contentURL;


            return true;
        }

        /// <summary>
        /// Loads the SCORM URL straight into the web view and arms the two-step SCORM sequence that
        /// webviewNavigated completes.
        /// </summary>
        protected async Task<bool> AndroidSCORMViewer(string ContentURL)
        {
            wvAndroid.IsVisible = true;
            wvAndroid.Source = ContentURL;

            _SCORM_launched = true;

            return true;
        }

        /// <summary>
        /// iSpring video, YouTube and Vimeo formats play from the item's viewer URL inside the
        /// Android web view, with no quiz button and no SCORM sequence.
        /// </summary>
        protected async Task<bool> AndroidVideoViewerISPRING(string ContentURL)
        {
            wvAndroid.IsVisible = true;
            wvAndroid.Source = ContentURL;

            return true;
        }


        /// <summary>
        /// Fallback for iSpring formats: instructions are appended to the label and the viewer URL
        /// is kept for the browser.
        /// </summary>
        protected async Task<bool> AndroidOtherISPRING(string ContentURL)
        {
            btnContentAndroid.IsVisible = true;
            lblInfoAndroid.IsVisible = true;

            lblInfoAndroid.Text += " When the class is launched user views the conent, click the blue arrow '>' in the bottom right of the screen to advance.";

            _ContentURL = ContentURL;

            return true;
        }



        /// <summary>
        /// Mirrors AndroidSetup with the iOS controls, plus one extra branch: an iSpring format
        /// containing SCORM goes to the embedded SCORM viewer and its sequence instead of the
        /// browser fallback. That test comes after the VIDEO/YOUTUBE/VIMEO and PDF tests, so e.g.
        /// 'VIDEO SCORM' is still treated as video.
        /// </summary>
        protected async Task<bool> iOSSetup(string ContentType, string FormatType)
        {
            layoutiOS.IsVisible = true;

            //declare assigned serialized JSON object to Media Player(Content) Object
            MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("2", _ContentID);

            _launched = false;

            if (ContentType.Contains("MediaPlayer"))
            {
                if (FormatType.Contains("RAW PDF"))
                {
                    bool retPDF = await iOSPDFViewer(MediaPlayerItem.viewerUrl);
                }
                else if (FormatType.Contains("RAW VIDEO"))
                {
                    bool retVideo = await iOSVideoViewer(MediaPlayerItem);
                }
                else if (FormatType.Contains("RAW STREAM"))
                {
                    bool retVideo = await iOSVideoViewer(MediaPlayerItem, true);
                }
                else if (FormatType.Contains("RAW YOUTUBE"))
                {
                    bool retYouTube = await iOSYouTubeVimeoViewer(MediaPlayerItem);
                }
                else if (FormatType.Contains("RAW VIMEO"))
                {
                    bool retVimeo = await iOSYouTubeVimeoViewer(MediaPlayerItem, "VIMEO");
                }
                else if (FormatType.Trim() == "SCORM")
                {
                    bool retSCORM = await iOSSCORMViewer(MediaPlayerItem.viewerUrl);
                }
            }

            if (ContentType.Contains("iSpring"))
            {
                if (FormatType.Contains("VIDEO") || FormatType.Contains("YOUTUBE") || FormatType.Contains("VIMEO"))
                {
                    bool retVideo = await iOSVideoViewerISPRING(MediaPlayerItem.viewerUrl);
                }
                else if (FormatType.Contains("PDF"))
                {
                    bool retPDF = await iOSPDFViewerISPRING(MediaPlayerItem.viewerUrl);
                }
                else if (FormatType.Contains("SCORM"))
                {
                    string strURL = MediaPlayerItem.viewerUrl;
                    bool retSCORM = await iOSSCORMViewer(strURL);
                }
                else
                {
                    bool retOther = await iOSOtherISPRING(MediaPlayerItem.viewerUrl);
                }
            }

            return true;
        }

        /// <summary>
        /// Same embedded PDF approach as on Android, with the iOS quiz button.
        /// </summary>
        protected async Task<bool> iOSPDFViewer(string ContentURL)
        {
            btnTakeQuiziOS.IsVisible = true;
            wviOS.IsVisible = true;

            wviOS.Source = "https://docs.google.com/gview?url=" + Uri.EscapeDataString(ContentURL) + "&embedded=true";

            return true;
        }

        protected async Task<bool> iOSPDFViewerISPRING(string ContentURL)
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;

            lblInfoiOS.Text += " After viewing the PDF return to the resource and click the blue arrow '>' in the bottom right of the screen to advance.";

            _ContentURL = ContentURL;

            return true;
        }

        /// <summary>
        /// Unlike Android, raw video and streams on iOS are not embedded: the content button opens
        /// the App._PlyrUrl viewer for this content ID in the browser, and bStreaming does not
        /// change the URL.
        /// </summary>
        protected async Task<bool> iOSVideoViewer(MediaPlayerItem mediaPlayerItem, bool bStreaming = false)
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;

            string contentURL = App._PlyrUrl + "viewer?authenticationToken=" + App._authToken + "&assignmentStatus=2&assignmentType=classroom&WorkNoteContentItemId=" + _ContentID;

            _ContentURL = contentURL;

            return true;
        }

        /// <summary>
        /// Builds the same browser viewer URL as iOSVideoViewer; the label is made visible with
        /// whatever text it already has.
        /// </summary>
        protected async Task<bool> iOSYouTubeVimeoViewer(MediaPlayerItem mediaPlayerItem, string contentSource = "YOUTUBE")
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;

            string contentURL = App._PlyrUrl + "viewer?authenticationToken=" + App._authToken + "&assignmentStatus=2&assignmentType=classroom&WorkNoteContentItemId=" + _ContentID;

            _ContentURL = contentURL;

            return true;
        }

        /// <summary>
        /// Embeds the SCORM URL and arms the SCORM sequence; it is reached for both MediaPlayer
        /// SCORM and iSpring SCORM formats.
        /// </summary>
        protected async Task<bool> iOSSCORMViewer(string ContentURL)
        {
            wviOS.IsVisible = true;
            wviOS.Source = ContentURL;

            _SCORM_launched = true;

            return true;
        }

        /// <summary>
        /// On iOS, iSpring video formats also go to the browser, through the App._PlyrUrl viewer
        /// URL rather than the ContentURL argument.
        /// </summary>
        protected async Task<bool> iOSVideoViewerISPRING(string ContentURL)
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;

            string contentURL = App._PlyrUrl + "viewer?authenticationToken=" + App._authToken + "&assignmentStatus=2&assignmentType=classroom&WorkNoteContentItemId=" + _ContentID;

            _ContentURL = contentURL;

            return true;
        }

        /// <summary>
        /// Fallback for iSpring formats on iOS: instructions are appended to the label and the URL
        /// is kept for the browser.
        /// </summary>
        protected async Task<bool> iOSOtherISPRING(string ContentURL)
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;

            lblInfoiOS.Text += " When the class is launched user views the conent, click the blue arrow '>' in the bottom right of the screen to advance.";

            _ContentURL = ContentURL;

            return true;
        }

        private static string ToJavaScriptLiteral(object value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
        }

        /// <summary>
        /// Builds a self-contained page around one video element driven by Plyr. The playback
        /// position is kept in localStorage under the JSON-encoded content ID, so it persists
        /// across loads that share the web view's storage, and the finished video redirects to
        /// QuizURL. Resource picks a fixed control set over Controls, YouTube and Vimeo switch the
        /// source to a provider entry, and Streaming switches to hls.js; the one caller here passes
        /// false for Resource, YouTube and Vimeo.
        /// </summary>
        private HtmlWebViewSource MediaPlayerHTML(string MediaURL, string QuizURL, bool Resource, bool Streaming, string Controls, bool YouTube, bool Vimeo)
        {
            // Encoded once and reused for every localStorage call, so reads, writes and removal
            // all use the same key.
            string contentKey = ToJavaScriptLiteral(_ContentID);
            HtmlWebViewSource html = new HtmlWebViewSource();

            html.Html += "<!DOCTYPE html> \n";
            html.Html += "<html> \n";
            html.Html += "<head> \n";
            html.Html += "    <meta charset=\"utf-8\"/> \n";
            html.Html += "     <title>Plyr</title> \n";
            html.Html += "     <link href=\"https://cdn.plyr.io/3.6.4/plyr.css\" rel = \"stylesheet\" /> \n";
            html.Html += "     <script src=\"https://cdn.plyr.io/3.6.4/plyr.js\"></script> \n";
            html.Html += "     <!--<script src=\"https://cdn.plyr.io/3.6.4/plyr.polyfilled.js\"></script>--> \n";
            html.Html += " \n";

            // Streams load hls.js and all other playback loads dash.js; only one of the two
            // scripts is added.
            if (Streaming)
            {
                html.Html += "   <script src=\"https://cdn.jsdelivr.net/hls.js/latest/hls.js\"></script> \n";
                html.Html += " \n";
            }
            else
            {
                html.Html += "   <script src=\"https://cdn.dashjs.org/latest/dash.all.min.js\"></script> \n";
                html.Html += " \n";
            }

            html.Html += " \n";
            html.Html += "<!-- CSS -->\n";
            html.Html += "<link rel=\"stylesheet\" href=\"https://cdn.jsdelivr.net/npm/alertifyjs@1.13.1/build/css/alertify.min.css\" /> \n";
            html.Html += "<!-- Default theme --> \n";
            html.Html += "<link rel=\"stylesheet\" href=\"https://cdn.jsdelivr.net/npm/alertifyjs@1.13.1/build/css/themes/default.min.css\" /> \n";
            html.Html += "<!--AlertifyJS--> \n";
            html.Html += "<script src=\"https://cdn.jsdelivr.net/npm/alertifyjs@1.13.1/build/alertify.min.js\"></script> \n";
            html.Html += " \n";
            html.Html += "        <style> \n";
            html.Html += "            .video-wrapper { \n";
            html.Html += "            position: relative; \n";
            html.Html += "            /*width: 1080px !important;*/ \n";
            html.Html += "            } \n";
            html.Html += "        /*Watermark*/ \n";
            html.Html += "        /*.plyr__video-wrapper:before { \n";
            html.Html += "            content: \" \"; \n";
            html.Html += "            position: absolute; \n";
            html.Html += "            background: url('../src/app_logo.png'); \n";
            html.Html += "            background - size: cover; \n";
            html.Html += "            width: 230px; \n";
            html.Html += "            height: 45px; \n";
            html.Html += "            right: 25px; \n";
            html.Html += "            top: 30px; \n";
            html.Html += "            opacity: .35; \n";
            html.Html += "            }    */ \n";
            html.Html += "    </style> \n";
            html.Html += "</head> \n";
            html.Html += "<body style=\"background-color:black;\"> \n";

            string strCrossOrigin = string.Empty;

            // The bare crossorigin attribute is emitted on the video element only for streams.
            if (Streaming)
            {
                strCrossOrigin = "crossorigin";
            }

            html.Html += " \n";
            html.Html += "  <div class=\"video-wrapper\"> \n";
            html.Html += "      <video playsinline controls " + strCrossOrigin + " \n";
            html.Html += "          poster=\"https://docs.example/media/poster.png\"> \n";
            html.Html += "      </video> \n";
            html.Html += "  </div> \n";
            html.Html += " \n";
            html.Html += "   <script> \n";
            html.Html += " \n";
            // The resume check runs while the page is parsed, before the player exists. When a
            // position is stored, a confirm dialog appears: accepting keeps the stored value, and
            // cancelling sets 0.0 so playback starts from the beginning.
            html.Html += "var resumeValue = localStorage.getItem(" + contentKey + "); \n";
            html.Html += " \n";
            html.Html += "if (resumeValue != null) \n";
            html.Html += "{ \n";
            html.Html += "    alertify.confirm('Resume', 'Would you like to resume where you left off?', \n";
            html.Html += "        () => { \n";
            html.Html += "            resumeValue = localStorage.getItem(" + contentKey + "); \n";
            html.Html += "        }, \n";
            html.Html += "        () => { \n";
            html.Html += "            resumeValue = 0.0; \n";
            html.Html += "        } \n";
            html.Html += "    ); \n";
            html.Html += "} \n";
            html.Html += " \n";
            html.Html += "      //get video url(s), type(s), poster, client viewr preferences \n";

            // _type1 becomes the MIME type of the source or, for YouTube and Vimeo, the Plyr
            // provider name used in the source object below.
            if (YouTube)
            {
                html.Html += "      var _type1 = 'youtube'; \n";
            }
            else if (Vimeo)
            {
                html.Html += "      var _type1 = 'vimeo'; \n";
            }
            else
            {
                html.Html += "      var _type1 = 'video/mp4'; \n";
            }

            // Controls is already a JavaScript array literal from ToJavaScriptLiteral and is
            // spliced in as is; Resource forces the fixed list instead.
            if (!Resource)
            {
                html.Html += "      var _controls = " + Controls + " \n";
            }
            else
            {
                html.Html += "      var _controls = ['play-large', 'restart', 'rewind', 'play', 'progress', 'fast-forward', 'current-time', 'duration', 'mute', 'volume', 'fullscreen'] \n";
            }

            html.Html += " \n";
            // JSON-encoding the quiz URL keeps quotes or markup in it from breaking out of the
            // string literal.
            html.Html += "      var _redirectQuiz = " + ToJavaScriptLiteral(QuizURL) + "; \n";
            html.Html += " \n";
            html.Html += "      document.addEventListener('DOMContentLoaded', () => { \n";
            html.Html += " \n";
            html.Html += "          const _source = " + ToJavaScriptLiteral(MediaURL) + "; \n";
            html.Html += "          const _video = document.querySelector('video'); \n";
            html.Html += " \n";
            html.Html += "          const player = new Plyr(_video, \n";
            html.Html += "              { \n";
            html.Html += "                  //captions: { active: true, update: true, language: 'en' }, \n";
            html.Html += "                  controls: _controls, \n";
            html.Html += "                  debug: true, \n";
            html.Html += "                  seekTime: 10, \n";
            html.Html += "                  tooltips: { controls: true } \n";
            html.Html += "              }); \n";
            html.Html += " \n";

            // Where hls.js reports no support, the stream URL is handed to the video element to
            // play natively; otherwise hls.js loads the stream, attaches it to the element and is
            // exposed as window.hls.
            if (Streaming)
            {
                html.Html += "          if (!Hls.isSupported()) { \n";
                html.Html += "              _video.src = _source; \n";
                html.Html += "          } else { \n";
                html.Html += "              // For more Hls.js options, see https://github.com/dailymotion/hls.js \n";
                html.Html += "              const hls = new Hls(); \n";
                html.Html += "              hls.loadSource(_source); \n";
                html.Html += "              hls.attachMedia(_video); \n";
                html.Html += "              window.hls = hls; \n";
                html.Html += "          } \n";
                html.Html += " \n";
            }
            else
            {
                // Plain files are set through Plyr's source setter; the single '|' below is the
                // non-short-circuit boolean OR, true when either flag is set.
                html.Html += "          player.source = ({ \n";
                html.Html += "              type: 'video', \n";
                html.Html += "              sources: [ \n";
                html.Html += "                  { \n";
                html.Html += "                      src: _source, \n";

                if (YouTube | Vimeo)
                {
                    html.Html += "                      provider: _type1 \n";
                }
                else
                {
                    html.Html += "                      type: _type1 \n";
                }

                html.Html += "                  }] \n";
                html.Html += "          }); \n";
                html.Html += " \n";
            }

            // The play and canplay handlers carry out the resume: canplay seeks to resumeValue
            // while it is not null, and the first play clears it so later canplay events do not
            // seek again. Example: a stored '42.5' that the user accepts produces a seek to 42.5
            // seconds.
            html.Html += "      player.on('play', function () { \n";
            html.Html += "          if (resumeValue != null) { \n";
            html.Html += "              resumeValue = null; \n";
            html.Html += "          } \n";
            html.Html += "      }); \n";
            html.Html += " \n";
            // Each timeupdate overwrites the stored position with the current time; localStorage
            // keeps it as a string, which is why canplay parses it.
            html.Html += "      player.on('timeupdate', function () { \n";
            html.Html += "          console.log(\"timeupdate\"); \n";
            html.Html += "          //resume cookie set \n";
            html.Html += "          localStorage.setItem(" + contentKey + ", player.currentTime); \n";
            html.Html += "      }); \n";
            html.Html += " \n";
            html.Html += "      player.on('canplay', function () { \n";
            html.Html += "          if (resumeValue != null) { \n";
            html.Html += "              player.currentTime = parseFloat(resumeValue); \n";
            html.Html += "          } \n";
            html.Html += "      }); \n";
            html.Html += " \n";
            // At the end, the stored position is removed so the next load starts fresh without the
            // prompt, and location.replace swaps in the quiz URL without adding a history entry,
            // so going back does not return to the finished video.
            html.Html += "      player.on('ended', function () { \n";
            html.Html += "          console.log(\"ended\"); \n";
            html.Html += "          //delete cookie for resume \n";
            html.Html += "          localStorage.removeItem(" + contentKey + "); \n";
            html.Html += "          //record view completed for classroom and resource \n";
            html.Html += "          window.location.replace(_redirectQuiz); \n";
            html.Html += "      }); \n";
            html.Html += " \n";
            html.Html += "      // Expose //not sure what this does but it seems key \n";
            html.Html += "      window.player = player; \n";
            html.Html += " \n";
            html.Html += "      //NOT the Acitve Window/Browser or Tab \n";
            html.Html += "      //video will pause once active again the video will start playing \n";
            // Pauses whenever the page is hidden and calls play again when it becomes visible,
            // even if the video was paused before it was hidden.
            html.Html += "      const handleChange = () => { \n";
            html.Html += "          if (document.hidden) { \n";
            html.Html += "              player.pause(); \n";
            html.Html += "              console.log(\"paused\"); \n";
            html.Html += "          } \n";
            html.Html += "          else { \n";
            html.Html += "              player.play(); \n";
            html.Html += "              console.log(\"play\"); \n";
            html.Html += "          } \n";
            html.Html += "      } \n";
            html.Html += " \n";
            html.Html += "      window.addEventListener('visibilitychange', handleChange); \n";
            html.Html += " \n";
            html.Html += "    }); \n";
            html.Html += "</script> \n";
            html.Html += "</body> \n";
            html.Html += "</html> \n";

            return html;
        }

        /// <summary>
        /// Shared by both web views. Only the first navigation after a setup shows the busy
        /// overlay; _launched then stays true, so navigations inside the content raise no overlay.
        /// </summary>
        private void webviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (!_launched)
            {
                UpdateUiState(true);
            }

            _launched = true;
        }

        /// <summary>
        /// Every completed navigation hides the overlay. For SCORM, the flags form a two-step
        /// sequence: the first completed navigation after a viewer armed _SCORM_launched only sets
        /// _SCORM_launched_Complete at the bottom, and the next one finds both set, clears them and
        /// replaces the content. Example: the SCORM page finishes loading and Complete is set; its
        /// next page finishes loading and the quiz is shown. Both flags are cleared before any
        /// await, so the swap's own navigation does not enter this block again.
        /// </summary>
        private async void webviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            UpdateUiState(false);
            _launched = true;

            if (_SCORM_launched && _SCORM_launched_Complete)
            {
                _SCORM_launched = false;
                _SCORM_launched_Complete = false;

                string platform = DeviceInfo.Platform.ToString();

                HtmlWebViewSource html = new HtmlWebViewSource();

                if (platform.Contains("Android"))
                {
                    //declare assigned serialized JSON object to Media Player(Content) Object
                    MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("2", _ContentID);

                    // The quiz is loaded only when the item has showQuiz set and a non-empty quiz
                    // URL; otherwise a static page tells the user to go back to the content list.
                    if (MediaPlayerItem.showQuiz && !string.IsNullOrEmpty(MediaPlayerItem.quizUrl))
                    {
                        string strQuizURL = MediaPlayerItem.quizUrl.Replace("00000000-0000-0000-0000-000000000000", _ContentID);

                        wvAndroid.IsVisible = true;
                        wvAndroid.Source = strQuizURL;
                    }
                    else
                    {
                        html.Html = "<!DOCTYPE html><html><head></head><body style=\"background-color:black;color:white;\"><b>Please click the back arrow in the upper left hand corner to return to the content list.</b></body></html> \n";

                        wvAndroid.IsVisible = true;
                        wvAndroid.Source = html;
                    }
                }

                // Same as the Android branch, for the iOS web view; the item is refetched here as
                // well.
                if (platform.Contains("iOS"))
                {
                    //declare assigned serialized JSON object to Media Player(Content) Object
                    MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("2", _ContentID);

                    if (MediaPlayerItem.showQuiz && !string.IsNullOrEmpty(MediaPlayerItem.quizUrl))
                    {
                        string strQuizURL = MediaPlayerItem.quizUrl.Replace("00000000-0000-0000-0000-000000000000", _ContentID);

                        wviOS.IsVisible = true;
                        wviOS.Source = strQuizURL;
                    }
                    else
                    {
                        html.Html = "<!DOCTYPE html><html><head></head><body style=\"background-color:black;color:white;\"><b>Please click the back arrow in the upper left hand corner to return to the content list.</b></body></html> \n";

                        wviOS.IsVisible = true;
                        wviOS.Source = html;
                    }
                }
            }

            // Runs after the block above, so arming the second step and swapping the content never
            // happen on the same navigation.
            if (_SCORM_launched)
            {
                _SCORM_launched_Complete = true;
            }
        }

        /// <summary>
        /// Marks the content as viewed before leaving, so OnAppearing will not reload it. It then
        /// opens _ContentURL in the system-preferred browser with the title hidden and pops this
        /// page once OpenAsync has completed.
        /// </summary>
        private async void btnContent_Clicked(object sender, EventArgs e)
        {
            _viewed = true;

            //load PDF, video, external URL
            await Browser.OpenAsync(_ContentURL, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Hide
            }); ;

            await Navigation.PopAsync();
        }

        /// <summary>
        /// Refetches the item so the quiz URL is current, and does nothing when that URL is null or
        /// empty. Otherwise it hides the quiz button, sizes the web view to the display again and
        /// loads the quiz URL, with the all-zero GUID text replaced by the content ID as on the
        /// other quiz paths.
        /// </summary>
        private async void btnTakeQuiz_Clicked(object sender, EventArgs e)
        {
            //declare assigned serialized JSON object to Media Player(Content) Object
            MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("2", _ContentID);
            if (string.IsNullOrEmpty(MediaPlayerItem.quizUrl))
                return;

            string strQuizURL = MediaPlayerItem.quizUrl.Replace("00000000-0000-0000-0000-000000000000", _ContentID);

            string platform = DeviceInfo.Platform.ToString();

            if (platform.Contains("Android"))
            {
                btnTakeQuizAndroid.IsVisible = false;

                DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;

                wvAndroid.HeightRequest = mainDisplayInfo.Height;
                wvAndroid.WidthRequest = mainDisplayInfo.Width;

                wvAndroid.Source = strQuizURL;

            }

            if (platform.Contains("iOS"))
            {
                btnTakeQuiziOS.IsVisible = false;

                DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;

                wviOS.HeightRequest = mainDisplayInfo.Height;
                wviOS.WidthRequest = mainDisplayInfo.Width;

                wviOS.Source = strQuizURL;
            }
        }

        private void meAndroid_MediaEnded(object sender, EventArgs e)
        {

        }
    }
}
