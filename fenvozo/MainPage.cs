/*
 * Root page pairing the menu as master with a navigation page as detail, starting on the classroom
 * list. NavigateFromMenu replaces the detail with a new NavigationPage around a newly built page,
 * which drops the previous navigation history, and then hides the menu.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace fenvozo
{
    /// <summary>
    /// The app's main page: the menu beside the page chosen from it, Classroom first.
    /// </summary>
    public class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            Master = new MenuPage();
            Detail = new NavigationPage(new ClassroomListPage());
        }

        public Task NavigateFromMenu(MenuItemType id)
        {
            Page page = null;
            switch (id)
            {
                case MenuItemType.Classroom:
                    page = new ClassroomListPage();
                    break;
                case MenuItemType.Certificates:
                    page = new CertificateListPage();
                    break;
                case MenuItemType.Resources:
                    page = new ResourceListPage();
                    break;
                case MenuItemType.Announcements:
                    page = new AnnouncementPage();
                    break;
                case MenuItemType.About:
                    page = new AboutPage();
                    break;
                // Logout only clears the in-memory flag and returns to the classroom list; stored
                // values are not touched here.
                case MenuItemType.Logout:
                    App._loggedIn = false;
                    page = new ClassroomListPage();
                    break;
            }

            Detail = new NavigationPage(page);
            IsPresented = false;
            // Nothing is awaited; the returned task is already complete.
            return Task.CompletedTask;
        }
    }
}
