// Stand-in for Xamarin.Forms: BindableProperty and BindableObject (values, defaults, callbacks, bindings, BindingContext).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public sealed class BindableProperty
    {
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        internal BindingPropertyChangedDelegate Changed;
        internal BindingPropertyChangingDelegate Changing;
        internal ValidateValueDelegate Validate;

        BindableProperty(string name, Type returnType, Type declaringType, object defaultValue, BindingMode mode,
            ValidateValueDelegate validate, BindingPropertyChangedDelegate changed, BindingPropertyChangingDelegate changing)
        {
            PropertyName = name; ReturnType = returnType;
            DefaultValue = defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null);
            DefaultBindingMode = mode == BindingMode.Default ? BindingMode.OneWay : mode;
            Validate = validate; Changed = changed; Changing = changing;
        }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging);

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null)
            => Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging);

        // Compact helper for the stand-in's own properties.
        internal static BindableProperty Of<TOwner, T>(string name, object defaultValue = null, BindingMode mode = BindingMode.OneWay,
            BindingPropertyChangedDelegate changed = null)
            => Create(name, typeof(T), typeof(TOwner), defaultValue, mode, null, changed);
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Of<BindableObject, object>(nameof(BindingContext));

        readonly Dictionary<BindableProperty, object> _values = new Dictionary<BindableProperty, object>();
        readonly Dictionary<BindableProperty, BindingExpression> _bindings = new Dictionary<BindableProperty, BindingExpression>();
        object _context;
        bool _contextSet;

        public event PropertyChangedEventHandler PropertyChanged;

        public object BindingContext
        {
            get => _context;
            set { _contextSet = true; ApplyContext(value); }
        }

        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            if (bindable != null && !bindable._contextSet) bindable.ApplyContext(value);
        }

        void ApplyContext(object value)
        {
            if (ReferenceEquals(_context, value)) return;
            _context = value;
            foreach (var b in new List<BindingExpression>(_bindings.Values)) b.Apply();
            OnPropertyChanged(nameof(BindingContext));
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged() { }

        public object GetValue(BindableProperty property)
        {
            if (property == BindingContextProperty) return _context;
            lock (_values) return _values.TryGetValue(property, out var v) ? v : property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value) => SetValue(property, value, true);

        internal void SetValue(BindableProperty property, object value, bool toSource)
        {
            if (property == BindingContextProperty) { BindingContext = value; return; }
            value = ValueConverter.Convert(value, property.ReturnType);
            if (property.Validate != null && !property.Validate(this, value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            var old = GetValue(property);
            lock (_values)
            {
                if (_values.ContainsKey(property) && Equals(old, value)) return;
                _values[property] = value;
            }
            if (Equals(old, value)) return;
            property.Changing?.Invoke(this, old, value);
            property.Changed?.Invoke(this, old, value);
            OnPropertyChanged(property.PropertyName);
            if (toSource && _bindings.TryGetValue(property, out var b)) b.PushToSource(value);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            RemoveBinding(targetProperty);
            var e = new BindingExpression(this, targetProperty, (Binding)binding);
            _bindings[targetProperty] = e;
            e.Apply();
        }

        public void RemoveBinding(BindableProperty property)
        {
            if (_bindings.TryGetValue(property, out var old)) { old.Detach(); _bindings.Remove(property); }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default, string stringFormat = null)
            => self.SetBinding(targetProperty, new Binding(path, mode, stringFormat));
    }
}
