/*
 * Forwards each call from the pages to the IRestService it was built with, passing the arguments
 * on unchanged and handing back that service's task as it is, so nothing here awaits, caches,
 * retries or checks a result. Several methods carry a different name from the service method they
 * reach, as with the Get methods that call Refresh methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fenvozo
{
    /// <summary>
    /// The pages' way to the classroom API, through the one IRestService.
    /// </summary>
    public class ItemManager
    {
        /// <summary>
        /// Set once in the constructor and used by every method below; a null service given there
        /// fails only at the first call, with a NullReferenceException.
        /// </summary>
        private readonly IRestService restService;

        public ItemManager(IRestService service)
        {
            restService = service;
        }

        public Task<LoginItem> Login(string username, string password) { return restService.Login(username, password); }

        /// <summary>
        /// Reaches the service's RegisterMobileApp; only the name differs, and the code and the
        /// result pass straight through.
        /// </summary>
        public Task<CompanyItemCode> RegisterCompanyCode(string registrationCode) { return restService.RegisterMobileApp(registrationCode); }

        public Task<bool> ResetPasswordByEmail(string emailAddress, string registrationCode) { return restService.ResetPasswordByEmail(emailAddress, registrationCode); }

        public Task<UserItem> RegisterNewUser(string registrationCode, UserItem userItem) { return restService.RegisterNewUser(registrationCode, userItem); }

        public Task<CompanyItem> GetCompanyItemTaskAsync(string id, string action) { return restService.RefreshCompanyItemDataAsync(id, action); }

        public Task<string> GetCompanyAnnouncementTaskAsync() { return restService.RefreshCompanyAnnouncementDataAsync(); }

        public Task<List<WorkNoteItem>> GetWorkNoteItemTasksAsync(int assignmentStatus, bool requireResource) { return restService.RefreshWorkNoteItemDataAsync(assignmentStatus, requireResource); }

        public Task<ContentClassroomItem> GetContentClassroomItemTasksAsync(string courseID, string workNoteID) { return restService.RefreshContentClassroomItemDataAsync(courseID, workNoteID); }

        public Task<List<CertificateItem>> GetCertificateItemTasksAsync() { return restService.RefreshCertificateItemDataAsync(); }

        public Task<List<IncorrectAnswerItem>> GetIncorrectAnswerItemDataAsync(string historyGuid) { return restService.RefreshIncorrectAnswerItemDataAsync(historyGuid); }

        /// <summary>
        /// assignmentStatus is a string here, unlike the int taken by GetWorkNoteItemTasksAsync.
        /// </summary>
        public Task<MediaPlayerItem> GetMediaPlayerItemTaskAsync(string assignmentStatus, string workNoteContentItemId) { return restService.RefreshMediaPlayerItemDataAsync(assignmentStatus, workNoteContentItemId); }
    }
}
