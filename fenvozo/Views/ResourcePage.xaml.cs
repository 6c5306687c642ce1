/*
 * Shows one course's work note and its contents. Each time the page appears, it fetches work notes
 * and keeps the first whose course id matches the constructor's id, ignoring case. It fills the
 * labels from that note, then lists the note's contents sorted by display name, with a busy
 * indicator shown during loading. A content button opens a display page for that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResourcePage : ContentPage
    {
        private List<WorkNoteItem> _workNoteItem;
        private string _CourseID;

        public ResourcePage(string CourseID)
        {
            InitializeComponent();
            _CourseID = CourseID;
        }

        private void UpdateUiState(bool isTaskRunning)
        {
            // Marshals the indicator changes onto the main thread, since the caller may resume off
            // it after an await.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected async void LoadWorkNotes()
        {
            UpdateUiState(true);

            _workNoteItem = await App.ItemManager.GetWorkNoteItemTasksAsync(1, true);

            var workNote = _workNoteItem.Where(s => s.courseId.ToString().ToUpper() == _CourseID.ToUpper()).ToList();
            if (workNote.Count == 0)
            {
                // Leaves the page when no work note matches the course.
                await Navigation.PopAsync();
                return;
            }

            lblTitle.Text = workNote[0].workNoteTitle;
            lblCourseName.Text = workNote[0].courseDisplayName;
            lblContentCount.Text = workNote[0].contentCount.ToString();

            var contentItemClassroom = await App.ItemManager.GetContentClassroomItemTasksAsync(_CourseID, workNote[0].workNoteId);

            listViewContent.ItemsSource = contentItemClassroom.contents.OrderBy(x => x.contentDisplayName).ToList();

            UpdateUiState(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so coming back from the display page reloads the data.
            LoadWorkNotes();
        }

        private async void btnViewContent_Clicked(object sender, EventArgs e)
        {
            // The parameter holds "url|format|contentId", read as pipe-split fields 0, 1 and 2.
            string urlPlusFormat = ((Button)sender).CommandParameter.ToString();

            var urlSplit = urlPlusFormat.Split('|')[0];
            var format = urlPlusFormat.Split('|')[1];
            var contentID = urlPlusFormat.Split('|')[2];

            // For example, "RAW MP4" becomes "MediaPlayer|RAW MP4", " SCORM " passes the trimmed
            // test, and "HTML5" becomes "iSpring|HTML5".
            if(format.Contains("RAW ") || format.Trim() == "SCORM")
            {
                format = "MediaPlayer|" + format; 
            }
            else
            {
                format = "iSpring|" + format; 
            }

            await Navigation.PushAsync(new ResourceDisplayPage(urlSplit, format, contentID));
        }
    }
}
