// Stand-in for Xamarin.Forms: the type converters that bindings and XAML use (text to colours, thickness, layout options, grid lengths, image sources, enums, numbers, font sizes).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Xamarin.Forms
{
    static class ValueConverter
    {
        internal static object Convert(object value, Type type)
        {
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null) return type.IsValueType && u == type ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value) || u.IsInstanceOfType(value)) return value;
            if (u == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is string s) return FromString(s.Trim(), u);
            if (u.IsEnum) return Enum.ToObject(u, value);
            var op = u.GetMethod("op_Implicit", new[] { value.GetType() });
            if (op != null && op.ReturnType == u) return op.Invoke(null, new[] { value });
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return System.Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
            throw new InvalidCastException($"Cannot convert {value.GetType()} to {type}");
        }

        static object FromString(string s, Type type)
        {
            if (type == typeof(object)) return s;
            if (type == typeof(double) && !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _)
                && Enum.TryParse<NamedSize>(s, out var named))
                return Device.GetNamedSize(named, null);
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (type == typeof(Color)) return Color.Parse(s);
            if (type == typeof(Thickness)) return Thickness.Parse(s);
            if (type == typeof(GridLength)) return GridLength.Parse(s);
            if (type == typeof(Rectangle)) return Rectangle.Parse(s);
            if (type == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (type == typeof(ImageSource)) return ImageSource.FromFile(s);
            if (type == typeof(LayoutOptions) || type == typeof(Keyboard))
            {
                var m = (MemberInfo)type.GetField(s, BindingFlags.Public | BindingFlags.Static) ?? type.GetProperty(s, BindingFlags.Public | BindingFlags.Static);
                if (m == null) throw new FormatException($"Cannot convert \"{s}\" into {type}");
                return m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null);
            }
            if (type == typeof(bool)) return bool.Parse(s);
            if (typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(s);
        }
    }
}
