// Stand-in for the phone that hosts a Xamarin.Forms app: a text device. It shows the page on top
// (title, visible labels, entries, buttons, check boxes, list items, web views and players, alerts and
// browser openings) and carries out commands: type NAME TEXT, tap NAME, tap N NAME (a button of list
// item N), check NAME, end NAME (a player's media ends), menu, menu TITLE, back. Each command runs on
// the device's main thread, and its async work is done before the next state is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;

namespace Xamarin.Forms
{
    public class TextDevice
    {
        private Application app;
        private int alertsShown, browserShown;

        /// <summary>Start the app made by the given function on this device.</summary>
        public TextDevice(Func<Application> start)
        {
            Device.Run(() => app = start());
        }

        public Page CurrentPage { get { return app.CurrentPage; } }

        /// <summary>Carry out one command; returns what the device then shows.</summary>
        public string Execute(string command)
        {
            string[] words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string error = null;
            Device.Run(() =>
            {
                try { error = run(words); }
                catch (ArgumentException ex) { error = ex.Message; }
            });
            return (error == null ? "" : error + "\n") + Render();
        }

        private string run(string[] words)
        {
            if (words.Length == 0) return null;
            Element page = CurrentPage;
            switch (words[0])
            {
                case "type":
                    find<Entry>(page, words[1]).Text = words.Length > 2 ? words[2] : "";
                    return null;
                case "tap":
                    if (int.TryParse(words[1], out int item))
                        find<Button>(lists(page).First().Items[item - 1], words[2]).SendClicked();
                    else
                        find<Button>(page, string.Join(" ", words.Skip(1))).SendClicked();
                    return null;
                case "check":
                    CheckBox box = find<CheckBox>(page, words[1]);
                    box.IsChecked = !box.IsChecked;
                    return null;
                case "end":
                    find<MediaElement>(page, words[1]).SendMediaEnded();
                    return null;
                case "menu":
                    MasterDetailPage main = (MasterDetailPage)app.MainPage;
                    main.IsPresented = true;
                    if (words.Length > 1)
                        find<Button>(main.Master, string.Join(" ", words.Skip(1))).SendClicked();
                    return null;
                case "back":
                    if (Application.ModalPages.Count > 0)
                        CurrentPage.Navigation.PopModalAsync();
                    else
                        CurrentPage.Navigation.PopAsync();
                    return null;
            }
            return "Unknown command: " + words[0];
        }

        /// <summary>The visible element of that x:Name, or else the first visible one of that text.</summary>
        private static T find<T>(Element scope, string name) where T : Element
        {
            List<T> shown = all(scope).OfType<T>().ToList();
            T named = scope.FindByName<T>(name);
            if (named != null && shown.Contains(named)) return named;
            named = shown.FirstOrDefault(T => text(T) == name);
            if (named == null) throw new ArgumentException("No " + typeof(T).Name + " " + name + " on this page");
            return named;
        }

        private static IEnumerable<Element> all(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible) yield break;
            yield return element;
            foreach (Element child in element.LogicalChildren)
                foreach (Element inner in all(child))
                    yield return inner;
        }

        private static IEnumerable<CollectionView> lists(Element page) { return all(page).OfType<CollectionView>(); }

        private static string text(Element element)
        {
            return element is Label label ? label.Text : element is Button button ? button.Text : null;
        }

        private static string nameOf(Element scope, Element element)
        {
            return scope.Names.Where(T => T.Value == element).Select(T => T.Key).FirstOrDefault() ?? "";
        }

        /// <summary>What the device shows now.</summary>
        public string Render()
        {
            Page page = CurrentPage;
            StringBuilder screen = new StringBuilder();
            screen.AppendLine("== " + page.Title + " (" + page.GetType().Name + ") ==");
            if (app.MainPage is MasterDetailPage main && main.IsPresented)
                screen.AppendLine("menu: " + string.Join(" | ", all(main.Master).OfType<Button>().Select(T => T.Text)));
            render(page, page, screen, "");
            foreach (string alert in Application.Alerts.Skip(alertsShown))
                screen.AppendLine("alert: " + alert);
            foreach (string address in Browser.Opened.Skip(browserShown))
                screen.AppendLine("browser: " + address);
            alertsShown = Application.Alerts.Count;
            browserShown = Browser.Opened.Count;
            return screen.ToString();
        }

        private static void render(Element scope, Element element, StringBuilder screen, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            string name = nameOf(scope, element);
            switch (element)
            {
                case Label label when !string.IsNullOrEmpty(label.Text):
                    screen.AppendLine(indent + label.Text);
                    break;
                case Entry entry:
                    screen.AppendLine(indent + "[entry " + name + "] " + entry.Placeholder + ": " + (entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text));
                    break;
                case Button button:
                    screen.AppendLine(indent + "[button " + name + "] " + button.Text);
                    break;
                case CheckBox box:
                    screen.AppendLine(indent + "[" + (box.IsChecked ? "x" : " ") + "] " + name);
                    break;
                case WebView web when web.Source != null:
                    screen.AppendLine(indent + "[web " + name + "] " + (web.Source is HtmlWebViewSource html ? "HTML, " + (html.Html ?? "").Length + " characters" : ((UrlWebViewSource)web.Source).Url));
                    break;
                case MediaElement player when player.Source != null:
                    screen.AppendLine(indent + "[player " + name + "] " + player.Source);
                    break;
                case CollectionView list:
                    int number = 0;
                    foreach (View item in list.Items)
                    {
                        screen.AppendLine(indent + "item " + ++number + ":");
                        render(item, item, screen, indent + "  ");
                    }
                    if (number == 0 && list.EmptyView is Element empty)
                        render(scope, empty, screen, indent);
                    return;
            }
            foreach (Element child in element.LogicalChildren)
                render(scope, child, screen, indent);
        }
    }
}
