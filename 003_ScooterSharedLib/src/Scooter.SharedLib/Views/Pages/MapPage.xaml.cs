/*
 * Builds the map screen, which shows vehicles and service areas and lets the user select or
 * reserve a vehicle. Init loads the XAML, takes over a pending device number from
 * MainRoot.MainRootInstance, binds a MapViewModel, creates a Mapsui map with an OpenStreetMap tile
 * layer, wires tap handling and starts a location lookup. Area polygons are fetched from the
 * service and added before the position and usage layers. Tapping a DeviceClusterFeature makes it
 * the only selected feature in featuresPosition and fills the vehicle info window from its
 * DeviceDto or DeviceUsingDto. After a reservation attempt, or a status change raised by
 * DeviceDetailControl, the position and usage layers are rebuilt on NativeMap.
 */
using FluentValidation;
using Mapsui;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Projection;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.Styles.Thematics;
using Mapsui.Utilities;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.WebServices;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.PublicService.GetAreas;
using Scooter.SharedLib.Controls;
using Scooter.SharedLib.Controls.Header;
using Scooter.SharedLib.Map;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapPage : ContentPage, IMapPage
    {
        /// <summary>
        /// The map built by CreateMap and shown in mapView; RefreshFromDeviceControl and
        /// ButtonReservationAction rebuild their layers on this same instance.
        /// </summary>
        public Mapsui.Map NativeMap { get; set; }

        public Func<Mapsui.UI.Forms.MapView, Mapsui.UI.Forms.MapClickedEventArgs, bool> Clicker { get; set; }

        /// <summary>
        /// Set when a tapped feature carries a DeviceDto and cleared when it carries only a
        /// DeviceUsingDto; both button actions read it.
        /// </summary>
        public DeviceDto SelectedDeviceDto { get; set; }
        /// <summary>
        /// UpdatePosition sets this to -1 as soon as a last known location is found.
        /// </summary>
        public int? NavigateToDeviceId { get; set; } = null;
        /// <summary>
        /// Copied from the shared root in Init, which then clears the root value so the number is
        /// taken over only once.
        /// </summary>
        public string OpenAppByDeviceNumber { get; set; } = null;


        /// <summary>
        /// Set only in the DeviceUsingDto branch of SetInfoDevice; each branch clears the other
        /// selected DTO, so at most one of the two is set after a tap.
        /// </summary>
        private DeviceUsingDto SelectedDeviceUsingDto { get; set; }

        MapViewModel _viewModel;
        PermissionStatus LocationStatus;

        /// <summary>
        /// Scale given to every area SymbolStyle built by GetMapAreaStyle.
        /// </summary>
        public double SymbolScale = 0.8;

        /// <summary>
        /// Fill used by GetMapAreaStyle when an area has no BackGroundColorHtml.
        /// </summary>
        public Mapsui.Styles.Brush FillDef = new Mapsui.Styles.Brush(new Mapsui.Styles.Color(255, 0, 0, 100));
        /// <summary>
        /// Outline used by GetMapAreaStyle when an area has no BorderColorHtml: black, width 1.
        /// </summary>
        public Mapsui.Styles.Pen OutlineDef = new Mapsui.Styles.Pen(Mapsui.Styles.Color.Black, 1);

        /// <summary>
        /// Searched by the tap handler for previously selected clusters, so it must be assigned
        /// before the first tap on a cluster.
        /// </summary>
        Mapsui.Providers.Features featuresPosition;

        /// <summary>
        /// The device id is stored before Init runs; the status handler is attached after Init
        /// because DeviceDetailControl is created by InitializeComponent.
        /// </summary>
        public MapPage(int? navigateToDeviceId)
        {
            NavigateToDeviceId = navigateToDeviceId;
            Init();
            this.DeviceDetailControl.OnStatusChangeEvent = RefreshFromDeviceControl;

        }

        public MapPage()
        {
            Init();
            this.DeviceDetailControl.OnStatusChangeEvent = RefreshFromDeviceControl;
        }

        /// <summary>
        /// InitializeComponent must run first: mapView, the buttons and the other named controls
        /// used below are assigned by it.
        /// </summary>
        void Init()
        {
            InitializeComponent();
            if (!string.IsNullOrWhiteSpace(Scooter.SharedLib.Root.MainRoot.MainRootInstance.OpenAppByDeviceNumber))
            {
                this.OpenAppByDeviceNumber = Scooter.SharedLib.Root.MainRoot.MainRootInstance.OpenAppByDeviceNumber;
                Scooter.SharedLib.Root.MainRoot.MainRootInstance.OpenAppByDeviceNumber = "";
            }

            this.BindingContext = _viewModel = new MapViewModel();

            // The rotation gesture starts only after the fingers turn 30 degrees, and the map
            // snaps back to north when released within 5 degrees.
            mapView.RotationLock = false; //Optional, but possibly useful ballast.
            mapView.UnSnapRotationDegrees = 30;
            mapView.ReSnapRotationDegrees = 5;

            // CreateMap starts loading the layers without waiting, so the map is shown while areas
            // and vehicles are still being fetched.
            this.NativeMap = this.CreateMap();
            mapView.Map = this.NativeMap;

            this.SetInfo();

            // CheckPosition is async void; Init continues without waiting for the location.
            this.CheckPosition();

            this.ButtonReservation.OnClickEvent = ButtonReservationAction;
            this.ButtonForeginClient.OnClickEvent = ButtonForeginClientAction;
        }

        /// <summary>
        /// Has no await, so it completes synchronously; the returned 0 carries no meaning.
        /// </summary>
        private async Task<int> RefreshFromDeviceControl()
        {
            this.AddLayerPositions(NativeMap);
            AddLayerActualUsing(NativeMap);
            return 0;
        }

        /// <summary>
        /// For client id 2 opens a store page matching the platform; other ids or platforms do
        /// nothing. A null SelectedDeviceDto or ClientId throws inside the try and ends in the
        /// catch, returning 0 as well.
        /// </summary>
        private async Task<int> ButtonForeginClientAction()
        {
            try
            {
                var clientId = this.SelectedDeviceDto.ClientId.Value;
                switch (clientId)
                {
                    case 2:
                        {
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                // The launch is not awaited, so the method returns before the page
                                // opens.
                                Launcher.OpenAsync("https://play.google.com/store/apps/details?id=pl.lorralia.brivilix");
                                return 0;
                            }
                            else if (Device.RuntimePlatform == Device.iOS)
                            {
                                Launcher.OpenAsync("https://apps.apple.com/us/app/brivilix/id1396045350?l=pl&ls=1");
                                return 0;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex) { }
            return 0;
        }

        /// <summary>
        /// Returns 1 when it stops before sending a request (no logged-in user, or no DeviceDto
        /// selected) and 0 on every other path.
        /// </summary>
        private async Task<int> ButtonReservationAction()
        {
            try
            {
                if (Scooter.SharedLib.Root.MainRoot.MainRootInstance.CurrentUser == null)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel($"{AppResourceShared.Pages_OnlyAvailableToLoggedInUsers}")));
                    return 1;
                }

                // A DeviceUsingDto tap clears SelectedDeviceDto, so this popup also appears when
                // the last tapped feature was a vehicle in use.
                if (this.SelectedDeviceDto == null)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel($"{AppResourceShared.Pages_SelectTheVehicleOnTheMapAgain}")));
                    return 1;
                }

                var response = await Scooter.SharedLib.Root.MainRoot.MainRootInstance.ScooterClient.ReservationDevice(new ReservationDeviceRequest()
                {
                    DeviceId = this.SelectedDeviceDto.Id,
                    LogedUser = Scooter.SharedLib.Root.MainRoot.MainRootInstance.CurrentUser,
                });
                // The detail control is refreshed right after the call, before the error check, so
                // it updates whether or not the reservation succeeded.
                this.DeviceDetailControl.OnAppearing();

                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }

                // The reservation deadline is converted to local time and put in place of the
                // {dateTime} placeholder of the resource text.
                if (response.Device.ReservationTo.HasValue == true)
                {
                    var dateTime = response.Device.ReservationTo.Value.ToLocalTime();
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.MapPage_YouHaveTimeToStartTheVehicle.Replace("{dateTime}", $"{dateTime}"))));
                }

            }
            catch (Exception ex)
            {
                // Any exception, from the request or from reading the response, ends in the same
                // retry message; the layer refresh below still runs.
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.MapPage_TryAgaintInAMinute)));
            }

            // Reached after a successful request, an error response or an exception, so the map
            // reflects the new reservation state in each case.
            this.AddLayerPositions(NativeMap);
            AddLayerActualUsing(NativeMap);
            return 0;
        }


        /// <summary>
        /// Runs on the main thread because it changes UI controls and is called from the map tap
        /// handler. A null feature hides the info window; a DeviceDto takes precedence over a
        /// DeviceUsingDto when both are set.
        /// </summary>
        private void SetInfoDevice(DeviceClusterFeature deviceClusterFeature)
        {
            try
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    if (deviceClusterFeature != null)
                    {
                        SelectedDeviceDto = deviceClusterFeature.DeviceDto;
                        SelectedDeviceUsingDto = null;
                        ShowVehicleInfoWindow();

                        if (deviceClusterFeature.DeviceDto != null)
                        {
                            ShowVehicleInfoWindow();
                            if (deviceClusterFeature.DeviceDto.DeviceTypeId.HasValue)
                            {
                                // Type ids 1 and 2 share one image, 8 and 101 to 104 share
                                // another, 3 has a third, and any other id clears the image; a
                                // null type id leaves the previous image in place.
                                if (deviceClusterFeature.DeviceDto.DeviceTypeId == 1 || deviceClusterFeature.DeviceDto.DeviceTypeId == 2)
                                {
                                    this.VehicleInfoWindowImage.Source = "MapPopupScooter.png";
                                }
                                else if (deviceClusterFeature.DeviceDto.DeviceTypeId == 8 ||
                                    deviceClusterFeature.DeviceDto.DeviceTypeId == 101 ||
                                    deviceClusterFeature.DeviceDto.DeviceTypeId == 102 ||
                                    deviceClusterFeature.DeviceDto.DeviceTypeId == 103 ||
                                    deviceClusterFeature.DeviceDto.DeviceTypeId == 104)
                                {
                                    this.VehicleInfoWindowImage.Source = "MapPopupKickScooter.png";
                                }
                                else if (deviceClusterFeature.DeviceDto.DeviceTypeId == 3)
                                {
                                    this.VehicleInfoWindowImage.Source = "MapPopupTuktuk.png";
                                }
                                else
                                {
                                    this.VehicleInfoWindowImage.Source = null;
                                }
                            }

                            this.VehicleInfoWindowRegisterNumber.Text = deviceClusterFeature.DeviceDto.Name;
                            this.VehicleInfoWindowDeviceNumber.Text = deviceClusterFeature.DeviceDto.DeviceNumber;
                            // Prices use the N2 format, two decimals with culture grouping, e.g.
                            // 12.345 shows as 12.35; range uses N0, so 17.6 shows as 18 km.
                            this.RidePriceLabelPLN.Text = deviceClusterFeature.DeviceDto.PricePerMinute.ToString("N2");
                            this.RidePriceParkingLabelPLN.Text = deviceClusterFeature.DeviceDto.PricePerMinuteParking.ToString("N2");
                            this.RidePriceDayLabelPLN.Text = deviceClusterFeature.DeviceDto.PricePerDay.ToString("N2");
                            this.RidePriceMinimumRideLabelPLN.Text = deviceClusterFeature.DeviceDto.PriceMinimumRide.ToString("N2");
                            this.RidePriceMinimumParkingLabelPLN.Text = deviceClusterFeature.DeviceDto.PriceMinimumParking.ToString("N2");
                            this.VehicleInfoWindowRange.Text = deviceClusterFeature.DeviceDto.Range.ToString("N0") + " km";


                            // A positive ClientId means the vehicle belongs to another client: the
                            // external button replaces the reservation button and gets a label for
                            // client 2 or a generic one.
                            if (deviceClusterFeature.DeviceDto.ClientId.HasValue == true && deviceClusterFeature.DeviceDto.ClientId.Value > 0)
                            {
                                this.ButtonForeginClient.IsVisible = true;
                                this.ButtonReservation.IsVisible = false;

                                var clientId = deviceClusterFeature.DeviceDto.ClientId.Value;
                                switch (clientId)
                                {
                                    case 2:
                                        {
                                            this.ButtonForeginClient.Text = "BriviLix";
                                            break;
                                        }
                                    default:
                                        {
                                            this.ButtonForeginClient.Text = "Other";
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                this.ButtonForeginClient.IsVisible = false;
                                this.ButtonReservation.IsVisible = true;
                            }

                            // Known partners get their logo and other ids an empty source; a null
                            // PartnerId leaves the previous logo.
                            if (deviceClusterFeature.DeviceDto.PartnerId.HasValue)
                            {
                                switch (deviceClusterFeature.DeviceDto.PartnerId.Value)
                                {
                                    case (int)PartnerId.DormeLioPL:
                                        {
                                            this.ImagePartner.Source = "PartnerDormeLio.png";
                                            break;
                                        }
                                    case (int)PartnerId.TelretiaPL:
                                        {
                                            this.ImagePartner.Source = "PartnerTelretia.jpg";
                                            break;
                                        }
                                    default:
                                        {
                                            this.ImagePartner.Source = "";
                                            break;
                                        }
                                }
                            }
                        }

                        else if (deviceClusterFeature.DeviceUsingDto != null)
                        {
                            // Vehicle in use: only name, number and range are updated; prices,
                            // buttons and partner logo keep their earlier values. Range here uses
                            // N2, so 17.6 shows as 17.60 km.
                            this.SelectedDeviceUsingDto = deviceClusterFeature.DeviceUsingDto;
                            this.SelectedDeviceDto = null;
                            ShowVehicleInfoWindow();

                            if (deviceClusterFeature.DeviceUsingDto.DeviceTypeId.HasValue)
                            {
                                if (deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 1 || deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 2)
                                {
                                    this.VehicleInfoWindowImage.Source = "MapPopupScooter.png";
                                }
                                else if (deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 8 ||
                                    deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 101 ||
                                    deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 102 ||
                                    deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 103 ||
                                    deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 104)
                                {
                                    this.VehicleInfoWindowImage.Source = "MapPopupKickScooter.png";
                                }
                                else if (deviceClusterFeature.DeviceUsingDto.DeviceTypeId == 3)
                                {
                                    this.VehicleInfoWindowImage.Source = "MapPopupTuktuk.png";
                                }
                                else
                                {
                                    this.VehicleInfoWindowImage.Source = null;
                                }
                            }
                            
                            this.VehicleInfoWindowRegisterNumber.Text = deviceClusterFeature.DeviceUsingDto.Name;
                            this.VehicleInfoWindowDeviceNumber.Text = deviceClusterFeature.DeviceUsingDto.DeviceNumber;
                            this.VehicleInfoWindowRange.Text = deviceClusterFeature.DeviceUsingDto.Range.ToString("N2") + " km";
                        }
                        else
                        {
                            // A cluster with neither DTO only clears the image; the window state
                            // set above is kept.
                            this.VehicleInfoWindowImage.Source = null;
                        }

                    }
                    else
                    {
                        HideVehicleInfoWindow();
                    }

                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Subscribes once to map taps; Init calls it a single time, so the handler is not added
        /// twice per page.
        /// </summary>
        void SetInfo()
        {

            mapView.Info += async (sender, args) =>
            {
                // Taps on anything other than a cluster (area polygons, tiles, empty map) skip
                // selection but still refresh the position.
                var myClusterFeature = args.MapInfo.Feature as DeviceClusterFeature;

                if (myClusterFeature != null)
                { 
                    // Clears every earlier selection first so exactly one cluster stays selected;
                    // DataHasChanged then makes the positions layer redraw with the new IsSelected
                    // values.
                    var oldClusterFeatures = featuresPosition.OfType<DeviceClusterFeature>().Where(p => p.IsSelected == true);
                    foreach (var item in oldClusterFeatures)
                    {
                        item.IsSelected = false;
                    }
                    myClusterFeature.IsSelected = true;
                    SetInfoDevice(myClusterFeature);
                    _layerPositions.DataHasChanged();

                }
                // Not awaited, so the handler returns before the location is read.
                this.UpdatePosition();
            };
        }

        /// <summary>
        /// Uses the cached last known location for a quick update, stores it on the shared root and
        /// marks NavigateToDeviceId as -1. A fresh location request is then started but not awaited
        /// and its result is discarded.
        /// </summary>
        async Task UpdatePosition()
        {
            var position = await Geolocation.GetLastKnownLocationAsync();
            if (position != null)
            {
                Scooter.SharedLib.Root.MainRoot.MainRootInstance.CurrentPosition = position;
                this.NavigateToDeviceId = -1;
                this.NewCurrentPosition(position);
            }
            _ = Geolocation.GetLocationAsync();

        }

        /// <summary>
        /// Only the tile layer is added synchronously; InitPointAndLayer is async void and returns
        /// before its layers exist.
        /// </summary>
        public Mapsui.Map CreateMap()
        {
            var map = new Mapsui.Map() { };

            var layer = OpenStreetMap.CreateTileLayer();
            // Marks the tile layer for map info queries.
            layer.IsMapInfoLayer = true;
            map.Layers.Add(layer);

            this.InitPointAndLayer(map);

            return map;
        }

        /// <summary>
        /// Areas are awaited first so the position and usage layers are added after them and
        /// therefore drawn above the area polygons.
        /// </summary>
        async void InitPointAndLayer(Mapsui.Map map)
        {
            await this.AddLayerAreas(map);
            this.AddLayerPositions(map);
            AddLayerActualUsing(map);
        }

        Mapsui.Layers.MemoryLayer _layerPositions { get; set; }

        /// <summary>
        /// Copies latitude and longitude into a new Location. A null result, disabled location or
        /// denied permission passes null to NewCurrentPosition; an unsupported feature or any other
        /// error leaves the position untouched.
        /// </summary>
        async void CheckPosition()
        {
            try
            {
                var position = await Geolocation.GetLocationAsync();
                if (position != null)
                {
                    Scooter.SharedLib.Root.MainRoot.MainRootInstance.CurrentPosition = position;
                    NewCurrentPosition(new Location()
                    {
                        Latitude = position.Latitude,
                        Longitude = position.Longitude
                    });
                }
                else
                    NewCurrentPosition(null);
            }
            catch (FeatureNotSupportedException fnsEx)
            {
            }
            catch (FeatureNotEnabledException fneEx)
            {
                NewCurrentPosition(null);
            }
            catch (PermissionException pEx)
            {
                NewCurrentPosition(null);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Expects "#RRGGBB": the first character is dropped and each pair is parsed as hex. Alpha
        /// is a 0 to 1 fraction scaled to 0 to 255, rounding halves away from zero. Example:
        /// "#FF8000" with 0.5 gives r 255, g 128, b 0 and a 128 (127.5 rounded up). A shorter
        /// string throws.
        /// </summary>
        Mapsui.Styles.Color HtmlConvertToColor(String RGB, decimal alpha)
        {

            RGB = RGB.Substring(1);
            var a = (int)Math.Round(255 * alpha, MidpointRounding.AwayFromZero);
            var r = int.Parse(RGB.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            var g = int.Parse(RGB.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            var b = int.Parse(RGB.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

            Mapsui.Styles.Color color = Mapsui.Styles.Color.FromArgb(a, r, g, b);
            color.A = a;
            return color;
        }
        /// <summary>
        /// A null color falls back to FillDef or OutlineDef. Opacity is computed as 255 times
        /// BackGroundTransparent, rounded, e.g. 0.4 gives 102.
        /// </summary>
        SymbolStyle GetMapAreaStyle(string BackGroundColorHtml, decimal BackGroundTransparent, string BorderColorHtml, decimal BorderTransparent, double BorderWidth = 1)
        {
            Mapsui.Styles.Brush brush = BackGroundColorHtml == null ? FillDef : new Mapsui.Styles.Brush(HtmlConvertToColor(BackGroundColorHtml, BackGroundTransparent));
            Mapsui.Styles.Pen outline = BorderColorHtml == null ? OutlineDef : new Mapsui.Styles.Pen(HtmlConvertToColor(BorderColorHtml, BorderTransparent), BorderWidth);
            return new SymbolStyle { SymbolScale = this.SymbolScale, Fill = brush, Outline = outline, Opacity = (float)Math.Round(255 * BackGroundTransparent, MidpointRounding.AwayFromZero) };
        }

        /// <summary>
        /// Requests the areas with the current user, device data and service hash, builds one
        /// polygon feature per area and adds them to a new "Areas" layer on the given map.
        /// </summary>
        async Task AddLayerAreas(Mapsui.Map map)
        {
            try
            {
                GetAreasResponse areas = await Scooter.SharedLib.Root.MainRoot.MainRootInstance.ScooterClient.GetAreas(new Scooter.Repo.WebShared.WebServices.PublicService.GetAreas.GetAreasRequest()
                {
                    LogedUser = Scooter.SharedLib.Root.MainRoot.MainRootInstance.CurrentUser,
                    DeviceStruct = Scooter.SharedLib.Root.MainRoot.MainRootInstance.DeviceStruct,
                    SecretHash = Scooter.SharedLib.Root.MainRoot.MainRootInstance.WebServiceHash
                });

                Mapsui.Providers.Features featuresArea = new Mapsui.Providers.Features();
                if (areas != null && areas.Areas != null)
                {
                    foreach (var areasMapWithPoint in areas.Areas)
                    {
                        // Areas without points are skipped, so First below is never called on an
                        // empty list.
                        if (areasMapWithPoint.Points.Any() == true)
                        {
                            // One extra slot is reserved for the closing point appended after the
                            // loop.
                            List<Mapsui.Geometries.Point> pointList = new List<Mapsui.Geometries.Point>(areasMapWithPoint.Points.Count + 1);
                            foreach (var gpsPoints in areasMapWithPoint.Points)
                            {
                                var point = SphericalMercator.FromLonLat(Convert.ToDouble(gpsPoints.Lon), Convert.ToDouble(gpsPoints.Lat));
                                pointList.Add(point);
                            }
                            // The first point is appended again to close the ring, but only when
                            // both of its coordinates are present; e.g. three points give a
                            // four-point ring.
                            var lat = areasMapWithPoint.Points.First().Lat;
                            var lon = areasMapWithPoint.Points.First().Lon;
                            if (lat.HasValue && lon.HasValue)
                            {
                                pointList.Add(SphericalMercator.FromLonLat(Convert.ToDouble(lon), Convert.ToDouble(lat)));
                            }


                            // The Label and Type attributes let code reading the feature tell area
                            // polygons apart from vehicle features.
                            Feature feature = new Feature
                            {
                                Geometry = new Polygon(new LinearRing(pointList)),
                                ["Label"] = areasMapWithPoint.Name,
                                ["Type"] = "Area",
                            };
                            // A failure while building one area's style, such as a malformed color
                            // string, drops only that area; the loop continues with the next.
                            try
                            {
                                feature.Styles.Add(GetMapAreaStyle(areasMapWithPoint.BackGroundColorHtml,
                                    areasMapWithPoint.BackGroundTransparent,
                                    areasMapWithPoint.BorderColorHtml,
                                    areasMapWithPoint.BorderTransparent));

                                featuresArea.Add(feature);

                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                        }
                    }

                    // The layer is added whenever the response has an area list, even if no
                    // feature was built. Its own style has a fully transparent fill, so the
                    // per-feature styles give the colors.
                    var layername = "Areas";
                    var layer = new Mapsui.Layers.Layer(layername)
                    {
                        Name = layername,
                        DataSource = new MemoryProvider(featuresArea),
                        Style = new SymbolStyle { Fill = new Mapsui.Styles.Brush(new Mapsui.Styles.Color(0, 0, 0, 0)) /* transparentBrush*/ },
                    };
                    map.Layers.Add(layer);

                }


            }
            catch (Exception ex)
            {
                // Any failure in the request or while building the layer means no areas layer is
                // added; InitPointAndLayer still goes on to add the other layers.
                ex.ToString();
            }
        }
    }
}
