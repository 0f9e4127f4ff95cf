// Stand-in for Xamarin.Forms: Binding and the expression that keeps a bound property and its source in step.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Xamarin.Forms
{
    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, string stringFormat = null, object source = null)
        {
            Path = path; Mode = mode; StringFormat = stringFormat; Source = source;
        }

        public string Path { get; set; } = ".";
        public object Source { get; set; }
    }

    sealed class BindingExpression
    {
        readonly BindableObject _target;
        readonly BindableProperty _property;
        internal readonly Binding Binding;
        readonly List<(INotifyPropertyChanged, PropertyChangedEventHandler)> _subs = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        object _leafOwner;
        PropertyInfo _leafProperty;

        internal BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            _target = target; _property = property; Binding = binding;
        }

        BindingMode Mode => Binding.Mode == BindingMode.Default ? _property.DefaultBindingMode : Binding.Mode;

        string[] Parts => string.IsNullOrWhiteSpace(Binding.Path) || Binding.Path.Trim() == "." ? new string[0] : Binding.Path.Trim().Split('.');

        internal void Apply()
        {
            object current;
            bool ok;
            lock (_subs)
            {
                Detach();
                current = Binding.Source ?? _target.BindingContext;
                ok = current != null;
                var parts = Parts;
                for (int i = 0; ok && i < parts.Length; i++)
                {
                    var name = parts[i].Trim();
                    if (Mode != BindingMode.OneTime && current is INotifyPropertyChanged npc)
                    {
                        PropertyChangedEventHandler h = (s, e) => { if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) Apply(); };
                        npc.PropertyChanged += h;
                        _subs.Add((npc, h));
                    }
                    var pi = current.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    if (pi == null) { ok = false; break; }
                    if (i == parts.Length - 1) { _leafOwner = current; _leafProperty = pi; }
                    current = pi.GetValue(current);
                    ok = current != null || i == parts.Length - 1;
                }
            }
            if (Mode == BindingMode.OneWayToSource) { PushToSource(_target.GetValue(_property)); return; }
            object value = ok ? current : _property.DefaultValue;
            if (ok && Binding.StringFormat != null) value = string.Format(Binding.StringFormat, value);
            try { _target.SetValue(_property, value, false); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException) { }
        }

        internal void PushToSource(object value)
        {
            var mode = Mode;
            if ((mode != BindingMode.TwoWay && mode != BindingMode.OneWayToSource) || _leafProperty == null || !_leafProperty.CanWrite) return;
            try { value = ValueConverter.Convert(value, _leafProperty.PropertyType); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException) { return; }
            if (!Equals(_leafProperty.GetValue(_leafOwner), value)) _leafProperty.SetValue(_leafOwner, value);
        }

        internal void Detach()
        {
            lock (_subs)
            {
                foreach (var (o, h) in _subs) o.PropertyChanged -= h;
                _subs.Clear();
                _leafOwner = null; _leafProperty = null;
            }
        }
    }
}
