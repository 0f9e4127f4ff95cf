/*
 * Runs a three-tab header for the account screen (Account, Documents, Payment). Selecting a tab
 * animates an underline BoxView beneath the chosen StackLayout and fades that tab's label from
 * gray to black. CurrentTab is cast to int to index both StackLayoutsList and LabelList, so each
 * list needs at least three entries in enum order. The constructor starts on Account and sets only
 * AccountIsSelected.
 */
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Utils;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class MyAccountViewModel : BaseViewModel
    {
        public ICommand SelectCommand { get; private set; }

        /// <summary>
        /// Enum values are list indexes: Account 0, Documents 1, Payment 2.
        /// </summary>
        enum StackLayoutEnum { Account, Documents, Payment }
        StackLayoutEnum CurrentTab;

        bool _accountIsSelected;
        public bool AccountIsSelected
        {
            get => _accountIsSelected;
            set => SetProperty(ref _accountIsSelected, value);
        }

        bool _documentsIsSelected;
        public bool DocumentsIsSelected
        {
            get => _documentsIsSelected;
            set => SetProperty(ref _documentsIsSelected, value);
        }
        bool _paymentIsSelected;
        public bool PaymentIsSelected
        {
            get => _paymentIsSelected;
            set => SetProperty(ref _paymentIsSelected, value);
        }

        public string AccountText => AppResourceShared.MyAccount_Account;

        public string DocumentsText => AppResourceShared.MyAccount_Documents;

        public string PaymentsText => AppResourceShared.MyAccount_Payments;

        public MyAccountViewModel(BoxView UnderLineAnimate, List<StackLayout> StackLayoutsList
            ,List<Label> LabelList)
        {
            CurrentTab = StackLayoutEnum.Account;
            Title = "Edycja profilu";
            AccountIsSelected = true;
            // The command parameter must match "Account", "Documents" or "Payment" exactly.
            SelectCommand = new Command<string>((selectedTab) =>
            {
                uint duration = 500;
                // Sets the previously current tab's label back to gray before CurrentTab is
                // reassigned.
                LabelList[(int)CurrentTab].TextColor = (Color)Application.Current.Resources["GrayColor"];

                // All three flags are cleared so that at most one ends up true. For an
                // unrecognized name none is set, yet CurrentTab and the underline stay on the old
                // tab.
                AccountIsSelected = false;
                DocumentsIsSelected = false;
                PaymentIsSelected = false;

                switch (selectedTab)
                {
                    case "Account":
                        AccountIsSelected = true;
                        CurrentTab = StackLayoutEnum.Account;
                        break;
                    case "Documents":
                        DocumentsIsSelected = true;
                        CurrentTab = StackLayoutEnum.Documents;
                        break;
                    case "Payment":
                        PaymentIsSelected = true;
                        CurrentTab = StackLayoutEnum.Payment;
                        break;
                }
                // The underline is placed at the layout's X minus its left margin and at its
                // bottom edge. For example, a Documents layout with X=200, Margin.Left=8, Y=5,
                // Height=30 gives (192, 35). The move takes 500 ms with cubic-out easing.
                UnderLineAnimate.LayoutTo(new Rectangle(StackLayoutsList[(int)CurrentTab].X - StackLayoutsList[(int)CurrentTab].Margin.Left
                    , StackLayoutsList[(int)CurrentTab].Y + StackLayoutsList[(int)CurrentTab].Height
                    , UnderLineAnimate.Width
                    , UnderLineAnimate.Height)
                    , duration, Easing.CubicOut);

                // Fades the newly current label from GrayColor to BlackColor over the same 500 ms,
                // assigning each colour it receives to TextColor.
                LabelList[(int)CurrentTab].ColorTo((Color)Application.Current.Resources["GrayColor"]
                    , (Color)Application.Current.Resources["BlackColor"]
                    , c => LabelList[(int)CurrentTab].TextColor = c, duration);
               
            });
        }

    }
}
