using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Scooter.SharedLib.Controls
{
    public class AnyButton : Button
    {
        private bool _clickIsDisabled;

        public Func<Task<int>> OnClickEvent { get; set; }

        public AnyButton()
        {
            Clicked += async (sender, e) =>
            {
                if (!_clickIsDisabled && OnClickEvent != null)
                    await OnClickEvent();
            };
        }

        public void DisableClick()
        {
            _clickIsDisabled = true;
        }

        public void EnableClick()
        {
            _clickIsDisabled = false;
        }
    }
}
