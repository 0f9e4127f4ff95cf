// Stand-in for Xamarin.Forms: the element tree (Element, VisualElement, View, Layout, ContentView) with BindingContext inheritance and name scopes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms
{
    public abstract class Element : BindableObject
    {
        readonly List<Element> _children = new List<Element>();
        readonly List<Element> _owned = new List<Element>();
        Element _parent;
        internal Dictionary<string, object> NameScope;

        protected Element() { LogicalChildren = _children.AsReadOnly(); }

        public ReadOnlyCollection<Element> LogicalChildren { get; }

        public Element Parent
        {
            get => _parent;
            set
            {
                if (_parent == value) return;
                _parent = value;
                if (value != null) SetInheritedBindingContext(this, value.BindingContext);
                OnParentSet();
            }
        }

        protected virtual void OnParentSet() { }

        internal void AddLogical(Element child, int index = -1)
        {
            if (child == null) return;
            lock (_children) { if (index < 0) _children.Add(child); else _children.Insert(index, child); }
            child.Parent = this;
        }

        internal void RemoveLogical(Element child)
        {
            if (child == null) return;
            lock (_children) _children.Remove(child);
            if (child.Parent == this) child.Parent = null;
        }

        // Elements that take this one's BindingContext without being logical children (gesture recognizers, title views).
        internal void Own(Element child)
        {
            if (child == null) return;
            lock (_owned) _owned.Add(child);
            child.Parent = this;
        }

        internal void Disown(Element child)
        {
            if (child == null) return;
            lock (_owned) _owned.Remove(child);
            if (child.Parent == this) child.Parent = null;
        }

        protected override void OnBindingContextChanged()
        {
            List<Element> all;
            lock (_children) all = new List<Element>(_children);
            lock (_owned) all.AddRange(_owned);
            foreach (var c in all) SetInheritedBindingContext(c, BindingContext);
            base.OnBindingContextChanged();
        }

    }

    // A collection whose items join (and leave) the element that holds it.
    sealed class OwnedCollection<T> : ObservableCollection<T> where T : class
    {
        readonly Action<T, int> _added;
        readonly Action<T> _removed;

        internal OwnedCollection(Action<T, int> added, Action<T> removed) { _added = added; _removed = removed; }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); _added(item, index); }
        protected override void RemoveItem(int index) { var old = this[index]; base.RemoveItem(index); _removed(old); }
        protected override void SetItem(int index, T item) { var old = this[index]; base.SetItem(index, item); _removed(old); _added(item, index); }
        protected override void ClearItems() { var old = this.ToList(); base.ClearItems(); old.ForEach(_removed); }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e.NameScope != null) return e.NameScope.TryGetValue(name, out var v) && v is T t ? t : default;
            return default;
        }
    }

    interface IResourcesProvider { ResourceDictionary Resources { get; set; } bool IsResourcesCreated { get; } }

    public class VisualElement : Element, IResourcesProvider, IAnimatable
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Of<VisualElement, bool>(nameof(IsVisible), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Of<VisualElement, bool>(nameof(IsEnabled), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Of<VisualElement, double>(nameof(Opacity), 1d);
        public static readonly BindableProperty ScaleProperty = BindableProperty.Of<VisualElement, double>(nameof(Scale), 1d);
        public static readonly BindableProperty TranslationXProperty = BindableProperty.Of<VisualElement, double>(nameof(TranslationX));
        public static readonly BindableProperty TranslationYProperty = BindableProperty.Of<VisualElement, double>(nameof(TranslationY));
        public static readonly BindableProperty RotationYProperty = BindableProperty.Of<VisualElement, double>(nameof(RotationY));
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Of<VisualElement, double>(nameof(WidthRequest), -1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Of<VisualElement, double>(nameof(HeightRequest), -1d);
        public static readonly BindableProperty MinimumWidthRequestProperty = BindableProperty.Of<VisualElement, double>(nameof(MinimumWidthRequest), -1d);
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Of<VisualElement, double>(nameof(MinimumHeightRequest), -1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Of<VisualElement, Color>(nameof(BackgroundColor), Color.Default);
        public static readonly BindableProperty StyleProperty = BindableProperty.Of<VisualElement, Style>(nameof(Style));
        public static readonly BindableProperty IsFocusedProperty = BindableProperty.Of<VisualElement, bool>(nameof(IsFocused));
        public static readonly BindableProperty XProperty = BindableProperty.Of<VisualElement, double>(nameof(X));
        public static readonly BindableProperty YProperty = BindableProperty.Of<VisualElement, double>(nameof(Y));
        public static readonly BindableProperty WidthProperty = BindableProperty.Of<VisualElement, double>(nameof(Width));
        public static readonly BindableProperty HeightProperty = BindableProperty.Of<VisualElement, double>(nameof(Height));

        ResourceDictionary _resources;
        internal readonly NavigationProxy NavigationProxy = new NavigationProxy();

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public double Scale { get => (double)GetValue(ScaleProperty); set => SetValue(ScaleProperty, value); }
        public double TranslationX { get => (double)GetValue(TranslationXProperty); set => SetValue(TranslationXProperty, value); }
        public double TranslationY { get => (double)GetValue(TranslationYProperty); set => SetValue(TranslationYProperty, value); }
        public double RotationY { get => (double)GetValue(RotationYProperty); set => SetValue(RotationYProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double MinimumWidthRequest { get => (double)GetValue(MinimumWidthRequestProperty); set => SetValue(MinimumWidthRequestProperty, value); }
        public double MinimumHeightRequest { get => (double)GetValue(MinimumHeightRequestProperty); set => SetValue(MinimumHeightRequestProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }
        public bool IsFocused => (bool)GetValue(IsFocusedProperty);
        public double X => (double)GetValue(XProperty);
        public double Y => (double)GetValue(YProperty);
        public double Width => (double)GetValue(WidthProperty);
        public double Height => (double)GetValue(HeightProperty);

        public ResourceDictionary Resources { get => _resources ?? (_resources = new ResourceDictionary()); set => _resources = value; }
        bool IResourcesProvider.IsResourcesCreated => _resources != null;

        public INavigation Navigation => NavigationProxy;

        // Host side: the renderer places the element (also what LayoutTo ends with).
        public void Layout(Rectangle bounds)
        {
            SetValue(XProperty, bounds.X); SetValue(YProperty, bounds.Y);
            SetValue(WidthProperty, bounds.Width); SetValue(HeightProperty, bounds.Height);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (!(this is NavigationPage)) NavigationProxy.Inner = (Parent as VisualElement)?.NavigationProxy;
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Of<View, LayoutOptions>(nameof(HorizontalOptions), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Of<View, LayoutOptions>(nameof(VerticalOptions), LayoutOptions.Fill);
        public static readonly BindableProperty MarginProperty = BindableProperty.Of<View, Thickness>(nameof(Margin));

        public View()
        {
            GestureRecognizers = new OwnedCollection<IGestureRecognizer>((g, i) => Own(g as Element), g => Disown(g as Element));
        }

        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }
        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public IList<IGestureRecognizer> GestureRecognizers { get; }
    }

    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Of<Layout, Thickness>(nameof(Padding));
        public static readonly BindableProperty IsClippedToBoundsProperty = BindableProperty.Of<Layout, bool>(nameof(IsClippedToBounds));

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public bool IsClippedToBounds { get => (bool)GetValue(IsClippedToBoundsProperty); set => SetValue(IsClippedToBoundsProperty, value); }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        protected Layout()
        {
            Children = new OwnedCollection<T>((c, i) => AddLogical(c, i), RemoveLogical);
        }

        public IList<T> Children { get; }
    }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Of<ContentView, View>(nameof(Content), null, BindingMode.OneWay,
            (b, o, n) => { ((Element)b).RemoveLogical(o as Element); ((Element)b).AddLogical(n as Element); });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
