/*
 * Builds the map page's whole view tree in code. It sets a page-local resource dictionary and a
 * title bar with logo, QR and login icons. An AbsoluteLayout then stacks the cluster image, map,
 * device-detail strip and vehicle panel. The panel, device detail and several labels start hidden
 * or empty, and fields keep references to them. Tap and swipe handlers and bindings to the binding
 * context connect the views to page logic.
 */
using Mapsui;
using Mapsui.Geometries;
using Mapsui.Projection;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Forms;
using Mapsui.Utilities;
using Scooter.SharedLib.Controls;
using Scooter.SharedLib.Controls.Header;
using Scooter.SharedLib.Services;
using Scooter.SharedLib.Services.Interfaces;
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

        /// <summary>
        /// The order of MainStack's children is the drawing order, so the vehicle panel is drawn
        /// above the map. The ButtonStyle and TransparentButtonStyle lookups read
        /// Application.Current.Resources, so those keys must exist before this runs.
        /// </summary>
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
                            new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(10, 10, 10, 10) }
                        }
                    }
                },
                {
                    "BorderStyle", new Xamarin.Forms.Style(typeof(ContentView))
                    {
                        Setters =
                        {
                            new Setter { Property = VisualElement.BackgroundColorProperty, Value = borderColor },
                            new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(1, 1, 1, 1) }
                        }
                    }
                }
            };
            Resources = AppDictionary;

            // Navigation bar.
            var qrTap = new TapGestureRecognizer();
            qrTap.Tapped += QrImage_Tapped;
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
            var deviceDetailStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Xamarin.Forms.Color.Transparent,
                Margin = new Thickness(0),
                Children = { DeviceDetailControl }
            };
            AbsoluteLayout.SetLayoutBounds(deviceDetailStack, new Xamarin.Forms.Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(deviceDetailStack, AbsoluteLayoutFlags.WidthProportional);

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
            mapNavigationTap.Tapped += MapNavigationImage_Tapped;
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
            swipeDown.Swiped += VehicleInfoWindow_Swiped;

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
