// Stand-in for Xamarin.Forms: ListView with its cells (one per item, made from the ItemTemplate), ViewCell and DataTemplate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class DataTemplate
    {
        readonly Func<object> _load;
        public DataTemplate() { }
        public DataTemplate(Func<object> loadTemplate) { _load = loadTemplate; }
        public object CreateContent() => _load?.Invoke();
    }

    public abstract class Cell : Element { }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View _view;
        public View View { get => _view; set { RemoveLogical(_view); _view = value; AddLogical(value); } }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem) { SelectedItem = selectedItem; }
        public object SelectedItem { get; }
    }

    public abstract class ItemsView<TVisual> : View where TVisual : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Of<ItemsView<TVisual>, IEnumerable>(nameof(ItemsSource), null, BindingMode.OneWay,
            (b, o, n) => ((ItemsView<TVisual>)b).SourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Of<ItemsView<TVisual>, DataTemplate>(nameof(ItemTemplate), null, BindingMode.OneWay,
            (b, o, n) => ((ItemsView<TVisual>)b).Rebuild());

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        void SourceChanged(IEnumerable old, IEnumerable now)
        {
            if (old is INotifyCollectionChanged o) o.CollectionChanged -= OnCollectionChanged;
            if (now is INotifyCollectionChanged n) n.CollectionChanged += OnCollectionChanged;
            Rebuild();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        // The cells shown: one per item, its BindingContext the item.
        void Rebuild()
        {
            foreach (var c in LogicalChildren.ToList()) RemoveLogical(c);
            if (ItemsSource == null || ItemTemplate == null) return;
            foreach (var item in ItemsSource.Cast<object>().ToList())
                if (ItemTemplate.CreateContent() is TVisual cell && cell is Element e)
                {
                    cell.BindingContext = item;
                    AddLogical(e);
                }
        }
    }

    public class ListView : ItemsView<Cell>
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Of<ListView, object>(nameof(SelectedItem), null, BindingMode.TwoWay,
            (b, o, n) => ((ListView)b).ItemSelected?.Invoke(b, new SelectedItemChangedEventArgs(n)));
        public static readonly BindableProperty HasUnevenRowsProperty = BindableProperty.Of<ListView, bool>(nameof(HasUnevenRows));
        public static readonly BindableProperty IsPullToRefreshEnabledProperty = BindableProperty.Of<ListView, bool>(nameof(IsPullToRefreshEnabled));
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Of<ListView, bool>(nameof(IsRefreshing), false, BindingMode.TwoWay);
        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Of<ListView, ICommand>(nameof(RefreshCommand));

        public ListView() { }
        public ListView(ListViewCachingStrategy cachingStrategy) { CachingStrategy = cachingStrategy; }

        public ListViewCachingStrategy CachingStrategy { get; }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public bool HasUnevenRows { get => (bool)GetValue(HasUnevenRowsProperty); set => SetValue(HasUnevenRowsProperty, value); }
        public bool IsPullToRefreshEnabled { get => (bool)GetValue(IsPullToRefreshEnabledProperty); set => SetValue(IsPullToRefreshEnabledProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public ICommand RefreshCommand { get => (ICommand)GetValue(RefreshCommandProperty); set => SetValue(RefreshCommandProperty, value); }
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
    }
}
