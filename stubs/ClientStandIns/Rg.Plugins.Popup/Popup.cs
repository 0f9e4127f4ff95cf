// Stand-in for Rg.Plugins.Popup: PopupPage and PopupNavigation (a real stack of popups shown over the app's pages).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        protected virtual bool OnBackgroundClicked() => true;
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Pages;

    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        sealed class PopupStackNavigation : IPopupNavigation
        {
            readonly List<PopupPage> _stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack { get { lock (_stack) return _stack.ToList(); } }

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                lock (_stack)
                {
                    if (_stack.Contains(page)) return Task.FromException(new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again"));
                    _stack.Add(page);
                }
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                PopupPage top;
                lock (_stack)
                {
                    top = _stack.LastOrDefault();
                    if (top == null) return Task.FromException(new IndexOutOfRangeException("No Page in PopupStack"));
                    _stack.Remove(top);
                }
                top.SendDisappearing();
                return Task.CompletedTask;
            }
        }
    }
}
