using System;
using System.Linq;
using Xamarin.Forms;

namespace AdminDormeLio.Linux
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Start(args.FirstOrDefault());
            Console.Write(Describe(App.GetMainPage()));
            return 0;
        }

        // What the platform project does on the phone: initialise Forms with this assembly's platform code, create the app and start it.
        public static App Start(string openAppByDeviceNumber)
        {
            Forms.Init(typeof(Program).Assembly);
            var app = new App(null, openAppByDeviceNumber);
            Forms.LoadApplication(app);
            return app;
        }

        public static string Describe(MasterDetailPage mainPage)
        {
            var page = (mainPage.Detail as NavigationPage)?.CurrentPage ?? mainPage.Detail;
            var text = $"Page: {page?.GetType().Name}{Environment.NewLine}";
            text += string.Concat(Texts(page).Select(t => "  " + t + Environment.NewLine));
            text += "Menu:" + Environment.NewLine;
            text += string.Concat(Texts(mainPage.Master).Select(t => "  " + t + Environment.NewLine));
            return text;
        }

        private static System.Collections.Generic.IEnumerable<string> Texts(Element element)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                yield break;
            switch (element)
            {
                case Label label when !string.IsNullOrWhiteSpace(label.Text):
                    yield return label.Text;
                    break;
                case Button button when !string.IsNullOrWhiteSpace(button.Text):
                    yield return $"[{button.Text}]";
                    break;
                case Entry entry:
                    yield return $"<{entry.Placeholder}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}>";
                    break;
                case Picker picker:
                    yield return $"<{picker.Title}: {picker.SelectedItem}>";
                    break;
            }
            foreach (var child in element.LogicalChildren)
                foreach (var text in Texts(child))
                    yield return text;
        }
    }
}
