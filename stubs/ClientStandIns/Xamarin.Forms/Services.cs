// Stand-in for Xamarin.Forms: MessagingCenter, DependencyService, Device, animations, and Forms (the host's Init and start).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public static class MessagingCenter
    {
        sealed class Subscription { public object Subscriber, Source; public Delegate Callback; }

        static readonly Dictionary<(string, Type, Type), List<Subscription>> Subscriptions = new Dictionary<(string, Type, Type), List<Subscription>>();

        public static void Send<TSender>(TSender sender, string message) where TSender : class
            => Deliver((message, typeof(TSender), null), sender, cb => ((Action<TSender>)cb)(sender));
        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
            => Deliver((message, typeof(TSender), typeof(TArgs)), sender, cb => ((Action<TSender, TArgs>)cb)(sender, args));

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
            => Add((message, typeof(TSender), null), subscriber, callback, source);
        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
            => Add((message, typeof(TSender), typeof(TArgs)), subscriber, callback, source);

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
            => Remove((message, typeof(TSender), null), subscriber);
        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
            => Remove((message, typeof(TSender), typeof(TArgs)), subscriber);

        static void Add((string, Type, Type) key, object subscriber, Delegate callback, object source)
        {
            if (subscriber == null) throw new ArgumentNullException(nameof(subscriber));
            lock (Subscriptions)
            {
                if (!Subscriptions.TryGetValue(key, out var list)) Subscriptions[key] = list = new List<Subscription>();
                list.Add(new Subscription { Subscriber = subscriber, Source = source, Callback = callback });
            }
        }

        static void Remove((string, Type, Type) key, object subscriber)
        {
            lock (Subscriptions) if (Subscriptions.TryGetValue(key, out var list)) list.RemoveAll(s => s.Subscriber == subscriber);
        }

        static void Deliver((string, Type, Type) key, object sender, Action<Delegate> invoke)
        {
            List<Subscription> list;
            lock (Subscriptions) list = Subscriptions.TryGetValue(key, out var l) ? l.ToList() : new List<Subscription>();
            foreach (var s in list)
            {
                lock (Subscriptions) if (!Subscriptions[key].Contains(s)) continue;
                if (s.Source == null || s.Source == sender) invoke(s.Callback);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType) { Implementor = implementorType; }
        public Type Implementor { get; }
    }

    public static class DependencyService
    {
        static readonly List<Type> Types = new List<Type>();
        static readonly Dictionary<Type, Type> Map = new Dictionary<Type, Type>();
        static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();

        public static void Register<T>() where T : class { lock (Types) Types.Add(typeof(T)); }
        public static void Register<T, TImpl>() where T : class where TImpl : class, T { lock (Types) Map[typeof(T)] = typeof(TImpl); }

        public static T Get<T>() where T : class
        {
            lock (Types)
            {
                if (Instances.TryGetValue(typeof(T), out var o)) return (T)o;
                var impl = Map.TryGetValue(typeof(T), out var m) ? m : Types.LastOrDefault(t => typeof(T).IsAssignableFrom(t));
                if (impl == null) return null;
                var instance = (T)Activator.CreateInstance(impl);
                Instances[typeof(T)] = instance;
                return instance;
            }
        }

        internal static void Scan(Assembly assembly)
        {
            foreach (var a in assembly.GetCustomAttributes<DependencyAttribute>())
                lock (Types) if (!Types.Contains(a.Implementor)) Types.Add(a.Implementor);
        }
    }

    public static class Device
    {
        public const string Android = "Android";
        public const string iOS = "iOS";

        // Host side: every URI the app asked the platform to open, oldest first.
        public static readonly List<Uri> OpenedUris = new List<Uri>();

        public static string RuntimePlatform => Android;
        public static void BeginInvokeOnMainThread(Action action) => action();
        public static void OpenUri(Uri uri) { lock (OpenedUris) OpenedUris.Add(uri); }

        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: case NamedSize.Subtitle: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }
    }

    public interface IAnimatable { }

    // Animations run at once: the element takes the end value and the task completes (not cancelled).
    public static class ViewExtensions
    {
        static readonly Task<bool> Done = Task.FromResult(false);

        public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250, Easing easing = null) { view.Scale = scale; return Done; }
        public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250, Easing easing = null) { view.Opacity = opacity; return Done; }
        public static Task<bool> RotateYTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null) { view.RotationY = rotation; return Done; }
        public static Task<bool> LayoutTo(this VisualElement view, Rectangle bounds, uint length = 250, Easing easing = null) { view.Layout(bounds); return Done; }

        public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250, Easing easing = null)
        {
            view.TranslationX = x; view.TranslationY = y;
            return Done;
        }
    }

    public static class AnimationExtensions
    {
        public static void Animate<T>(this IAnimatable self, string name, Func<double, T> transform, Action<T> callback, uint rate = 16,
            uint length = 250, Easing easing = null, Action<T, bool> finished = null, Func<bool> repeat = null)
        {
            var end = transform(1);
            callback(end);
            finished?.Invoke(end, false);
        }
    }

    public static class Forms
    {
        // Host side: what the platform project does first: registers the [assembly: Dependency] types of these assemblies.
        public static void Init(params Assembly[] assemblies)
        {
            foreach (var a in assemblies.Append(typeof(Forms).Assembly)) DependencyService.Scan(a);
        }

        // Host side: starts the app: it becomes the current one, gets OnStart, and its main page appears.
        public static void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
        }
    }
}
