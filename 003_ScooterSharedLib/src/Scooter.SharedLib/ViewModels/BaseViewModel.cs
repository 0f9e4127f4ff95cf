using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public INavigation Navigation { get; set; }

        public ImageSource LoginImage => MainRoot.MainRootInstance != null && MainRoot.MainRootInstance.IsLoged ? "UserLogged.png" : "UserNotLogged.png";

        public ICommand LoginCommand { get; }

        public BaseViewModel()
        {
            LoginCommand = new Command(async () =>
                await MainRoot.MainRootInstance.MainPage.NavigateFromMenu(MainRoot.MainRootInstance.IsLoged ? MenuPageType.MyAccount : MenuPageType.Login));
        }

        public void RefreshLoginData()
        {
            OnPropertyChanged(nameof(LoginImage));
        }

        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
