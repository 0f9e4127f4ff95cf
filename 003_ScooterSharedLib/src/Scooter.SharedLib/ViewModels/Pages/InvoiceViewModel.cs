/*
 * Drives a two-tab invoice screen. It tracks which tab is selected and animates an underline and
 * the tab labels when SelectCommand is run with a tab name. The view passes in the underline
 * BoxView and matching lists of tab layouts and labels. These lists are indexed by the enum's
 * numeric value, so InvoicesData (0) and InvoicesHistory (1) must sit at those positions in both
 * lists.
 */
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.Views.Pages;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class InvoiceViewModel : BaseViewModel
    {
        private enum StackLayoutEnum
        {
            InvoicesData, InvoicesHistory
        }
        private StackLayoutEnum CurrentTab;
        public ICommand SelectCommand { get; private set; }
        private bool _invoicesDataIsSelected;
        public bool InvoicesDataIsSelected { get => _invoicesDataIsSelected;
            set => SetProperty(ref _invoicesDataIsSelected, value);
        }

        private bool _invoicesHistoryIsSelected;
        public bool InvoicesHistoryIsSelected { get => _invoicesHistoryIsSelected;
            set => SetProperty(ref _invoicesHistoryIsSelected, value);
        }

        public string InvoicesDataLabel => "Dane faktury";
        public string InvoicesHistoryLabel => "Faktury";

        public InvoiceViewModel(BoxView UnderLineAnimate, List<StackLayout> StackLayoutsList, List<Label> LabelList)
        {
            CurrentTab = StackLayoutEnum.InvoicesData;
            Title = "Faktury";

            InvoicesDataIsSelected = true;

            // First, the outgoing tab's label is set to gray and both flags are cleared. A name
            // that matches neither case therefore leaves both flags false, and the animation
            // re-targets the tab that was already current.
            SelectCommand = new Command<string>((string selectedTab) =>
            {
                uint length = 500;

                LabelList[(int)CurrentTab].TextColor = (Color)Application.Current.Resources["GrayColor"];
                InvoicesHistoryIsSelected = false;
                InvoicesDataIsSelected = false;

                switch (selectedTab)
                {
                    case "InvoicesData":
                        InvoicesDataIsSelected = true;
                        CurrentTab = StackLayoutEnum.InvoicesData;
                        break;
                    case "InvoicesHistory":
                        InvoicesHistoryIsSelected = true;
                        CurrentTab = StackLayoutEnum.InvoicesHistory;
                        break;
                }

                // Moves the underline to the bottom edge of the chosen tab layout, at X minus its
                // left margin and Y plus its height, over 500 ms with a cubic ease-out. The
                // underline keeps its own width and height.
                UnderLineAnimate.LayoutTo(new Rectangle(StackLayoutsList[(int)CurrentTab].X - StackLayoutsList[(int)CurrentTab].Margin.Left, StackLayoutsList[(int)CurrentTab].Y + StackLayoutsList[(int)CurrentTab].Height, UnderLineAnimate.Width, UnderLineAnimate.Height), length, Easing.CubicOut);
                LabelList[(int)CurrentTab].ColorTo((Color)Application.Current.Resources["GrayColor"], (Color)Application.Current.Resources["BlackColor"], c => LabelList[(int)CurrentTab].TextColor = c, length);
            });
        }
    }
}
