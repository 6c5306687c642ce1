/*
 * Menu of the master page, rebuilt each time the page appears, so a change to App._announcement
 * shows on the next appearance. A clicked button's CommandParameter carries the item's
 * MenuItemType to MainPage.NavigateFromMenu.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        MainPage RootPage { get { return Application.Current.MainPage as MainPage; } }

        public MenuPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            List<HomeMenuItem> menuItems = new List<HomeMenuItem>
            {
                new HomeMenuItem { Id = MenuItemType.Classroom, Title = "Classroom" },
                new HomeMenuItem { Id = MenuItemType.Certificates, Title = "Certificates" },
                new HomeMenuItem { Id = MenuItemType.Resources, Title = "Resources" }
            };
            // Announcements appears only when the flag is set, placed between Resources and About.
            if (App._announcement)
            {
                menuItems.Add(new HomeMenuItem { Id = MenuItemType.Announcements, Title = "Announcements" });
            }
            menuItems.Add(new HomeMenuItem { Id = MenuItemType.About, Title = "About" });
            menuItems.Add(new HomeMenuItem { Id = MenuItemType.Logout, Title = "Logout" });

            listViewMenu.ItemsSource = menuItems;
        }

        async void MenuItem_Clicked(object sender, EventArgs e)
        {
            // The sender must be a Button whose CommandParameter holds a MenuItemType, or the
            // casts throw; RootPage is null when the main page is not a MainPage.
            await RootPage.NavigateFromMenu((MenuItemType)((Button)sender).CommandParameter);
        }
    }
}
