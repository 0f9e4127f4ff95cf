// Stand-in for Xamarin.Forms.Xaml: the run-time XAML loader (LoadFromXaml) that builds the element tree of the embedded XAML onto the instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var name = callingType.FullName + ".xaml";
            using (var stream = callingType.Assembly.GetManifestResourceStream(name))
            {
                if (stream == null) throw new InvalidOperationException($"No embedded XAML resource {name} in {callingType.Assembly.GetName().Name}");
                new XamlLoader(view, callingType).Load(XDocument.Load(stream, LoadOptions.SetLineInfo).Root);
            }
            return view;
        }
    }

    sealed class XamlLoader
    {
        const string X = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string Forms = "http://xamarin.com/schemas/2014/forms";
        static readonly string[] Ignored = { "http://xamarin.com/schemas/2014/forms/design", "http://schemas.openxmlformats.org/markup-compatibility/2006" };
        static readonly Dictionary<string, Type> XTypes = new Dictionary<string, Type>
        {
            ["String"] = typeof(string), ["Double"] = typeof(double), ["Int32"] = typeof(int), ["Boolean"] = typeof(bool), ["Object"] = typeof(object),
        };

        readonly object _root;
        readonly Type _rootType;
        readonly Dictionary<string, object> _names = new Dictionary<string, object>();

        internal XamlLoader(object root, Type rootType) { _root = root; _rootType = rootType; }

        internal void Load(XElement element)
        {
            if (_root is Element e) e.NameScope = _names;
            Fill(_root, element, new List<object>(), new HashSet<string>());
        }

        static Exception Fail(XObject node, string message)
        {
            var li = (IXmlLineInfo)node;
            return new InvalidOperationException($"XAML ({li.LineNumber},{li.LinePosition}): {message}");
        }

        // ---- types ----

        Type ResolveType(XName name, XObject node)
        {
            var ns = name.NamespaceName;
            var local = name.LocalName;
            if (ns == X && XTypes.TryGetValue(local, out var xt)) return xt;
            if (ns == Forms) return typeof(Element).Assembly.GetType("Xamarin.Forms." + local) ?? throw Fail(node, $"Unknown type {local}");
            if (!ns.StartsWith("clr-namespace:")) throw Fail(node, $"Unknown XML namespace {ns}");
            var parts = ns.Substring(14).Split(';');
            var full = parts[0].Trim() + "." + local;
            var asmName = parts.Skip(1).Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("assembly="))?.Substring(9);
            foreach (var a in Assemblies(asmName))
            {
                var t = a.GetType(full);
                if (t != null) return t;
            }
            throw Fail(node, $"Unknown type {full}");
        }

        IEnumerable<Assembly> Assemblies(string named)
        {
            if (named != null)
            {
                Assembly a = null;
                try { a = Assembly.Load(new AssemblyName(named)); } catch (Exception) { }
                if (a != null) yield return a;
            }
            yield return _rootType.Assembly;
            foreach (var r in _rootType.Assembly.GetReferencedAssemblies())
            {
                Assembly a = null;
                try { a = Assembly.Load(r); } catch (Exception) { }
                if (a != null) yield return a;
            }
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) yield return a;
        }

        Type ResolveTypeName(string name, XElement context)
        {
            var i = name.IndexOf(':');
            var ns = i < 0 ? context.GetDefaultNamespace() : context.GetNamespaceOfPrefix(name.Substring(0, i));
            if (ns == null) throw Fail(context, $"Unknown prefix in {name}");
            return ResolveType(ns + name.Substring(i + 1), context);
        }

        static BindableProperty FindProperty(Type owner, string name)
            => owner.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;

        static PropertyInfo ClrProperty(Type type, string name)
            => type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == name);

        // ---- elements ----

        object Create(XElement e, List<object> parents)
        {
            if (e.Name == XName.Get("OnPlatform", Forms)) return OnPlatform(e, parents);
            var type = ResolveType(e.Name, e);
            if (type == typeof(DataTemplate)) return Template(e, parents);
            if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value) && (type.IsValueType || type == typeof(string)))
                return ValueConverter.Convert(e.Value.Trim(), type);

            var consumed = new HashSet<string>();
            var attrs = Attributes(e).ToList();
            var ctor = type.GetConstructors().Where(c => c.GetParameters().Length > 0)
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => attrs.Any(a => string.Equals(a.Name.LocalName, p.Name, StringComparison.OrdinalIgnoreCase))));
            object obj;
            if (ctor != null)
            {
                var args = ctor.GetParameters().Select(p =>
                {
                    var a = attrs.First(x => string.Equals(x.Name.LocalName, p.Name, StringComparison.OrdinalIgnoreCase));
                    consumed.Add(a.Name.LocalName);
                    return Value(a.Value, p.ParameterType, e, parents);
                }).ToArray();
                obj = ctor.Invoke(args);
            }
            else obj = Activator.CreateInstance(type);
            Fill(obj, e, parents, consumed);
            return obj;
        }

        static IEnumerable<XAttribute> Attributes(XElement e)
            => e.Attributes().Where(a => !a.IsNamespaceDeclaration && !Ignored.Contains(a.Name.NamespaceName));

        void Fill(object obj, XElement e, List<object> outer, HashSet<string> consumed)
        {
            var parents = new List<object>(outer) { obj };
            var children = e.Elements().Where(c => !Ignored.Contains(c.Name.NamespaceName)).ToList();
            foreach (var c in children.Where(c => c.Name.LocalName.EndsWith(".Resources")))
                SetPropertyElement(obj, c, parents);

            foreach (var a in Attributes(e).OrderBy(a => a.Name.LocalName == "Property" ? 0 : 1))
            {
                if (consumed.Contains(a.Name.LocalName)) continue;
                if (a.Name.NamespaceName == X)
                {
                    if (a.Name.LocalName == "Name") _names[a.Value] = obj;
                    continue;
                }
                SetAttribute(obj, a, e, parents);
            }

            var content = new List<XElement>();
            foreach (var c in children.Where(c => !c.Name.LocalName.EndsWith(".Resources")))
            {
                if (c.Name.LocalName.Contains('.')) SetPropertyElement(obj, c, parents);
                else content.Add(c);
            }
            if (content.Count == 0) return;
            if (obj is ResourceDictionary rd)
            {
                foreach (var c in content) AddResource(rd, c, parents);
                return;
            }
            var cp = obj.GetType().GetCustomAttribute<ContentPropertyAttribute>(true);
            if (cp == null) throw Fail(e, $"{obj.GetType().Name} takes no content");
            SetProperty(obj, cp.Name, content.Select(c => Create(c, parents)).ToList(), e, parents);
        }

        void AddResource(ResourceDictionary rd, XElement c, List<object> parents)
        {
            var value = Create(c, parents);
            var key = (string)c.Attribute(XName.Get("Key", X));
            if (key != null) rd.Add(key, value);
            else if (value is Style s) rd.Add(s);
            else throw Fail(c, "A resource needs an x:Key");
        }

        void SetPropertyElement(object obj, XElement p, List<object> parents)
        {
            var dot = p.Name.LocalName.LastIndexOf('.');
            var owner = ResolveType(p.Name.Namespace + p.Name.LocalName.Substring(0, dot), p);
            var name = p.Name.LocalName.Substring(dot + 1);
            if (owner.IsInstanceOfType(obj))
            {
                if (obj is IResourcesProvider rp && name == "Resources" && p.Elements().Any(c => ResolveType(c.Name, c) != typeof(ResourceDictionary)))
                {
                    foreach (var c in p.Elements()) AddResource(rp.Resources, c, parents);
                    return;
                }
                SetProperty(obj, name, p.Elements().Select(c => Create(c, parents)).ToList(), p, parents);
                return;
            }
            var bp = FindProperty(owner, name) ?? throw Fail(p, $"No attached property {owner.Name}.{name}");
            ((BindableObject)obj).SetValue(bp, p.Elements().Select(c => Create(c, parents)).Single());
        }

        void SetProperty(object obj, string name, List<object> values, XElement node, List<object> parents)
        {
            var pi = ClrProperty(obj.GetType(), name) ?? throw Fail(node, $"No property {name} on {obj.GetType().Name}");
            if (values.Count == 1 && pi.CanWrite && (values[0] == null || pi.PropertyType.IsInstanceOfType(values[0])))
            {
                var bp = FindProperty(obj.GetType(), name);
                if (bp != null && obj is BindableObject bo) bo.SetValue(bp, values[0]);
                else pi.SetValue(obj, values[0]);
                return;
            }
            if (!(pi.GetValue(obj) is IList list)) throw Fail(node, $"Cannot set {name} on {obj.GetType().Name}");
            foreach (var v in values) list.Add(v);
        }

        void SetAttribute(object obj, XAttribute a, XElement e, List<object> parents)
        {
            var type = obj.GetType();
            var name = a.Name.LocalName;
            var dot = name.LastIndexOf('.');
            if (dot >= 0)
            {
                var ns = a.Name.Namespace == XNamespace.None ? e.GetDefaultNamespace() : a.Name.Namespace;
                var owner = ResolveType(ns + name.Substring(0, dot), a);
                var ap = FindProperty(owner, name.Substring(dot + 1)) ?? throw Fail(a, $"No attached property {name}");
                Assign((BindableObject)obj, ap, Value(a.Value, ap.ReturnType, e, parents));
                return;
            }
            var evt = type.GetEvent(name);
            if (evt != null)
            {
                var m = HandlerMethod(name, a);
                evt.AddEventHandler(obj, Delegate.CreateDelegate(evt.EventHandlerType, _root, m));
                return;
            }
            if ((obj is Setter || obj is Trigger) && name == "Property")
            {
                var target = obj is Trigger t ? t.TargetType : parents.OfType<Style>().LastOrDefault()?.TargetType
                    ?? parents.OfType<TriggerBase>().LastOrDefault()?.TargetType;
                var sp = (target == null ? null : FindProperty(target, a.Value)) ?? throw Fail(a, $"No property {a.Value} on {target?.Name}");
                if (obj is Setter s) s.Property = sp; else ((Trigger)obj).Property = sp;
                return;
            }
            if ((obj is Setter || obj is Trigger) && name == "Value")
            {
                var p = obj is Setter s ? s.Property : ((Trigger)obj).Property;
                var v = IsMarkup(a.Value) ? Value(a.Value, typeof(object), e, parents) : Value(a.Value, p?.ReturnType ?? typeof(object), e, parents);
                if (obj is Setter s2) s2.Value = v; else ((Trigger)obj).Value = v;
                return;
            }
            var bp = FindProperty(type, name);
            if (bp != null && obj is BindableObject bo)
            {
                Assign(bo, bp, Value(a.Value, bp.ReturnType, e, parents));
                return;
            }
            var pi = ClrProperty(type, name);
            if (pi == null || !pi.CanWrite) throw Fail(a, $"No property, bindable property or event {name} on {type.Name}");
            pi.SetValue(obj, Value(a.Value, pi.PropertyType, e, parents));
        }

        static void Assign(BindableObject obj, BindableProperty bp, object value)
        {
            if (value is BindingBase b) obj.SetBinding(bp, b);
            else obj.SetValue(bp, value);
        }

        MethodInfo HandlerMethod(string name, XAttribute a)
        {
            for (var t = _rootType; t != null; t = t.BaseType)
            {
                var m = t.GetMethod(a.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            throw Fail(a, $"No method {a.Value} on {_rootType.Name} for the event {name}");
        }

        object OnPlatform(XElement e, List<object> parents)
        {
            var typeArg = (string)e.Attribute(XName.Get("TypeArguments", X)) ?? throw Fail(e, "OnPlatform needs x:TypeArguments");
            var type = ResolveTypeName(typeArg, e);
            var value = (string)e.Attribute("Android")
                ?? e.Elements(XName.Get("On", Forms)).Where(o => ((string)o.Attribute("Platform") ?? "").Split(',').Any(p => p.Trim() == Device.Android))
                    .Select(o => (string)o.Attribute("Value")).FirstOrDefault();
            return value == null ? ValueConverter.Convert(null, type) : Value(value, type, e, parents);
        }

        DataTemplate Template(XElement e, List<object> parents)
        {
            var content = e.Elements().Single();
            return new DataTemplate(() =>
            {
                var loader = new XamlLoader(_root, _rootType);
                var view = loader.Create(content, parents);
                if (view is Element el) el.NameScope = loader._names;
                return view;
            });
        }

        // ---- values and markup extensions ----

        static bool IsMarkup(string s) => s.StartsWith("{") && !s.StartsWith("{}");

        object Value(string text, Type type, XElement e, List<object> parents)
        {
            if (IsMarkup(text))
            {
                var i = 0;
                return Provide(ParseMarkup(text, ref i, e), e, parents);
            }
            if (text.StartsWith("{}")) text = text.Substring(2);
            if (type == typeof(Type)) return ResolveTypeName(text, e);
            return ValueConverter.Convert(text, type);
        }

        sealed class Markup
        {
            public string Name;
            public readonly List<KeyValuePair<string, object>> Args = new List<KeyValuePair<string, object>>();
        }

        static Markup ParseMarkup(string s, ref int i, XObject node)
        {
            void Skip(ref int j) { while (j < s.Length && char.IsWhiteSpace(s[j])) j++; }
            string Token(ref int j, string stops)
            {
                Skip(ref j);
                if (j < s.Length && (s[j] == '\'' || s[j] == '"'))
                {
                    var q = s[j++];
                    var end = s.IndexOf(q, j);
                    if (end < 0) throw Fail(node, $"Unclosed quote in {s}");
                    var r = s.Substring(j, end - j);
                    j = end + 1;
                    return r;
                }
                var start = j;
                while (j < s.Length && stops.IndexOf(s[j]) < 0) j++;
                return s.Substring(start, j - start).Trim();
            }

            var m = new Markup();
            i++;
            Skip(ref i);
            var n = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '}') i++;
            m.Name = s.Substring(n, i - n);
            while (true)
            {
                Skip(ref i);
                if (i >= s.Length) throw Fail(node, $"Unclosed markup extension {s}");
                if (s[i] == '}') { i++; return m; }
                if (s[i] == ',') { i++; continue; }
                string key = null;
                object value;
                if (s[i] == '{') value = ParseMarkup(s, ref i, node);
                else
                {
                    var t = Token(ref i, "=,}");
                    Skip(ref i);
                    if (i < s.Length && s[i] == '=')
                    {
                        key = t;
                        i++;
                        Skip(ref i);
                        value = i < s.Length && s[i] == '{' ? (object)ParseMarkup(s, ref i, node) : Token(ref i, ",}");
                    }
                    else value = t;
                }
                m.Args.Add(new KeyValuePair<string, object>(key, value));
            }
        }

        object Provide(Markup m, XElement e, List<object> parents)
        {
            object Arg(KeyValuePair<string, object> a) => a.Value is Markup inner ? Provide(inner, e, parents) : a.Value;
            var first = m.Args.Count > 0 ? Arg(m.Args[0]) as string : null;
            switch (m.Name)
            {
                case "Binding":
                    var b = new Binding();
                    foreach (var a in m.Args)
                    {
                        var v = Arg(a);
                        switch (a.Key ?? "Path")
                        {
                            case "Path": b.Path = (string)v; break;
                            case "Mode": b.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), (string)v); break;
                            case "StringFormat": b.StringFormat = (string)v; break;
                            case "Source": b.Source = v; break;
                            default: throw Fail(e, $"Unknown Binding argument {a.Key}");
                        }
                    }
                    return b;
                case "StaticResource":
                    return Lookup(first, e, parents);
                case "x:Static":
                    var dot = first.LastIndexOf('.');
                    var type = ResolveTypeName(first.Substring(0, dot), e);
                    var member = first.Substring(dot + 1);
                    var f = type.GetField(member, BindingFlags.Public | BindingFlags.Static);
                    if (f != null) return f.GetValue(null);
                    var p = type.GetProperty(member, BindingFlags.Public | BindingFlags.Static) ?? throw Fail(e, $"No static member {first}");
                    return p.GetValue(null);
                default:
                    throw Fail(e, $"Unknown markup extension {m.Name}");
            }
        }

        static object Lookup(string key, XElement e, List<object> parents)
        {
            for (var i = parents.Count - 1; i >= 0; i--)
            {
                var rd = parents[i] as ResourceDictionary
                    ?? (parents[i] is IResourcesProvider rp && rp.IsResourcesCreated ? rp.Resources : null);
                if (rd != null && rd.TryGetValue(key, out var v)) return v;
            }
            var app = Application.Current;
            if (app != null && ((IResourcesProvider)app).IsResourcesCreated && app.Resources.TryGetValue(key, out var av)) return av;
            throw Fail(e, $"StaticResource not found for key {key}");
        }
    }
}
