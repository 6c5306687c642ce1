/*
 * Shows one learning resource, either inside a platform-specific WebView or behind a button that
 * opens it in the system browser. Each time the page appears, LoadClass splits the 'type|format'
 * content string, sizes the Android or iOS WebView to the display and runs the matching setup. The
 * setup fetches a MediaPlayerItem and routes on type and format to one viewer method. A viewer
 * either points the WebView at a URL, feeds it a Plyr player page built by MediaPlayerHTML, or
 * reveals the launch button with instructions. The WebView navigation handlers share the _launched
 * and SCORM flags with the setup methods: they drive the busy indicator and replace a SCORM
 * package with a return message after its second completed navigation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResourceDisplayPage : ContentPage
    {
        /// <summary>
        /// Item fetched for _WorkNoteContentItemID on every load; its viewerUrl, fallBackUrl and
        /// videoControls feed the viewer methods.
        /// </summary>
        protected MediaPlayerItem MediaPlayerItem;

        /// <summary>
        /// URL opened by the launch button. It starts as the constructor value and the
        /// YouTube/Vimeo viewers overwrite it with a built viewer URL.
        /// </summary>
        string _ResourceContentURL;
        /// <summary>
        /// Expected in the form 'contentType|formatType'; LoadClass splits it on '|'.
        /// </summary>
        string _ContentType;
        string _WorkNoteContentItemID;
        /// <summary>
        /// False until the first WebView navigation after setup, so only that first navigation
        /// turns the busy indicator on.
        /// </summary>
        bool _launched;
        /// <summary>
        /// Set when a SCORM URL is loaded. Together with _SCORM_launched_Complete it counts
        /// completed navigations of that load.
        /// </summary>
        bool _SCORM_launched;
        /// <summary>
        /// Becomes true after the first completed navigation of a SCORM load. A second completed
        /// navigation while both flags are set swaps in the return message.
        /// </summary>
        bool _SCORM_launched_Complete;

        /// <summary>
        /// Only stores the arguments; nothing is fetched or shown until OnAppearing runs LoadClass.
        /// </summary>
        public ResourceDisplayPage(string ResourceContentURL, string ContentType, string WorkNoteContentItemID)
        {
            InitializeComponent();
            _ResourceContentURL = ResourceContentURL;
            _ContentType = ContentType;
            _WorkNoteContentItemID = WorkNoteContentItemID;
        }

        //used for whole Page to diable or eanble "busy" indicator
        private void UpdateUiState(bool isTaskRunning)
        {
            // Marshals onto the main thread so the indicator can be toggled from whatever thread
            // the caller runs on. aiLayout and ai are always switched together.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Resets the SCORM flags on every appearance, so a reload starts the completion count
            // from zero. Each appearance also refetches and redisplays the item.
            _SCORM_launched = false;
            _SCORM_launched_Complete = false;

            LoadClass();
        }

        protected async void LoadClass()
        {
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // Example: 'MediaPlayer|RAW VIDEO' gives contentType 'MediaPlayer' and formatType 'RAW
            // VIDEO'. A value with no '|' splits into one element, so the [1] index on the next
            // line throws.
            string contentType = _ContentType.Split('|')[0];
            string formatType = _ContentType.Split('|')[1];

            // The platform name is matched by substring. On a platform matching neither 'Android'
            // nor 'iOS', no setup runs and nothing is shown.
            var platform = DeviceInfo.Platform.ToString();

            if (platform.Contains("Android"))
            {
                // Sized to the full display before setup so whichever viewer is chosen fills the
                // screen.
                wvAndroid.HeightRequest = displayInfo.Height;
                wvAndroid.WidthRequest = displayInfo.Width;

                await AndroidSetup(contentType, formatType);
            }

            if (platform.Contains("iOS"))
            {
                wviOS.HeightRequest = displayInfo.Height;
                wviOS.WidthRequest = displayInfo.Width;

                await iOSSetup(contentType, formatType);
            }
        }

        /// <summary>
        /// Fetches the item with the fixed first argument "1" and resets _launched before any
        /// viewer sets a WebView source. This lets the first navigation that source triggers show
        /// the busy indicator.
        /// </summary>
        protected async Task<bool> AndroidSetup(string ContentType, string FormatType)
        {
            layoutAndroid.IsVisible = true;

            this.MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("1", _WorkNoteContentItemID);

            _launched = false;

            // MediaPlayer formats match the 'RAW ...' names by Contains, but SCORM must equal
            // "SCORM" exactly after trimming. A format matching none of them only leaves the empty
            // Android layout visible.
            if (ContentType.Contains("MediaPlayer"))
            {
                if (FormatType.Contains("RAW PDF")) { await AndroidPDFViewer(this.MediaPlayerItem.viewerUrl); }
                else if (FormatType.Contains("RAW VIDEO")) { await AndroidVideoViewer(this.MediaPlayerItem); }
                else if (FormatType.Contains("RAW STREAM")) { await AndroidVideoViewer(this.MediaPlayerItem, true); }
                else if (FormatType.Contains("RAW YOUTUBE")) { await AndroidYouTubeVimeoViewer(this.MediaPlayerItem, "YOUTUBE"); }
                else if (FormatType.Contains("RAW VIMEO")) { await AndroidYouTubeVimeoViewer(this.MediaPlayerItem, "VIMEO"); }
                else if (FormatType.Trim() == "SCORM") { await AndroidSCORMViewer(this.MediaPlayerItem.viewerUrl); }
            }

            // Checked independently of the MediaPlayer branch, so a content type containing both
            // words runs both. Order matters: a format containing VIDEO, YOUTUBE or VIMEO loads in
            // the WebView even if it also mentions QUIZ or PDF. Any unmatched format, SCORM
            // included, goes to AndroidOtherISPRING.
            if (ContentType.Contains("iSpring"))
            {
                if (FormatType.Contains("VIDEO") || FormatType.Contains("YOUTUBE") || FormatType.Contains("VIMEO")) { await AndroidVideoViewerISPRING(this.MediaPlayerItem.viewerUrl); }
                else if (FormatType.Contains("QUIZ"))
                {
                    lblInfoAndroid.IsVisible = true;
                    lblInfoAndroid.Text = "Quiz only content types do not have a Resource option by design and should not have been assigned as a Resource.";
                }
                else if (FormatType.Contains("PDF")) { await AndroidPDFViewerISPRING(this.MediaPlayerItem.viewerUrl); }
                else { await AndroidOtherISPRING(this.MediaPlayerItem.viewerUrl); };
            }

            return true;
        }

        /// <summary>
        /// The PDF URL is passed as a query parameter of a hosted document viewer page, so it is
        /// escaped with EscapeDataString before being appended.
        /// </summary>
        protected async Task<bool> AndroidPDFViewer(string ContentURL)
        {
            wvAndroid.IsVisible = true;
            wvAndroid.Source = "https://docs.google.com/gview?url=" + Uri.EscapeDataString(ContentURL) + "&embedded=true";
            return true;
        }

        /// <summary>
        /// Shows the launch button and appends instructions to whatever the label already holds
        /// rather than replacing it.
        /// </summary>
        protected async Task<bool> AndroidPDFViewerISPRING(string ContentURL)
        {
            btnContentAndroid.IsVisible = true;
            lblInfoAndroid.IsVisible = true;
            lblInfoAndroid.Text += " When the resource is launched user will need to download the PDF to view. After viewing the PDF return to the resource and click the blue arrow '>' in the bottom right of the screen to advance.";
            return true;
        }

        /// <summary>
        /// Turns the comma list into a JavaScript array literal: 'play,progress' becomes
        /// "['play','progress']". bStreaming is passed straight through, so a RAW STREAM item's
        /// viewerUrl is loaded through hls.js where supported.
        /// </summary>
        protected async Task<bool> AndroidVideoViewer(MediaPlayerItem mediaPlayerItem, bool bStreaming = false)
        {
            var controlsSplit = mediaPlayerItem.videoControls.Replace(",", "','");
            var _controls = "['" + controlsSplit + "']";

            HtmlWebViewSource html = new HtmlWebViewSource();
            // Resource is true, so the generated page uses its fixed control list and adds no quiz
            // redirect.
            html = MediaPlayerHTML(mediaPlayerItem.viewerUrl, string.Empty, true, bStreaming, _controls, false, false);
            
            wvAndroid.IsVisible = true;
            wvAndroid.Source = html;

            return true;
        }

        /// <summary>
        /// Leaves the WebView untouched. The content is opened in the system browser by the launch
        /// button, using a viewer URL built from App._PlyrUrl, the current App._authToken and the
        /// work note item ID.
        /// </summary>
        protected async Task<bool> AndroidYouTubeVimeoViewer(MediaPlayerItem mediaPlayerItem, string contentSource = "YOUTUBE")
        {
            btnContentAndroid.IsVisible = true;
            lblInfoAndroid.IsVisible = true;
            lblInfoAndroid.Text = "When done viewing the content close the page indicated with an 'X' in the upper left hand corner of the screen. Click 'Launch Resource' below to get started.";

            string _ContentURL = App._PlyrUrl + "viewer?authenticationToken=" + App._authToken + "&assignmentStatus=1&assignmentType=classroom&WorkNoteContentItemId=" + _WorkNoteContentItemID;
            // Overwrites the constructor URL so btnContent_Clicked opens this viewer instead.
            _ResourceContentURL = _ContentURL;

            return true;
        }

        /// <summary>
        /// Marks the load as SCORM so webviewNavigated can count its completed navigations.
        /// </summary>
        protected async Task<bool> AndroidSCORMViewer(string ContentURL)
        {
            wvAndroid.IsVisible = true;
            wvAndroid.Source = ContentURL;

            _SCORM_launched = true;

            return true;
        }

        /// <summary>
        /// iSpring video is loaded from viewerUrl as is, without the generated Plyr page.
        /// </summary>
        protected async Task<bool> AndroidVideoViewerISPRING(string ContentURL)
        {
            wvAndroid.IsVisible = true;
            wvAndroid.Source = ContentURL;

            return true;
        }

        protected async Task<bool> AndroidOtherISPRING(string ContentURL)
        {
            btnContentAndroid.IsVisible = true;
            lblInfoAndroid.IsVisible = true;
            lblInfoAndroid.Text += " When the resource is launched user views the conent, click the blue arrow '>' in the bottom right of the screen to advance.";

            return true;
        }

        /// <summary>
        /// Mirrors AndroidSetup with the iOS controls. Unlike Android, an iSpring format containing
        /// SCORM loads through iOSSCORMViewer instead of getting the launch button. That check
        /// comes after the VIDEO, QUIZ and PDF checks.
        /// </summary>
        protected async Task<bool> iOSSetup(string ContentType, string FormatType)
        {
            layoutiOS.IsVisible = true;

            this.MediaPlayerItem = await App.ItemManager.GetMediaPlayerItemTaskAsync("1", _WorkNoteContentItemID);

            _launched = false;

            if (ContentType.Contains("MediaPlayer"))
            {
                if (FormatType.Contains("RAW PDF")) { await iOSPDFViewer(this.MediaPlayerItem.viewerUrl); }
                else if (FormatType.Contains("RAW VIDEO")) { await iOSVideoViewer(this.MediaPlayerItem); }
                else if (FormatType.Contains("RAW STREAM")) { await iOSVideoViewer(this.MediaPlayerItem, true); }
                else if (FormatType.Contains("RAW YOUTUBE")) { await iOSYouTubeVimeoViewer(this.MediaPlayerItem, "YOUTUBE"); }
                else if (FormatType.Contains("RAW VIMEO")) { await iOSYouTubeVimeoViewer(this.MediaPlayerItem, "VIMEO"); }
                else if (FormatType.Trim() == "SCORM") { await iOSSCORMViewer(this.MediaPlayerItem.viewerUrl); }
            }

            if (ContentType.Contains("iSpring"))
            {
                if (FormatType.Contains("VIDEO") || FormatType.Contains("YOUTUBE") || FormatType.Contains("VIMEO")) { await iOSVideoViewerISPRING(this.MediaPlayerItem.viewerUrl); }
                else if (FormatType.Contains("QUIZ"))
                {
                    lblInfoiOS.IsVisible = true;
                    lblInfoiOS.Text = "Quiz only content types do not have a Resource option by design and should not have been assigned as a Resource.";
                }
                else if (FormatType.Contains("PDF")) { await iOSPDFViewerISPRING(this.MediaPlayerItem.viewerUrl); }
                else if (FormatType.Contains("SCORM")) { await iOSSCORMViewer(this.MediaPlayerItem.viewerUrl); }
                else { await iOSOtherISPRING(this.MediaPlayerItem.viewerUrl); };
            }

            return true;
        }

        protected async Task<bool> iOSPDFViewer(string ContentURL)
        {
            wviOS.IsVisible = true;
            wviOS.Source = "https://docs.google.com/gview?url=" + Uri.EscapeDataString(ContentURL) + "&embedded=true";
            return true;
        }

        /// <summary>
        /// Appends a shorter instruction than the Android version, without the download step.
        /// </summary>
        protected async Task<bool> iOSPDFViewerISPRING(string ContentURL)
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;
            lblInfoiOS.Text += " After viewing the PDF return to the resource and click the blue arrow '>' in the bottom right of the screen to advance.";
            return true;
        }

        /// <summary>
        /// Unlike the Android viewer, this never passes streaming to MediaPlayerHTML, so hls.js is
        /// not used here. A RAW STREAM item instead plays fallBackUrl as an ordinary 'video/mp4'
        /// source.
        /// </summary>
        protected async Task<bool> iOSVideoViewer(MediaPlayerItem mediaPlayerItem, bool bStreaming = false)
        {
            var controlsSplit = mediaPlayerItem.videoControls.Replace(",", "','");
            var _controls = "['" + controlsSplit + "']";

            HtmlWebViewSource html = new HtmlWebViewSource();

            if (!bStreaming)
            {
                html = MediaPlayerHTML(mediaPlayerItem.viewerUrl, string.Empty, true, false, _controls, false, false);
            }
            else
            {
                html = MediaPlayerHTML(mediaPlayerItem.fallBackUrl, string.Empty, true, false, _controls, false, false);
            }

            // _launched is set before the source changes, so loading this generated page does not
            // show the busy indicator, unlike the Android path.
            _launched = true;
            wviOS.IsVisible = true;
            wviOS.Source = html;

            return true;
        }

        protected async Task<bool> iOSYouTubeVimeoViewer(MediaPlayerItem mediaPlayerItem, string contentSource = "YOUTUBE")
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;
            lblInfoiOS.Text = "When done viewing the content close the page by clicking the 'Done' button in the upper left hand corner of the screen. Click 'Launch Resource' below to get started.";

            // Same viewer URL as on Android; only the label wording differs.
            string _ContentURL = App._PlyrUrl + "viewer?authenticationToken=" + App._authToken + "&assignmentStatus=1&assignmentType=classroom&WorkNoteContentItemId=" + _WorkNoteContentItemID;
            _ResourceContentURL = _ContentURL;

            return true;
        }

        protected async Task<bool> iOSSCORMViewer(string ContentURL)
        {
            wviOS.IsVisible = true;
            wviOS.Source = ContentURL;

            _SCORM_launched = true;

            return true;
        }

        protected async Task<bool> iOSVideoViewerISPRING(string ContentURL)
        {
            wviOS.IsVisible = true;
            wviOS.Source = ContentURL;

            return true;
        }

        protected async Task<bool> iOSOtherISPRING(string ContentURL)
        {
            btnContentiOS.IsVisible = true;
            lblInfoiOS.IsVisible = true;
            lblInfoiOS.Text += " When the resource is launched user views the conent, click the blue arrow '>' in the bottom right of the screen to advance.";
            return true;
        }

        /// <summary>
        /// Builds a complete HTML page as one string around a Plyr player. Html starts null, and C#
        /// string concatenation treats that as empty, so the first += yields the text. Streaming
        /// selects the hls.js script, the crossorigin attribute and the Hls attach code; otherwise
        /// the dash.js script is included and the source is set through player.source. Resource
        /// false writes the caller's control array and an ended handler that redirects to QuizURL.
        /// </summary>
        private HtmlWebViewSource MediaPlayerHTML(string MediaURL, string QuizURL, bool Resource, bool Streaming, string Controls, bool YouTube, bool Vimeo)
        {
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
            html.Html += "        <style> \n";
            html.Html += "            .video-wrapper { \n";
            html.Html += "            position: relative; \n";
            html.Html += "            /*width: 1080px !important;*/ \n";
            html.Html += "            } \n";
            html.Html += "        /*Watermark*/ \n";
            html.Html += "        /*.plyr__video-wrapper:before { \n";
            html.Html += "            content: \" \"; \n";
            html.Html += "            position: absolute; \n";
            html.Html += "            background: url('../src/fenvozo_logo.png'); \n";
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

            string streaming = string.Empty;
            // Empty for non-streams, leaving the video tag's attribute list as plain 'playsinline
            // controls'.
            if (Streaming) { streaming = "crossorigin"; }


            html.Html += " \n";
            html.Html += "  <div class=\"video-wrapper\"> \n";
            html.Html += "      <video playsinline controls " + streaming + " \n";
            html.Html += "          poster=\"https://media.northwind-learning.example/docs/poster.png\"> \n";
            html.Html += "      </video> \n";
            html.Html += "  </div> \n";
            html.Html += " \n";
            html.Html += "   <script> \n";
            html.Html += " \n";
            html.Html += "      //get video url(s), type(s), poster, client viewr preferences \n";

            // _type1 holds a MIME type for plain video but a provider name for YouTube or Vimeo.
            // The source object further down decides whether it is written under 'type' or
            // 'provider'.
            if (YouTube) { html.Html += "      var _type1 = 'youtube'; \n" ; }
            else if(Vimeo) { html.Html += "      var _type1 = 'vimeo'; \n" ; }
            else { html.Html += "      var _type1 = 'video/mp4'; \n"; }

            // Controls is inserted verbatim, so it must already be a JavaScript array literal like
            // the one the video viewers build.
            if (!Resource) { html.Html += "      var _controls = " + Controls + " \n"; }
            else { html.Html += "      var _controls = ['play-large', 'restart', 'rewind', 'play', 'progress', 'fast-forward', 'current-time', 'duration', 'mute', 'volume', 'fullscreen'] \n"; }

            html.Html += " \n";

            if (!Resource) { html.Html += "      var _redirectQuiz = '" + QuizURL + "'; \n"; html.Html += " \n"; }

            html.Html += "      document.addEventListener('DOMContentLoaded', () => { \n";
            html.Html += " \n";
            // MediaURL is placed between single quotes inside the script, so the page's script
            // code reads it as a string literal.
            html.Html += "          const _source = '" + MediaURL + "'; \n";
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

            if (Streaming)
            {
                // Where hls.js reports no support, the URL is set directly on the video element
                // and left to the browser's own playback.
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
                html.Html += "          player.source = ({ \n";
                html.Html += "              type: 'video', \n";
                html.Html += "              sources: [ \n";
                html.Html += "                  { \n";
                html.Html += "                      src: _source, \n";
                // Non-short-circuit | on two bools gives the same result as ||.
                if (YouTube | Vimeo)
                { html.Html += "                      provider: _type1 \n"; }
                else { html.Html += "                      type: _type1 \n"; }
                html.Html += "                  }] \n";
                html.Html += "          }); \n";
                html.Html += " \n";
            }

            if (!Resource)
            {
                html.Html += "      player.on('ended', function () { \n";
                html.Html += "          console.log(\"ended\"); \n";
                html.Html += "          //record view completed for classroom and resource \n";
                html.Html += "          window.location.replace(_redirectQuiz); \n";
                html.Html += "      }); \n";
                html.Html += " \n";
            }
            html.Html += "      // Expose //not sure what this does but it seems key \n";
            html.Html += "      window.player = player; \n";
            html.Html += " \n";
            html.Html += "      //NOT the Acitve Window/Browser or Tab \n";
            html.Html += "      //video will pause once active again the video will start playing \n";
            // The else branch calls play whenever the page becomes visible, so returning to the
            // app resumes playback even if the user had paused before leaving.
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
        /// Turns on the busy indicator only for the first navigation after setup; later navigations
        /// inside the viewer start without it.
        /// </summary>
        private void webviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (!_launched)
            {
                UpdateUiState(true);
            }
            _launched = true;
        }

        private void webviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Hides the indicator after every completed navigation, whether or not Navigating
            // showed it.
            UpdateUiState(false);
            _launched = true;

            // Trace for a SCORM load: setting the source sets _SCORM_launched. Its first completed
            // navigation skips this block and sets Complete below. The next completed navigation
            // finds both true, clears them and loads a static message. That message's own
            // navigation then finds both flags false and changes nothing.
            if (_SCORM_launched && _SCORM_launched_Complete)
            {
                _SCORM_launched = false;
                _SCORM_launched_Complete = false;

                var platform = DeviceInfo.Platform.ToString();
                HtmlWebViewSource html = new HtmlWebViewSource();

                if (platform.Contains("Android"))
                {
                    html.Html = "<!DOCTYPE html><html><head></head><body style=\"background-color:black;color:white;\">"+
                        "<b>Please click the back arrow in the upper left hand corner to return to the resource list.</b>"+
                        "</body></html> \n";

                    wvAndroid.IsVisible = true;
                    wvAndroid.Source = html;
                }

                if (platform.Contains("iOS"))
                {
                    html.Html = "<!DOCTYPE html><html><head></head><body style=\"background-color:black;color:white;\">" +
                        "<b>Please click the back arrow in the upper left hand corner to return to the resource list.</b>" +
                        "</body></html> \n";

                    wviOS.IsVisible = true;
                    wviOS.Source = html;
                }
            }

            // Runs after the block above, so the navigation that just cleared the flags does not
            // re-arm Complete.
            if (_SCORM_launched)
            {
                _SCORM_launched_Complete = true;
            }
        }

        /// <summary>
        /// Opens _ResourceContentURL in the system-preferred browser with its title hidden. Once
        /// the open call returns, it pops this page so the user comes back to the previous page
        /// rather than to the launch button.
        /// </summary>
        private async void btnContent_Clicked(object sender, EventArgs e)
        {
            await Browser.OpenAsync(_ResourceContentURL, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Hide
            });

            await Navigation.PopAsync();
        }
        
        private void meAndroid_MediaEnded(object sender, EventArgs e)
        {
        }
    }

}
