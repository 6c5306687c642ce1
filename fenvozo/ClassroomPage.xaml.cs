/*
 * Shows one course's work note and its content list, and opens pages to view content, reports and
 * results. Each time the page appears it reloads: it fetches work notes for the stored filter,
 * keeps those whose course ID matches, fills the labels from the first match and lists that note's
 * contents. If nothing matches, the page pops itself. The content button sets a flag that makes
 * the next appearance ask the user to continue before reloading.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Newtonsoft.Json;    //serialize

using Microsoft.AspNetCore.Components;
using System.Text.Json;
using System.Net.Http;
using Microsoft.AspNetCore.WebUtilities;
using System.ComponentModel.DataAnnotations;
using Xamarin.Essentials;


namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassroomPage : ContentPage
    {
        private List<WorkNoteItem> _workNoteItem;
        private string _CourseID;
        /// <summary>
        /// The constructor always overwrites this initial value.
        /// </summary>
        private int _worknoteFilter = 2;
        /// <summary>
        /// Set by the content button before leaving the page, and read and cleared in OnAppearing
        /// on return.
        /// </summary>
        bool _viewed;

        public ClassroomPage(string CourseID, int WorkNoteFilter)
        {
            InitializeComponent();

            _CourseID = CourseID;
            _worknoteFilter = WorkNoteFilter;
        }

        void UpdateUiState(bool isTaskRunning)
        {
            // Marshals the indicator changes to the main thread, since LoadWorkNotes calls this
            // again after its awaits.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected async void LoadWorkNotes()
        {
            UpdateUiState(true);

            _workNoteItem = await App.ItemManager.GetWorkNoteItemTasksAsync(_worknoteFilter, false);


            // Both sides are uppercased, so a course ID of "abc" matches a stored "ABC".
            List<WorkNoteItem> items = _workNoteItem.Where(s => s.courseId.ToString().ToUpper() == _CourseID.ToUpper()).ToList();

            if (items.Count == 0)
            {
                // With no matching note the page leaves the stack, but the indicator is still
                // turned off below.
                await Navigation.PopAsync();
             }
             else
             {
                lblTitle.Text = items[0].workNoteTitle;
                lblCourseName.Text = items[0].courseDisplayName;
                lblStartDate.Text = items[0].startDate.ToString("d");
                lblEndDate.Text = items[0].endDate.ToString("d");

                lblContentCount.Text = items[0].contentCount.ToString();

                if (items[0].status != null)
                {
                    lblStatus.Text = items[0].status.ToString();
                }
                else
                {
                    // A null status is shown as "Complete".
                    lblStatus.Text = "Complete";
                }


                ContentClassroomItem ContentClassroomItemData = await App.ItemManager.GetContentClassroomItemTasksAsync(_CourseID, items[0].workNoteId);

                // Contents are listed sorted by display name.
                List<ContentItem> contentItems = ContentClassroomItemData.contents.OrderBy(x => x.contentDisplayName).ToList();

                listViewContent.ItemsSource = contentItems;

            }
                UpdateUiState(false);
            }
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (_viewed == true)
            {
                bool answer = await DisplayAlert("Continue", "Continue training", "OK", ".");
                _viewed = false;

            }
                // Not awaited; when the flag was set, this runs only after the alert is dismissed.
                LoadWorkNotes();
        }

            private async void btnViewContent_Clicked(object sender, EventArgs e)
        {
            string workNoteIdContentID;
            string contentFormat;
            
            // The parameter holds "id|format", so "123|RAW PDF" gives id "123" and format "RAW
            // PDF".
            workNoteIdContentID = ((Button)sender).CommandParameter.ToString();
            string[] words = workNoteIdContentID.Split('|');
            workNoteIdContentID = words[0];
            contentFormat = words[1];

            // These formats return without a prompt; every other format sets the flag so the
            // continue alert shows on return.
            if (contentFormat == "RAW PDF" || contentFormat == "VIDEO" || contentFormat == "RAW VIDEO" || contentFormat == "RAW STREAM" || contentFormat == "YOUTUBE" || contentFormat == "VIMEO" || contentFormat == "SCORM")
            {
                _viewed = false;
            }
            else
            {
                _viewed = true;
            }
            // On iOS, raw video and raw stream also set the flag.
            if (DeviceInfo.Platform.ToString().Contains("iOS"))
            {
                if (contentFormat == "RAW VIDEO" || contentFormat == "RAW STREAM")
                {
                    _viewed = true;
                }

            }

            // Prefixes the format with the player to use, e.g. "RAW PDF" becomes "MediaPlayer|RAW
            // PDF" and "YOUTUBE" becomes "iSpring|YOUTUBE".
            if (contentFormat.Contains("RAW ") || contentFormat.Trim() == "SCORM")
            {
                contentFormat = "MediaPlayer|" + contentFormat;
            }
            else
            {
                contentFormat = "iSpring|" + contentFormat;
            }

            await Navigation.PushAsync(new ClassroomDisplayPage(workNoteIdContentID, contentFormat));

        }

        private async void btnViewReport_Clicked(object sender, EventArgs e)
        {
            // The parameter is passed to the report page unchanged.
            string workNoteIdContentID = ((Button)sender).CommandParameter.ToString();
            await Navigation.PushAsync(new ClassroomViewReportPage(workNoteIdContentID));

        }

        private async void btnViewResults_Clicked(object sender, EventArgs e)
        {
            // The parameter is used as the history GUID for the results page.
            string historyGuid = ((Button)sender).CommandParameter.ToString();
            await Navigation.PushAsync(new ClassroomIncorrectResultsPage(historyGuid));

        }
    }
}
