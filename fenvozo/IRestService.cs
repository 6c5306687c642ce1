/*
 * Declares the asynchronous contract for REST service calls, grouped into common account and
 * company calls, user content calls and classroom content calls, each returning a Task of the item
 * it fetches. A menu enum sits beside it in the same namespace.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fenvozo
{
    /// <summary>
    /// Interface to access methods in service that use REST framework
    /// </summary>
    public interface IRestService
    {
        //  **** common methods ****
        //  *************************

        Task<LoginItem> Login(string username, string password);
        Task<CompanyItemCode> RegisterMobileApp(string registrationCode);
        Task<bool> ResetPasswordByEmail(string emailAddress, string registrationCode);
        Task<UserItem> RegisterNewUser(string registrationCode, UserItem userItem);
        Task<CompanyItem> RefreshCompanyItemDataAsync(string id, string action);
        Task<string> RefreshCompanyAnnouncementDataAsync();

        //  **** for user ****
        //  *******************
        Task<MediaPlayerItem> RefreshMediaPlayerItemDataAsync(string assignmentStatus, string workNoteContentItemId);
        Task<List<IncorrectAnswerItem>> RefreshIncorrectAnswerItemDataAsync(string historyGuid);
        Task<List<CertificateItem>> RefreshCertificateItemDataAsync();
        /// <summary>
        /// Unlike RefreshMediaPlayerItemDataAsync, assignmentStatus is an int here; requireResource
        /// defaults to false, so callers may omit it.
        /// </summary>
        Task<List<WorkNoteItem>> RefreshWorkNoteItemDataAsync(int assignmentStatus, bool requireResource = false);

        //  **** for classroom ****
        //  ************************
        Task<ContentClassroomItem> RefreshContentClassroomItemDataAsync(string courseID, string workNoteID);
        Task<ContentiSpringClassItem> LoadiSpringClassContent(string contentID);
        /// <summary>
        /// Takes the same contentID as LoadiSpringClassContent but returns only a string rather
        /// than a content item.
        /// </summary>
        Task<string> LoadiSpringClassURL(string contentID);
    }

    /// <summary>
    /// Members take values 0 to 6 in declared order, so Classroom is 0 and Logout is 6; reordering
    /// them changes those numbers.
    /// </summary>
    public enum MenuItemType
    {
        Classroom,
        Certificates,
        Resources,
        RollCall,
        Announcements,
        About,
        Logout
    }
}
