// Stand-in for Xamarin.Forms: Application, pages (Page, ContentPage, NavigationPage, MasterDetailPage), navigation and the page shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
    }

    // A page's Navigation: forwards to the NavigationPage above it; what is pushed before there is one waits until the page is put in one.
    sealed class NavigationProxy : INavigation
    {
        INavigation _inner;
        readonly List<Page> _pending = new List<Page>();

        internal INavigation Inner
        {
            get => _inner;
            set
            {
                _inner = value;
                if (value == null) return;
                List<Page> pending;
                lock (_pending) { pending = new List<Page>(_pending); _pending.Clear(); }
                foreach (var p in pending) value.PushAsync(p);
            }
        }

        public Task PushAsync(Page page) => PushAsync(page, true);
        public Task PushAsync(Page page, bool animated)
        {
            if (_inner != null) return _inner.PushAsync(page, animated);
            lock (_pending) _pending.Add(page);
            return Task.CompletedTask;
        }
        public Task<Page> PopAsync() => PopAsync(true);
        public Task<Page> PopAsync(bool animated)
        {
            if (_inner != null) return _inner.PopAsync(animated);
            lock (_pending)
            {
                var last = _pending.LastOrDefault();
                if (last != null) _pending.RemoveAt(_pending.Count - 1);
                return Task.FromResult(last);
            }
        }
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Of<Page, string>(nameof(Title));
        public static readonly BindableProperty BackgroundImageSourceProperty = BindableProperty.Of<Page, ImageSource>(nameof(BackgroundImageSource));

        bool _appeared;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ImageSource BackgroundImageSource { get => (ImageSource)GetValue(BackgroundImageSourceProperty); set => SetValue(BackgroundImageSourceProperty, value); }

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => false;

        // The pages a shown container shows with it.
        internal virtual IEnumerable<Page> ShownPages => Enumerable.Empty<Page>();

        public void SendAppearing()
        {
            if (_appeared) return;
            _appeared = true;
            OnAppearing();
            foreach (var p in ShownPages.ToList()) p?.SendAppearing();
        }

        public void SendDisappearing()
        {
            if (!_appeared) return;
            _appeared = false;
            foreach (var p in ShownPages.ToList()) p?.SendDisappearing();
            OnDisappearing();
        }

        internal void Switch(Page old, Page now)
        {
            if (!_appeared || old == now) return;
            old?.SendDisappearing();
            now?.SendAppearing();
        }
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Of<ContentPage, View>(nameof(Content), null, BindingMode.OneWay,
            (b, o, n) => { ((Element)b).RemoveLogical(o as Element); ((Element)b).AddLogical(n as Element); });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class NavigationPage : Page, INavigation
    {
        public static readonly BindableProperty TitleViewProperty = BindableProperty.CreateAttached("TitleView", typeof(View), typeof(NavigationPage), null,
            propertyChanged: (b, o, n) => { ((Element)b).Disown(o as Element); ((Element)b).Own(n as Element); });
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Of<NavigationPage, Color>(nameof(BarBackgroundColor), Color.Default);
        public static readonly BindableProperty BarTextColorProperty = BindableProperty.Of<NavigationPage, Color>(nameof(BarTextColor), Color.Default);

        readonly List<Page> _stack = new List<Page>();

        public NavigationPage() { NavigationProxy.Inner = this; }
        public NavigationPage(Page root) : this() { PushAsync(root); }

        public static void SetTitleView(BindableObject bindable, View value) => bindable.SetValue(TitleViewProperty, value);

        public Color BarBackgroundColor { get => (Color)GetValue(BarBackgroundColorProperty); set => SetValue(BarBackgroundColorProperty, value); }
        public Color BarTextColor { get => (Color)GetValue(BarTextColorProperty); set => SetValue(BarTextColorProperty, value); }

        public Page CurrentPage { get { lock (_stack) return _stack.LastOrDefault(); } }

        internal override IEnumerable<Page> ShownPages => new[] { CurrentPage };

        public Task PushAsync(Page page) => PushAsync(page, true);
        public Task PushAsync(Page page, bool animated)
        {
            var old = CurrentPage;
            lock (_stack) _stack.Add(page);
            AddLogical(page);
            Switch(old, CurrentPage);
            OnPropertyChanged(nameof(CurrentPage));
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => PopAsync(true);
        public Task<Page> PopAsync(bool animated)
        {
            Page popped;
            lock (_stack)
            {
                if (_stack.Count < 2) return Task.FromResult<Page>(null);
                popped = _stack[_stack.Count - 1];
                _stack.RemoveAt(_stack.Count - 1);
            }
            RemoveLogical(popped);
            Switch(popped, CurrentPage);
            OnPropertyChanged(nameof(CurrentPage));
            return Task.FromResult(popped);
        }
    }

    public enum MasterBehavior { Default, SplitOnLandscape, Split, Popover, SplitOnPortrait }

    public class MasterDetailPage : Page
    {
        public static readonly BindableProperty MasterBehaviorProperty = BindableProperty.Of<MasterDetailPage, MasterBehavior>(nameof(MasterBehavior));
        public static readonly BindableProperty IsPresentedProperty = BindableProperty.Of<MasterDetailPage, bool>(nameof(IsPresented));

        Page _master, _detail;

        public Page Master { get => _master; set { var old = _master; _master = value; Replace(old, value); OnPropertyChanged(); } }
        public Page Detail { get => _detail; set { var old = _detail; _detail = value; Replace(old, value); OnPropertyChanged(); } }
        public bool IsPresented { get => (bool)GetValue(IsPresentedProperty); set => SetValue(IsPresentedProperty, value); }
        public MasterBehavior MasterBehavior { get => (MasterBehavior)GetValue(MasterBehaviorProperty); set => SetValue(MasterBehaviorProperty, value); }

        internal override IEnumerable<Page> ShownPages => new[] { _master, _detail };

        void Replace(Page old, Page now)
        {
            if (old == now) return;
            RemoveLogical(old);
            AddLogical(now);
            Switch(old, now);
        }
    }

    public class Application : Element, IResourcesProvider
    {
        ResourceDictionary _resources;
        Page _mainPage;
        bool _started;

        public Application() { Current = this; }

        public static Application Current { get; set; }

        public Page MainPage
        {
            get => _mainPage;
            set
            {
                var old = _mainPage;
                if (old == value) return;
                _mainPage = value;
                RemoveLogical(old);
                AddLogical(value);
                if (_started) { old?.SendDisappearing(); value?.SendAppearing(); }
                OnPropertyChanged();
            }
        }

        public ResourceDictionary Resources { get => _resources ?? (_resources = new ResourceDictionary()); set => _resources = value; }
        bool IResourcesProvider.IsResourcesCreated => _resources != null;

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        internal void SendStart()
        {
            _started = true;
            OnStart();
            MainPage?.SendAppearing();
        }
    }
}
