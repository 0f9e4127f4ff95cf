/*
 * Runs a two-tab Login/Register header: the constructor selects Login, and SelectCommand, when
 * given a tab name, moves an underline BoxView under the chosen StackLayout and recolours the tab
 * labels. CurrentTab is the shared state. It is cast to int to index both StackLayoutsList and
 * LabelList, so both lists must be ordered to match the enum. Any exception thrown while the view
 * model is set up is shown in an alert popup.
 */
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    class LoginRegisterViewModel : BaseViewModel
    {
        public ICommand SelectCommand { get; private set; }

        /// <summary>
        /// The enum values double as list indexes: Register is 0 and Login is 1.
        /// </summary>
        enum StackLayoutEnum { Register, Login }
        StackLayoutEnum CurrentTab;

        bool _registerIsSelected;
        public bool RegisterIsSelected
        {
            get => _registerIsSelected;
            set => SetProperty(ref _registerIsSelected, value);
        }
        bool _loginIsSelected;
        public bool LoginIsSelected
        {
            get => _loginIsSelected;
            set => SetProperty(ref _loginIsSelected, value);
        }

        public string LoginLabel => AppResourceShared.Common_LogIn;
        public string RegisterLabel => AppResourceShared.Common_RegisterTextButton;

        public LoginRegisterViewModel(BoxView UnderLineAnimate, List<StackLayout> StackLayoutsList
            , List<Label> LabelList)
        {
            try
            {
                CurrentTab = StackLayoutEnum.Login;
                Title = "Edycja profilu";
                LoginIsSelected = true;
                SelectCommand = new Command<string>((selectedTab) =>
                {
                    uint duration = 500;
                    // Sets the previously current tab's label back to gray before CurrentTab
                    // changes.
                    LabelList[(int)CurrentTab].TextColor = (Color)Application.Current.Resources["GrayColor"];

                    // Both flags are cleared first so that at most one is true. For a name other
                    // than "Login" or "Register" both stay false, and CurrentTab keeps its old
                    // value, so the underline re-animates to the same tab.
                    LoginIsSelected = false;
                    RegisterIsSelected = false;

                    switch (selectedTab)
                    {
                        case "Login":
                            LoginIsSelected = true;
                            CurrentTab = StackLayoutEnum.Login;
                            break;
                        case "Register":
                            RegisterIsSelected = true;
                            CurrentTab = StackLayoutEnum.Register;
                            break;
                    }
                    // The underline's new x is the layout's X minus its left margin, and its y is
                    // the layout's bottom edge (Y + Height). For example, X=120, Margin.Left=10,
                    // Y=0, Height=40 gives (110, 40). Width and height stay as they are, and the
                    // move takes 500 ms with cubic-out easing.
                    UnderLineAnimate.LayoutTo(new Rectangle(StackLayoutsList[(int)CurrentTab].X - StackLayoutsList[(int)CurrentTab].Margin.Left
                        , StackLayoutsList[(int)CurrentTab].Y + StackLayoutsList[(int)CurrentTab].Height
                        , UnderLineAnimate.Width
                        , UnderLineAnimate.Height)
                        , duration, Easing.CubicOut);

                    // Animates the selected label from GrayColor to BlackColor over the same
                    // duration, writing each colour it receives into TextColor.
                    LabelList[(int)CurrentTab].ColorTo((Color)Application.Current.Resources["GrayColor"], (Color)Application.Current.Resources["BlackColor"], c => LabelList[(int)CurrentTab].TextColor = c, duration);

                });
            }
            catch (Exception e)
            {
                // The push is not awaited because a constructor cannot await.
                PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordClearMessage + " - " + e.Message)));
            }

        }

    }
}
