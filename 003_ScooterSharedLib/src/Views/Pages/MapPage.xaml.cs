using Mapsui;
using Mapsui.Geometries;
using Mapsui.Projection;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Forms;
using Mapsui.Utilities;
using Mapsui.Widgets.ScaleBar;
using Rg.Plugins.Popup.Extensions;
using Scooter.Repo.WebShared.Services.Models.Response;
using Scooter.SharedLib.Controls;
using Scooter.SharedLib.Controls.Header;
using Scooter.SharedLib.Extensions;
using Scooter.SharedLib.Providers;
using Scooter.SharedLib.Repositories;
using Scooter.SharedLib.Scooter.RestClient.Extensions;
using Scooter.SharedLib.Scooter.RestClient.Services.Models.Location;
using Scooter.SharedLib.Scooter.RestClient.Services.Models.Message;
using Scooter.SharedLib.Services;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Services.Models;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Task = System.Threading.Tasks.Task;

namespace Scooter.SharedLib.Views.Pages
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MapPage : ContentPage, IMapPage
    {
        private readonly IMapIntroductionPageService _introService;
        private readonly IMapsuiService _mapsuiService;
        private readonly ScootersRepo _scooterRepo;
        private readonly ScooterProvider _scooterProvider;
        private MapView _mapControl;
        private DeviceDetail _deviceDetailControl;
        private readonly MainPageService _mainPageService;
        private readonly DynamicQRService _dynamicQRService;
        private readonly System.Timers.Timer _scootersRefreshTimer;
        private readonly System.Timers.Timer _switchInfoTimer;
        private readonly ILocationService _locationService = DependencyService.Get<ILocationService>();
        private readonly System.Timers.Timer _clusterDisplayTimer;

        private ResourceDictionary AppDictionary;
        private AbsoluteLayout MainStack;
        private Image clusterCircle;
        private MapView mapView;
        private DeviceDetail DeviceDetailControl;
        private StackLayout VehicleInfoWindow;
        private Image VehicleInfoWindowImage;
        private Label VehicleInfoWindowRegisterNumber;
        private Label VehicleInfoWindowDeviceNumber;
        private Label VehicleInfoWindowRange;
        private Image ImagePartner;
        private Label RidePriceLabelPLN;
        private Label RidePriceMinimumRideLabelPLN;
        private Label RidePriceMinimumParkingLabelPLN;
        private Label RidePriceParkingLabelPLN;
        private Label RidePriceDayLabelPLN;
        private AnyButton ButtonForeginClient;
        private AnyButton ButtonReservation;

        public MapPage(MainPageService mainPageService, IMapsuiService mapsuiService, ScooterProvider scooterProvider, DynamicQRService dynamicQRService)
        {
            try
            {
                _mainPageService = mainPageService;
                _mainPageService.RegisterMapPage(this);
                _mainPageService.RegisterPageService(this);
                _mainPageService.SetActualPage(this);
                _mapsuiService = mapsuiService;
                _scooterRepo = new ScootersRepo();
                _scooterProvider = scooterProvider;
                _introService = new MapIntroductionPageService();
                _dynamicQRService = dynamicQRService;
                _scootersRefreshTimer = new System.Timers.Timer { Interval = 10000, SynchronizingObject = null };
                _scootersRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnScootersRefreshTimerEvent);
                _switchInfoTimer = new System.Timers.Timer { Interval = 5000 };
                _switchInfoTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSwitchInfoTimerEvent);
                _clusterDisplayTimer = new System.Timers.Timer { Interval = 500 };

                InitializeMap();
                InitializeComponent();

                MainStack.Children.RemoveAt(0);
                _mapControl = new MapView { Style = (Xamarin.Forms.Style)Resources["InternalViewStyle"] };
                _deviceDetailControl = new DeviceDetail { Style = (Xamarin.Forms.Style)Resources["InternalViewStyle"] };
                MainStack.Children.Add(_mapControl);
                MainStack.Children.Add(_deviceDetailControl);

                _mapControl.CenterOfMapChanged += MapControl_CenterOfMapChanged;
            }
            catch (Exception ex)
            {
                ShowToastMessage($"MapViewPage: {ex.ConcatenateExceptionMessages()}");
            }
        }

        private async void MapControl_CenterOfMapChanged(object sender, Mapsui.Geometries.Point e)
        {
            if(_mainPageService.BaseMapName == Map.MapEnum.Here)
            {
                HereMapView map = _mapControl as HereMapView;
                Geo.GeoBoundingBox box = new Geo.GeoBoundingBox(map.ViewStatus.FirstGeoPoint, map.ViewStatus.SecondGeoPoint);
                if(box.IsPointWithin(map.ViewStatus.Center))
                {
                    await System.Threading.Tasks.Task.Run(() => _mapsuiService.AddScootersAsync(_mapControl, _mainPageService, 2000));
                }
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await GoToQRPage(null);
            StartRefreshScootersWalletInfo();
        }

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            if (_mainPageService.GetRefreshMapFeatures() == MapFeaturesEnum.VehicleInformation)
                return;

            var popup = new MyLocationChooserPopup();
            popup.MapProviderChanged += (o, s) => StartRefreshScootersWalletInfo();
            await ShowPopupAsync(popup);
        }

        private void SwitchInfoPriceStyle_Tapped(object sender, EventArgs e)
        {
            if ((!_switchInfoTimer.Enabled && !VehicleInfoWindow.IsVisible) || _mainPageService.GetRefreshMapFeatures() == MapFeaturesEnum.VehicleInformation)
            {
                BreakSwitchInfoPriceStyleTimer();
                MapFeaturedPriceStack.ToggleSimpleOrPriceInfo();
            }
        }

        private async void OnScootersRefreshTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            await Task.Run(() => _mapsuiService.AddScootersAsync(_mapControl, _mainPageService, 2000));
        }

        private void OnSwitchInfoTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            MapFeaturedPriceStack.ToggleSimpleOrPriceInfo();
        }

        #region Public methods

        public async Task GoToQRPage(ScooterResponse? selectedScooter)
        {
            await WarningIfInRefreshFeaturesState();

            var connectivity = Connectivity.NetworkAccess;
            if (connectivity == NetworkAccess.Internet)
            {
                await Navigation.PushAsync(new QRPageWithMessage(_mainPageService, _dynamicQRService, _mapsuiService, selectedScooter));
            }
            else
            {
                await DisplayAlert("Brak połączenia z internetem", "Połącz się z internetem i spróbuj ponownie", "OK");
            }
        }

        public async Task WarningIfInRefreshFeaturesState()
        {
            if (_mainPageService.GetRefreshMapFeatures() == MapFeaturesEnum.VehicleInformation)
            {
                await System.Threading.Tasks.Task.Run(() => _mapsuiService.AddScootersAsync(_mapControl, _mainPageService, 0, true));
                await new AcceptPopup($"Uruchomienie skutera nie powiodło się niepoprawny pojazd stan ramki {_mainPageService.GetActualScooter().Charge}%, zalecamy wymianę").ShowAsync();
                StartRefreshScootersWalletInfo();
                VehicleInfoWindow.IsVisible = true;
            }
        }

        public async Task GoToRentPage(ScooterResponse? selectedScooter)
        {
            double minBalance = 2.50;
            var wallet = await _mainPageService.DownloadWalletWithCache();

            // Wallet null messages.
            {
                if (wallet == null)
                {
                    await new MessagePopup("Uwaga", "Nie jesteś zalogowany lub sesja zakończyła się z powodu dużej ilości nieudanych połączeń, proszę spróbowć ponownie za 5 minut.").ShowAsync();
                    return;
                }

                if (!wallet.IsLocationAgreementAccepted)
                {
                    await Navigation.PushAsync(new LocationPermissionsPage(_mainPageService));
                    return;
                }
            }

            if (_mainPageService.GetRefreshMapFeatures() == MapFeaturesEnum.VehicleInformation || _mainPageService.GetActualScooter().Charge < MapInfoCaptions.MinBatteryCharge)
            {
                await System.Threading.Tasks.Task.Run(() => this._mapsuiService.AddScootersAsync(_mapControl, _mainPageService, 0, true));
                await new AcceptPopup($"Uruchomienie skutera nie powiodło się niepoprawny pojazd stan ramki {_mainPageService.GetActualScooter().Charge}%, zalecamy wymianę").ShowAsync();
                StartRefreshScootersWalletInfo();
                VehicleInfoWindow.IsVisible = true;
                return;
            }
            else if (wallet.Amount >= minBalance && _locationService.IsLocationEnabled())
            {
                ForTestVersionMessageDisplay();
                await RentScooter(selectedScooter);
            }
            else if (wallet.Amount < minBalance && _locationService.IsLocationEnabled())
            {
                await new AcceptPopup("Uwaga", "Uruchomienie wymagane co najmniej 2,5 PLN na koncie").ShowAsync();
            }
            else
            {
                if (_mainPageService.IsLocationGranted)
                {
                    await new AcceptPopup("Uwaga", "Włącz pozycję i spróbuj ponownie").ShowAsync();
                }
                else
                {
                    await Navigation.PushAsync(new LocationPermissionsPage(_mainPageService));
                }
            }

            StartRefreshScootersWalletInfo();
        }

        public ConcurrentBag<ScooterResponse> GetScootersFromMapView() => MapProvider.ScootersSource;

        public void UpdateClusterDisplayCircle(ScooterResponse newScooter)
        {
            Image image = newScooter.GetMarkerByBattery(newScooter.IsClickable);
            image.WidthRequest = 42;
            image.HeightRequest = 42;
            image.VerticalOptions = LayoutOptions.Center;
            image.HorizontalOptions = LayoutOptions.Center;
            image.TranslationX = 20;

            Image mapClusterCircle = clusterCircle;

            MainStack.Children.RemoveAt(MainStack.Children.Count - 1);
            MainStack.Children.Add(image);

            _clusterDisplayTimer.Enabled = false;
            _clusterDisplayTimer.Elapsed -= OnClusterDisplayEvent;
            _clusterDisplayTimer.Elapsed += OnClusterDisplayEvent;
            _clusterDisplayTimer.Enabled = true;

            void OnClusterDisplayEvent(object source, System.Timers.ElapsedEventArgs e)
            {
                MainStack.Children.RemoveAt(MainStack.Children.Count - 1);
                MainStack.Children.Add(mapClusterCircle);
                _clusterDisplayTimer.Enabled = false;
                _clusterDisplayTimer.Elapsed -= OnClusterDisplayEvent;
            }
        }

        public void BreakSwitchInfoPriceStyleTimer()
        {
            if (_switchInfoTimer.Enabled)
            {
                _switchInfoTimer.Elapsed -= OnSwitchInfoTimerEvent;
                _switchInfoTimer.Enabled = false;
            }
        }

        public void StartRefreshScootersWalletInfo()
        {
            // Perform initial timer wallet request.
            MapView mapControl = _mainPageService.GetMapService().GetMapControl();
            Task scooterWalletTask = new Task(() => _mapsuiService.AddScootersAsync(mapControl, _mainPageService, 2000));
            scooterWalletTask.Start();

            // Perform cyclical scooters requests.
            _scootersRefreshTimer.Enabled = true;
            _switchInfoTimer.Enabled = true;
        }

        public void BreakRefreshScootersWalletInfo()
        {
            _scootersRefreshTimer.Enabled = false;
            _switchInfoTimer.Enabled = false;
        }

        #endregion

        private async Task RentScooter(ScooterResponse? selectedScooter)
        {
            try
            {
                var parked = await DownloadScooter(selectedScooter);
                if (parked == null) 
                    return;

                StartRefreshScootersWalletInfo();

                if (!parked.IsAvailable())
                {
                    await System.Threading.Tasks.Task.Run(() => this._mapsuiService.AddScootersAsync(_mapControl, _mainPageService, 0, true));
                    await new AcceptPopup($"Uruchomienie skutera nie powiodło się skuter niedostępny ramka {_mainPageService.GetActualScooter().Charge}%, zalecamy wymianę").ShowAsync();
                    return;
                }

                await NavigateToScooterRegisterNumber();
            }
            catch (Exception ex)
            {
                await new AcceptPopup(ex.ConcatenateExceptionMessages()).ShowAsync();
            }
        }

        private async Task<ParkedResponse?> DownloadScooter(ScooterResponse? selectedScooter)
        {
            var parked = selectedScooter?.ConvertScooterToParked() ?? await DownloadNearestScooter();
            global::Scooter.SharedLib.Scooter.RestClient.Services.Models.Wallet.WalletResponse wallet = await _mainPageService.DownloadWalletWithCache();

            if(parked == null)
            {
                if (wallet.VouchersOnlyMode)
                    await new AcceptPopup("Uwaga", "W Twoim rejonie nie ma vouchera").ShowAsync();
                else
                    await new AcceptPopup("Uwaga", "W Twoim rejonie nie ma skutera").ShowAsync();
                return null;
            }
            else if (wallet.VouchersOnlyMode && parked.Battery == 3)
            {
                await new InfoPopup("Informacja", "W Twoim rejonie nie ma vouchera, poniżej znajdziesz najbliższy skuter").ShowAsync();
            }
            
            return parked;
        }

        private static void ForTestVersionMessageDisplay()
        {
            if (Constants.testing_mode)
            {
                new InfoPopup("Testowa wersja pojazdu", "To jest wersja testowa, może się uruchomić tylko skuter o numerze rejestracyjnym AASIL282N, AASIL283N lub AASIL321N").ShowAsync();
            }
        }

        private void InitializeComponent()
        {
            var backgroundColor = Xamarin.Forms.Color.White;
            var borderColor = Xamarin.Forms.Color.FromRgb(225, 225, 225);

            AppDictionary = new ResourceDictionary
            {
                { "ButtonStyle", new Xamarin.Forms.Style(typeof(Button)) { BasedOn = (Xamarin.Forms.Style)Application.Current.Resources["ButtonStyle"] } },
                { "BackgroundColor", backgroundColor },
                { "BorderColor", borderColor },
                {
                    "InternalViewStyle", new Xamarin.Forms.Style(typeof(ContentView))
                    {
                        Setters =
                        {
                            new Setter { Property = VisualElement.BackgroundColorProperty, Value = backgroundColor },
                            new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill },
                            new Setter { Property = Layout.PaddingProperty, Value = new Thickness(10, 10, 10, 10) }
                        }
                    }
                },
                {
                    "BorderStyle", new Xamarin.Forms.Style(typeof(ContentView))
                    {
                        Setters =
                        {
                            new Setter { Property = VisualElement.BackgroundColorProperty, Value = borderColor },
                            new Setter { Property = Layout.PaddingProperty, Value = new Thickness(1, 1, 1, 1) }
                        }
                    }
                }
            };
            Resources = AppDictionary;

            // Navigation bar.
            var qrTap = new TapGestureRecognizer();
            qrTap.Tapped += TapGestureRecognizer_Tapped;
            var qrImage = new Image
            {
                Margin = new Thickness(10, 0, 0, 0),
                Source = "qricon.png",
                Aspect = Aspect.AspectFit,
                HeightRequest = 20
            };
            qrImage.GestureRecognizers.Add(qrTap);

            var loginTap = new TapGestureRecognizer();
            loginTap.SetBinding(TapGestureRecognizer.CommandProperty, "LoginCommand");
            var loginImage = new Image
            {
                Margin = new Thickness(10, 0, 0, 0),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End
            };
            loginImage.SetBinding(Image.SourceProperty, "LoginImage");
            loginImage.GestureRecognizers.Add(loginTap);

            var titleView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Image
                    {
                        Source = "logo.png",
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 30,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    },
                    qrImage,
                    loginImage
                }
            };
            NavigationPage.SetTitleView(this, titleView);

            // Map and device details.
            clusterCircle = new Image { Source = "clusterCircle.png", IsVisible = false };

            mapView = new MapView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Xamarin.Forms.Color.White,
                Margin = new Thickness(0)
            };
            AbsoluteLayout.SetLayoutBounds(mapView, new Xamarin.Forms.Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mapView, AbsoluteLayoutFlags.SizeProportional);

            DeviceDetailControl = new DeviceDetail
            {
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Xamarin.Forms.Color.Transparent,
                IsVisible = false
            };
            AbsoluteLayout.SetLayoutBounds(DeviceDetailControl, new Xamarin.Forms.Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(DeviceDetailControl, AbsoluteLayoutFlags.WidthProportional);

            var deviceDetailStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Xamarin.Forms.Color.Transparent,
                Margin = new Thickness(0),
                Children = { DeviceDetailControl }
            };

            // Vehicle information panel.
            VehicleInfoWindowImage = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 100,
                Source = "PowerIcon.png"
            };

            VehicleInfoWindowRegisterNumber = new Label
            {
                TextColor = Xamarin.Forms.Color.Black,
                Text = "",
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 16
            };

            var registerNumberFrame = new Frame
            {
                CornerRadius = 4,
                Padding = new Thickness(0),
                BorderColor = Xamarin.Forms.Color.Black,
                Margin = new Thickness(2, 2, 2, 2),
                HasShadow = false,
                Content = VehicleInfoWindowRegisterNumber
            };

            VehicleInfoWindowDeviceNumber = new Label
            {
                TextColor = Xamarin.Forms.Color.Black,
                Text = "",
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextDecorations = TextDecorations.Underline,
                FontSize = 18
            };

            var rangeCaptionLabel = new Label { FontSize = 14, TextColor = Xamarin.Forms.Color.DarkGray };
            rangeCaptionLabel.SetBinding(Label.TextProperty, "RangeLabelText");

            VehicleInfoWindowRange = new Label
            {
                FontSize = 14,
                Text = "",
                FontAttributes = FontAttributes.Bold,
                TextColor = Xamarin.Forms.Color.Black
            };

            var vehicleHeaderStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Spacing = 0,
                Children =
                {
                    new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Children = { VehicleInfoWindowImage, registerNumberFrame }
                    },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            VehicleInfoWindowDeviceNumber,
                            new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                WidthRequest = 100,
                                Spacing = 0,
                                Margin = new Thickness(30, 10, 30, 0),
                                Children =
                                {
                                    new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        Children = { rangeCaptionLabel, VehicleInfoWindowRange }
                                    },
                                    new ProgressBar { Progress = 0.3, Margin = new Thickness(0, 0, 0, 0) }
                                }
                            }
                        }
                    }
                }
            };

            // Price table.
            Label CreatePriceCaption(int row)
            {
                var label = new Label
                {
                    TextColor = Xamarin.Forms.Color.DarkGray,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 14
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 0);
                return label;
            }

            Label CreatePriceValue(int row)
            {
                var label = new Label
                {
                    TextColor = Xamarin.Forms.Color.Black,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 14
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 1);
                return label;
            }

            BoxView CreateSeparator(int row)
            {
                var separator = new BoxView
                {
                    BackgroundColor = Xamarin.Forms.Color.LightGray,
                    WidthRequest = 1,
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetRow(separator, row);
                Grid.SetColumnSpan(separator, 2);
                return separator;
            }

            var priceOfDriveCaption = CreatePriceCaption(0);
            priceOfDriveCaption.SetBinding(Label.TextProperty, "PriceOfDriveLabelText");
            RidePriceLabelPLN = CreatePriceValue(0);

            var minimumRideCaption = CreatePriceCaption(1);
            minimumRideCaption.Text = "Opłata minimalna jazda";
            RidePriceMinimumRideLabelPLN = CreatePriceValue(1);

            var minimumParkingCaption = CreatePriceCaption(2);
            minimumParkingCaption.Text = "Opłata minimalna parking";
            RidePriceMinimumParkingLabelPLN = CreatePriceValue(2);

            var paidParkingCaption = CreatePriceCaption(3);
            paidParkingCaption.SetBinding(Label.TextProperty, "PaidParkingLabelText");
            RidePriceParkingLabelPLN = CreatePriceValue(3);

            var dailyPriceCaption = CreatePriceCaption(4);
            dailyPriceCaption.SetBinding(Label.TextProperty, "DailyPriceLabelText");
            RidePriceDayLabelPLN = CreatePriceValue(4);

            var priceGrid = new Grid
            {
                RowSpacing = 0,
                Margin = new Thickness(0, 0, 0, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) }
                },
                Children =
                {
                    CreateSeparator(0),
                    CreateSeparator(1),
                    CreateSeparator(2),
                    priceOfDriveCaption,
                    RidePriceLabelPLN,
                    minimumRideCaption,
                    RidePriceMinimumRideLabelPLN,
                    minimumParkingCaption,
                    RidePriceMinimumParkingLabelPLN,
                    paidParkingCaption,
                    RidePriceParkingLabelPLN,
                    dailyPriceCaption,
                    RidePriceDayLabelPLN
                }
            };

            ImagePartner = new Image { WidthRequest = 50, HeightRequest = 30 };

            var priceStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { ImagePartner, priceGrid }
            };

            // Action buttons.
            var transparentButtonStyle = (Xamarin.Forms.Style)Application.Current.Resources["TransparentButtonStyle"];

            ButtonForeginClient = new AnyButton
            {
                Text = "",
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 20, 0, 20),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = transparentButtonStyle
            };

            ButtonReservation = new AnyButton
            {
                Text = "Rezerwacja i Uruchom",
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 12, 0, 12),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = transparentButtonStyle
            };

            var mapNavigationTap = new TapGestureRecognizer();
            mapNavigationTap.Tapped += TapGestureRecognizer_Tapped_1;
            var mapNavigationImage = new Image
            {
                Margin = new Thickness(10, 0, 10, 0),
                Source = "MapNavigation.png",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End
            };
            mapNavigationImage.GestureRecognizers.Add(mapNavigationTap);

            var buttonsStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { ButtonForeginClient, ButtonReservation, mapNavigationImage }
            };

            var swipeDown = new SwipeGestureRecognizer { Direction = SwipeDirection.Down };
            swipeDown.Swiped += SwipeGestureRecognizer_Swiped;

            VehicleInfoWindow = new StackLayout
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                IsVisible = false,
                BackgroundColor = Xamarin.Forms.Color.FromHex("#CFFFFFFF"),
                Padding = new Thickness(5, 0, 5, 0),
                Children =
                {
                    new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Spacing = 0,
                        Children = { vehicleHeaderStack, priceStack, buttonsStack }
                    }
                }
            };
            VehicleInfoWindow.GestureRecognizers.Add(swipeDown);
            AbsoluteLayout.SetLayoutBounds(VehicleInfoWindow, new Xamarin.Forms.Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(VehicleInfoWindow, AbsoluteLayoutFlags.SizeProportional);

            MainStack = new AbsoluteLayout
            {
                Children = { clusterCircle, mapView, deviceDetailStack, VehicleInfoWindow }
            };

            Content = MainStack;
        }
    }
}
