// Stand-in for Xamarin.Forms, which no registry here serves: the pages, views, navigation and
// application members the fenvozo app calls. It keeps what the code and a text rendering read
// (texts, visibility, sources, items, bindings, events) and ignores layout and appearance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    /// <summary>
    /// Xamarin.Forms look-alikes that keep state in plain properties. Elements adopt their
    /// children, forming the parent chain that binding contexts and navigation walk. Bindings are
    /// read by reflection when a BindingContext is set. A static modal list and navigators decide
    /// which page is current and raise its appearing and disappearing, and Device.Run drains a
    /// queue that acts as the main thread.
    /// </summary>
    public class BindableObject
    {
        internal readonly Dictionary<string, Binding> Bindings = new Dictionary<string, Binding>();
        private object bindingContext;

        /// <summary>The item the bindings of this element and its children read.</summary>
        public object BindingContext
        {
            get { return bindingContext ?? (this is Element e && e.Parent != null ? e.Parent.BindingContext : null); }
            set { bindingContext = value; ApplyBindings(); }
        }

        /// <summary>
        /// Bindings are applied only when a BindingContext is set on this element or an ancestor;
        /// unlike Xamarin.Forms, a change the source reports through INotifyPropertyChanged is not
        /// picked up.
        /// </summary>
        internal void ApplyBindings()
        {
            foreach (var binding in Bindings)
            {
                System.Reflection.PropertyInfo property = GetType().GetProperty(binding.Key);
                object value = binding.Value.Evaluate(BindingContext);
                // Only conversion to string and from string to bool is done here; Xamarin.Forms
                // also converts other types through its type converters.
                if (value != null && property.PropertyType == typeof(string)) value = value.ToString();
                else if (value is string text && property.PropertyType == typeof(bool)) value = bool.Parse(text);
                property.SetValue(this, value);
            }
            if (this is Element element)
                foreach (Element child in element.LogicalChildren)
                    child.ApplyBindings();
        }
    }

    public class Element : BindableObject
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        public Element Parent { get; internal set; }

        internal virtual IEnumerable<Element> LogicalChildren { get { return Enumerable.Empty<Element>(); } }

        internal T Adopt<T>(T child) where T : Element
        {
            if (child != null) child.Parent = this;
            return child;
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            return element.Names.TryGetValue(name, out object value) ? (T)value : default(T);
        }
    }

    public class VisualElement : Element
    {
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public double HeightRequest { get; set; } = -1;
        public double WidthRequest { get; set; } = -1;
    }

    public class View : VisualElement { }

    public class Label : View { public string Text { get; set; } }

    public class BoxView : View { }

    public class ActivityIndicator : View { public bool IsRunning { get; set; } }

    public class Entry : View
    {
        public string Text { get; set; }
        public string Placeholder { get; set; }
        public bool IsPassword { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public object CommandParameter { get; set; }
        public event EventHandler Clicked;
        /// <summary>A tap on the button.</summary>
        public void SendClicked() { Clicked?.Invoke(this, EventArgs.Empty); }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(bool value) { Value = value; }
        public bool Value { get; private set; }
    }

    public class CheckBox : View
    {
        private bool isChecked;
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(value)); } }
        }
    }

    public class ImageSource
    {
        public string Uri { get; set; }
        public static implicit operator ImageSource(string uri) { return uri == null ? null : new ImageSource() { Uri = uri }; }
    }

    public class Image : View { public ImageSource Source { get; set; } }

    public abstract class WebViewSource
    {
        public static implicit operator WebViewSource(string url) { return new UrlWebViewSource() { Url = url }; }
    }

    public class UrlWebViewSource : WebViewSource { public string Url { get; set; } }

    public class HtmlWebViewSource : WebViewSource
    {
        public string Html { get; set; }
        public string BaseUrl { get; set; }
    }

    public class WebNavigatingEventArgs : EventArgs
    {
        public WebNavigatingEventArgs(string url) { Url = url; }
        public string Url { get; private set; }
        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : EventArgs
    {
        public WebNavigatedEventArgs(string url) { Url = url; }
        public string Url { get; private set; }
    }

    public class WebView : View
    {
        private WebViewSource source;
        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;

        /// <summary>What the view shows; a new address is navigated to as a browser would.</summary>
        public WebViewSource Source
        {
            get { return source; }
            set
            {
                source = value;
                // Navigating and Navigated are raised at once when Source is set, and no page is
                // loaded. An HTML source uses its BaseUrl, and a source with no address raises
                // neither event.
                string url = value is UrlWebViewSource u ? u.Url : value is HtmlWebViewSource h ? h.BaseUrl : null;
                if (!string.IsNullOrEmpty(url))
                {
                    var navigating = new WebNavigatingEventArgs(url);
                    Navigating?.Invoke(this, navigating);
                    if (!navigating.Cancel)
                        Navigated?.Invoke(this, new WebNavigatedEventArgs(url));
                }
            }
        }
    }

    public class MediaElement : View
    {
        public string Source { get; set; }
        public bool AutoPlay { get; set; }
        public bool ShowsPlaybackControls { get; set; }
        public event EventHandler MediaEnded;
        /// <summary>The end of the media played.</summary>
        public void SendMediaEnded() { MediaEnded?.Invoke(this, EventArgs.Empty); }
    }

    public class Layout : View
    {
        public IList<View> Children { get; private set; }
        public Layout() { Children = new ChildList(this); }
        internal override IEnumerable<Element> LogicalChildren { get { return Children; } }

        private class ChildList : System.Collections.ObjectModel.Collection<View>
        {
            private readonly Layout owner;
            public ChildList(Layout owner) { this.owner = owner; }
            protected override void InsertItem(int index, View item) { base.InsertItem(index, owner.Adopt(item)); }
        }
    }

    public class StackLayout : Layout { }

    public class AbsoluteLayout : Layout { }

    public class ContentView : View
    {
        private View content;
        public View Content { get { return content; } set { content = Adopt(value); } }
        public ControlTemplate ControlTemplate { get; set; }
        internal override IEnumerable<Element> LogicalChildren { get { return content == null ? Enumerable.Empty<Element>() : new[] { content }; } }
    }

    public class ScrollView : ContentView { }

    /// <summary>A template around a content view: kept, not applied.</summary>
    public class ControlTemplate : Element { public View Content { get; set; } }

    public class ContentPresenter : View { }

    public class Color
    {
        public string Value { get; set; }
    }

    public class ResourceDictionary : Dictionary<string, object> { }

    public class Binding
    {
        public string Path { get; set; }
        public string StringFormat { get; set; }
        public object TargetNullValue { get; set; }

        internal object Evaluate(object source)
        {
            // The path is read as one property name of the source. A dotted path, or "." for the
            // source itself, both of which Xamarin.Forms resolves, gives TargetNullValue here.
            object value = source == null ? null : source.GetType().GetProperty(Path)?.GetValue(source);
            if (value == null) return TargetNullValue;
            return StringFormat == null ? value : string.Format(StringFormat, value);
        }
    }

    public class DataTemplate
    {
        private readonly Func<object> create;
        public DataTemplate(Func<object> create) { this.create = create; }
        public object CreateContent() { return create(); }
    }

    /// <summary>A list whose items are made from its template, each bound to one item of ItemsSource.</summary>
    public class CollectionView : View
    {
        private IEnumerable itemsSource;
        public DataTemplate ItemTemplate { get; set; }
        public object EmptyView { get; set; }
        public IList<View> Items { get; private set; } = new List<View>();

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                // The views are built once from the sequence given; unlike Xamarin.Forms, later
                // changes to an observable collection add or remove no views.
                itemsSource = value;
                Items = new List<View>();
                foreach (object item in value ?? new object[0])
                {
                    View view = Adopt((View)ItemTemplate.CreateContent());
                    view.BindingContext = item;
                    Items.Add(view);
                }
            }
        }

        internal override IEnumerable<Element> LogicalChildren { get { return Items; } }
    }

    public class Page : VisualElement
    {
        private INavigation navigation;
        public string Title { get; set; }

        /// <summary>Navigation of the navigation page that holds this page, or of the application.</summary>
        public INavigation Navigation
        {
            get { return navigation ?? (Parent is NavigationPage holder ? holder.Navigation : Application.Navigator); }
            internal set { navigation = value; }
        }

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() { return false; }

        internal void SendAppearing() { OnAppearing(); }
        internal void SendDisappearing() { OnDisappearing(); }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return DisplayAlert(title, message, null, cancel);
        }

        /// <summary>An alert: kept in Application.Alerts and answered by Application.AlertAnswer.</summary>
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            Application.Alerts.Add(title + ": " + message);
            return Task.FromResult(accept != null && Application.AlertAnswer);
        }
    }

    public class ContentPage : Page
    {
        private View content;
        public View Content { get { return content; } set { content = Adopt(value); } }
        internal override IEnumerable<Element> LogicalChildren { get { return content == null ? Enumerable.Empty<Element>() : new[] { content }; } }
    }

    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        Task PushAsync(Page page);
        Task<Page> PopAsync();
        Task PushModalAsync(Page page);
        Task<Page> PopModalAsync();
    }

    /// <summary>The pages shown one over another: the application's modal pages and a navigation page's pages.</summary>
    internal class Navigator : INavigation
    {
        private readonly List<Page> stack = new List<Page>();
        private readonly List<Page> modal;
        private readonly Element owner;

        public Navigator(Element owner, List<Page> modal) { this.owner = owner; this.modal = modal; }

        public IReadOnlyList<Page> NavigationStack { get { return stack; } }

        public Task PushAsync(Page page)
        {
            // Outside a navigation page, Xamarin.Forms on Android refuses PushAsync with an
            // exception; here the push is passed on to the navigation page that is the main page
            // or the detail page.
            if (owner is NavigationPage)
                return change(stack, page);
            return Application.Current.CurrentNavigation.PushAsync(page);
        }

        public async Task<Page> PopAsync()
        {
            if (!(owner is NavigationPage))
                return await Application.Current.CurrentNavigation.PopAsync();
            if (stack.Count < 2) return null;
            Page page = stack.Last();
            await change(stack, null);
            return page;
        }

        public Task PushModalAsync(Page page) { return change(modal, page); }

        public async Task<Page> PopModalAsync()
        {
            if (modal.Count == 0) return null;
            Page page = modal.Last();
            await change(modal, null);
            return page;
        }

        private Task change(List<Page> pages, Page pushed)
        {
            Page before = Application.Current == null ? null : Application.Current.CurrentPage;
            if (pushed == null) pages.RemoveAt(pages.Count - 1);
            else { pages.Add(pushed); if (pages == stack) pushed.Parent = owner; }
            Page after = Application.Current == null ? null : Application.Current.CurrentPage;
            if (before != after)
            {
                before?.SendDisappearing();
                after?.SendAppearing();
            }
            return Task.CompletedTask;
        }
    }

    public class NavigationPage : Page
    {
        public NavigationPage(Page root)
        {
            Navigation = new Navigator(this, Application.ModalPages);
            ((List<Page>)Navigation.NavigationStack).Add(Adopt(root));
        }

        public Page CurrentPage { get { return Navigation.NavigationStack.Last(); } }
    }

    public class MasterDetailPage : Page
    {
        private Page master, detail;
        public Page Master { get { return master; } set { master = Adopt(value); } }

        /// <summary>The page beside the menu; a new one appears.</summary>
        public Page Detail
        {
            get { return detail; }
            set
            {
                Page before = Application.Current == null ? null : Application.Current.CurrentPage;
                detail = Adopt(value);
                Page after = Application.Current == null ? null : Application.Current.CurrentPage;
                if (before != after && Application.Current != null && Application.Current.MainPage == this)
                {
                    before?.SendDisappearing();
                    after?.SendAppearing();
                }
            }
        }

        private bool isPresented;

        /// <summary>Whether the menu shows; shown, it appears.</summary>
        public bool IsPresented
        {
            get { return isPresented; }
            set { isPresented = value; if (value) master?.SendAppearing(); }
        }
    }

    public class Application : Element
    {
        internal static readonly List<Page> ModalPages = new List<Page>();
        internal static readonly INavigation Navigator = new Navigator(null, ModalPages);
        private Page mainPage;

        /// <summary>Titles and messages of the alerts shown, for the host to show.</summary>
        public static readonly List<string> Alerts = new List<string>();

        /// <summary>How the next alerts with two buttons are answered (accept when true).</summary>
        public static bool AlertAnswer { get; set; } = true;

        public Application()
        {
            Current = this;
            Resources = new ResourceDictionary();
            ModalPages.Clear();
        }

        public static Application Current { get; set; }
        public ResourceDictionary Resources { get; set; }

        /// <summary>Values kept between runs (the host's store).</summary>
        public IDictionary<string, object> Properties { get { return PropertyStore.Values; } }

        public Task SavePropertiesAsync() { PropertyStore.Save(); return Task.CompletedTask; }

        public Page MainPage
        {
            get { return mainPage; }
            set
            {
                mainPage = Adopt(value);
                CurrentPage?.SendAppearing();
            }
        }

        /// <summary>The page on top: the last modal page, else the main page's current page.</summary>
        public Page CurrentPage
        {
            get
            {
                if (ModalPages.Count > 0) return ModalPages.Last();
                Page page = mainPage is MasterDetailPage md ? md.Detail : mainPage;
                return page is NavigationPage nav ? nav.CurrentPage : page;
            }
        }

        internal INavigation CurrentNavigation
        {
            get
            {
                Page page = mainPage is MasterDetailPage md ? md.Detail : mainPage;
                return page is NavigationPage nav ? nav.Navigation : Navigator;
            }
        }

    }

    /// <summary>The application's Properties, kept in a JSON file (FENVOZO_PROPERTIES, else beside the app).</summary>
    public static class PropertyStore
    {
        public static string FileName
        {
            get { return Environment.GetEnvironmentVariable("FENVOZO_PROPERTIES") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "properties.json"); }
        }

        private static Dictionary<string, object> values;

        public static IDictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (System.IO.File.Exists(FileName))
                        foreach (var pair in System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(FileName)))
                            values[pair.Key] = pair.Value;
                }
                return values;
            }
        }

        public static void Save()
        {
            // Every value is saved as its ToString text and read back as a string. After Reload, a
            // number or bool stored in Properties comes back as a string, where Xamarin.Forms
            // keeps its type.
            System.IO.File.WriteAllText(FileName, System.Text.Json.JsonSerializer.Serialize(Values.ToDictionary(T => T.Key, T => T.Value == null ? null : T.Value.ToString())));
        }

        /// <summary>Forget the values read, so that the next start reads the file again.</summary>
        public static void Reload() { values = null; }
    }

    /// <summary>The device's main thread: a queue that the host runs until the app's work is done.</summary>
    public static class Device
    {
        private static readonly MainLoop loop = new MainLoop();

        /// <summary>
        /// The action runs only when Device.Run drains the queue on its calling thread, whereas
        /// Xamarin.Forms posts to the platform's UI thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) { loop.Post(T => action(), null); }

        /// <summary>Run an action on the main thread, then its async work and what it posts, until all is done.</summary>
        public static void Run(Action action)
        {
            SynchronizationContext before = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(loop);
            try
            {
                loop.Post(T => action(), null);
                loop.RunUntilIdle();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(before);
            }
        }

        private class MainLoop : SynchronizationContext
        {
            private readonly Queue<Tuple<SendOrPostCallback, object>> queue = new Queue<Tuple<SendOrPostCallback, object>>();
            private int operations;

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (queue) { queue.Enqueue(Tuple.Create(d, state)); Monitor.PulseAll(queue); }
            }

            public override void Send(SendOrPostCallback d, object state) { d(state); }
            public override void OperationStarted() { Interlocked.Increment(ref operations); }
            public override void OperationCompleted() { lock (queue) { Interlocked.Decrement(ref operations); Monitor.PulseAll(queue); } }

            public void RunUntilIdle()
            {
                // Waiting for pending async operations ends 60 seconds after the run starts; from
                // then on the loop returns as soon as the queue is empty, even while operations
                // are still pending.
                DateTime end = DateTime.UtcNow.AddSeconds(60);
                while (true)
                {
                    Tuple<SendOrPostCallback, object> work;
                    lock (queue)
                    {
                        while (queue.Count == 0 && operations > 0 && DateTime.UtcNow < end)
                            Monitor.Wait(queue, 100);
                        if (queue.Count == 0) return;
                        work = queue.Dequeue();
                    }
                    work.Item1(work.Item2);
                }
            }
        }
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions compilationOptions) { CompilationOptions = compilationOptions; }
        public XamlCompilationOptions CompilationOptions { get; set; }
    }
}
