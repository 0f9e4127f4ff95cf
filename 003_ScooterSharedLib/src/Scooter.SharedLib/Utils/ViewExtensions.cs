using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Scooter.SharedLib.Utils
{
    public static class ViewExtensions
    {
        public static Task<bool> ColorTo(this VisualElement self, Color fromColor, Color toColor, Action<Color> callback, uint length = 250, Easing easing = null)
        {
            Color Transform(double t) => Color.FromRgba(
                fromColor.R + t * (toColor.R - fromColor.R),
                fromColor.G + t * (toColor.G - fromColor.G),
                fromColor.B + t * (toColor.B - fromColor.B),
                fromColor.A + t * (toColor.A - fromColor.A));

            var finished = new TaskCompletionSource<bool>();
            self.Animate("ColorTo", Transform, callback, 16, length, easing ?? Easing.Linear, (color, cancelled) => finished.SetResult(cancelled));
            return finished.Task;
        }
    }
}
