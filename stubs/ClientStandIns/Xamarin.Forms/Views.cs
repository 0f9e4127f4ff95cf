// Stand-in for Xamarin.Forms: views (Label, Entry, Button, Image, Picker, BoxView, ProgressBar), gesture recognizers and Command.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Of<Label, string>(nameof(Text));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Of<Label, Color>(nameof(TextColor), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Of<Label, double>(nameof(FontSize), 14d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Of<Label, string>(nameof(FontFamily));
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Of<Label, FontAttributes>(nameof(FontAttributes));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Of<Label, TextAlignment>(nameof(HorizontalTextAlignment));
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Of<Label, TextAlignment>(nameof(VerticalTextAlignment));
        public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Of<Label, LineBreakMode>(nameof(LineBreakMode), LineBreakMode.WordWrap);
        public static readonly BindableProperty TextDecorationsProperty = BindableProperty.Of<Label, TextDecorations>(nameof(TextDecorations));
        public static readonly BindableProperty PaddingProperty = BindableProperty.Of<Label, Thickness>(nameof(Padding));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public LineBreakMode LineBreakMode { get => (LineBreakMode)GetValue(LineBreakModeProperty); set => SetValue(LineBreakModeProperty, value); }
        public TextDecorations TextDecorations { get => (TextDecorations)GetValue(TextDecorationsProperty); set => SetValue(TextDecorationsProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }

    public class Entry : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Of<Entry, string>(nameof(Text), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Of<Entry, string>(nameof(Placeholder));
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Of<Entry, Color>(nameof(PlaceholderColor), Color.Default);
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Of<Entry, bool>(nameof(IsPassword));
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Of<Entry, Keyboard>(nameof(Keyboard), Keyboard.Default);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Of<Entry, Color>(nameof(TextColor), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Of<Entry, double>(nameof(FontSize), 14d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Of<Entry, string>(nameof(FontFamily));
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Of<Entry, FontAttributes>(nameof(FontAttributes));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Color PlaceholderColor { get => (Color)GetValue(PlaceholderColorProperty); set => SetValue(PlaceholderColorProperty, value); }
        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Of<Button, string>(nameof(Text));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Of<Button, Color>(nameof(TextColor), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Of<Button, double>(nameof(FontSize), 14d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Of<Button, string>(nameof(FontFamily));
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Of<Button, Color>(nameof(BorderColor), Color.Default);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Of<Button, double>(nameof(BorderWidth), -1d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Of<Button, int>(nameof(CornerRadius), -1);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Of<Button, Thickness>(nameof(Padding));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Of<Button, object>(nameof(CommandParameter), null, BindingMode.OneWay,
            (b, o, n) => ((Button)b).CanExecuteChanged(null, EventArgs.Empty));
        public static readonly BindableProperty CommandProperty = BindableProperty.Of<Button, ICommand>(nameof(Command), null, BindingMode.OneWay,
            (b, o, n) => ((Button)b).CommandChanged((ICommand)o, (ICommand)n));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event EventHandler Clicked;

        void CommandChanged(ICommand old, ICommand now)
        {
            if (old != null) old.CanExecuteChanged -= CanExecuteChanged;
            if (now != null) now.CanExecuteChanged += CanExecuteChanged;
            CanExecuteChanged(null, EventArgs.Empty);
        }

        void CanExecuteChanged(object sender, EventArgs e) => IsEnabled = Command?.CanExecute(CommandParameter) ?? true;

        // Host side: the user tapped the button.
        public void SendClicked()
        {
            if (!IsEnabled) return;
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Of<Image, ImageSource>(nameof(Source));
        public static readonly BindableProperty AspectProperty = BindableProperty.Of<Image, Aspect>(nameof(Aspect));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
    }

    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Of<BoxView, Color>(nameof(Color), Color.Default);
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class ProgressBar : View
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Of<ProgressBar, double>(nameof(Progress));
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
    }

    public class Picker : View
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Of<Picker, string>(nameof(Title));
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Of<Picker, Color>(nameof(TitleColor), Color.Default);
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Of<Picker, IList>(nameof(ItemsSource), null, BindingMode.OneWay,
            (b, o, n) => ((Picker)b).ItemsSourceChanged((IList)o, (IList)n));
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay,
            (b, v) => (int)v >= -1, (b, o, n) => ((Picker)b).IndexChanged());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Of<Picker, object>(nameof(SelectedItem), null, BindingMode.TwoWay,
            (b, o, n) => ((Picker)b).ItemChanged(n));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Color TitleColor { get => (Color)GetValue(TitleColorProperty); set => SetValue(TitleColorProperty, value); }
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        IList Items => ItemsSource ?? Array.Empty<object>();

        void ItemsSourceChanged(IList old, IList now)
        {
            if (old is INotifyCollectionChanged o) o.CollectionChanged -= OnCollectionChanged;
            if (now is INotifyCollectionChanged n) n.CollectionChanged += OnCollectionChanged;
            OnCollectionChanged(null, null);
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var i = SelectedItem == null ? -1 : Items.IndexOf(SelectedItem);
            if (i < 0) i = Math.Min(SelectedIndex, Items.Count - 1);
            if (i != SelectedIndex) SelectedIndex = i;
            else if (i >= 0) SelectedItem = Items[i];
        }

        void IndexChanged()
        {
            var i = SelectedIndex;
            SelectedItem = i >= 0 && i < Items.Count ? Items[i] : null;
        }

        void ItemChanged(object item) => SelectedIndex = item == null ? -1 : Items.IndexOf(item);
    }

    public interface IGestureRecognizer { }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Of<TapGestureRecognizer, ICommand>(nameof(Command));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Of<TapGestureRecognizer, object>(nameof(CommandParameter));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event EventHandler Tapped;

        // Host side: the user tapped the view this recognizer is attached to.
        public void SendTapped(View sender)
        {
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
            Tapped?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class SwipedEventArgs : EventArgs
    {
        public SwipedEventArgs(SwipeDirection direction) { Direction = direction; }
        public SwipeDirection Direction { get; }
    }

    public sealed class SwipeGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty DirectionProperty = BindableProperty.Of<SwipeGestureRecognizer, SwipeDirection>(nameof(Direction));
        public SwipeDirection Direction { get => (SwipeDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
        public event EventHandler<SwipedEventArgs> Swiped;

        // Host side: the user swiped over the view in this direction.
        public void SendSwiped(View sender, SwipeDirection direction)
        {
            if ((Direction & direction) != 0) Swiped?.Invoke(sender, new SwipedEventArgs(direction));
        }
    }

    public class Command : ICommand
    {
        readonly Action<object> _execute;
        readonly Func<object, bool> _canExecute;

        public Command(Action execute) : this(_ => execute()) { }
        public Command(Action execute, Func<bool> canExecute) : this(_ => execute(), _ => canExecute()) { }
        public Command(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) => _canExecute?.Invoke(parameter) ?? true;
        public void Execute(object parameter) => _execute(parameter);
    }

    public sealed class Command<T> : Command
    {
        public Command(Action<T> execute) : base(o => execute(Cast(o))) { }
        public Command(Action<T> execute, Func<T, bool> canExecute) : base(o => execute(Cast(o)), o => canExecute(Cast(o))) { }
        static T Cast(object o) => o is T t ? t : (T)ValueConverter.Convert(o, typeof(T));
    }
}
