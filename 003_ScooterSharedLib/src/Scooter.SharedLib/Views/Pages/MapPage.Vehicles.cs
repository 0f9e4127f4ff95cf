/*
 * Puts vehicle markers on the Mapsui map and handles the map page's position, QR-scan and
 * external-navigation actions. AddLayerPositions asks the service for free devices near the
 * current position and builds one feature per device, styled by device type. It clusters them and
 * stores them in featuresPosition and a layer that is created once and then reused.
 * AddLayerActualUsing does the same for the user's own in-use device, styled by its using mode.
 * NavigateToDeviceId, set from OpenAppByDeviceNumber, makes AddLayerPositions select and centre a
 * device and makes NewCurrentPosition skip recentering. The QR handler looks devices up in
 * featuresPosition, so it only finds devices once AddLayerPositions has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Scooter.SharedLib.Root;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.UI.Forms;
using Mapsui.Utilities;
using Mapsui.Projection;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.IO;
using Scooter.SharedLib.Map;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.Repo.WebShared.WebServices.Common;
using ZXing.Net.Mobile.Forms;
using Position = Mapsui.UI.Forms.Position;
using Scooter.Repo.WebShared.WebServices.DeviceService;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetDeviceIdByNumber;

namespace Scooter.SharedLib.Views.Pages
{
    public partial class MapPage : ContentPage, IMapPage
    {
        /// <summary>
        /// Fetches the free devices and rebuilds the clustered position layer from them. Being
        /// async void, callers cannot await it. Any exception, including one from the service call,
        /// lands in the outer catch and leaves the existing layer as it was.
        /// </summary>
        private async void AddLayerPositions(Mapsui.Map map)
        {
            try
            {
                // Both stay null when no current position is known, and the service is then called
                // with null coordinates.
                decimal? lat = null;
                decimal? lon = null;

                var loc = MainRoot.MainRootInstance.CurrentPosition;
                if (loc != null)
                {
                    lat = Convert.ToDecimal(loc.Latitude);
                    lon = Convert.ToDecimal(loc.Longitude);
                }

                // The current user, DeviceStruct and the optional coordinates are passed straight
                // through. The returned Devices collection drives everything below.
                var devices = await MainRoot.MainRootInstance.ScooterClient.GetAllFreeDevices(MainRoot.MainRootInstance.CurrentUser,
                        MainRoot.MainRootInstance.DeviceStruct, lat, lon);

                // Replaced on every call rather than appended to. Both the navigate-to-device step
                // below and the QR scan handler search this collection, so they always see the
                // latest fetch.
                featuresPosition = new Features();

                // The counter becomes each feature's Label in fetch order, so the first device is
                // labelled "0", the second "1", and so on.
                int counter = 0;
                var deviceStyleReservation = CreateSvgStyleReservation(1);
                var deviceStyleParking = CreateSvgStyleParking(1);
                var deviceStyleDrive = CreateSvgStyleDrive(1);

                var deviceStyleSelect = CreateSvgStyleSelect(1);

                // Styles are cached per device type id for this call only. Ten devices of type 1
                // therefore share one normal and one selected SymbolStyle, and only two bitmaps
                // are registered instead of twenty.
                Dictionary<int, SymbolStyle> styles = new Dictionary<int, SymbolStyle>();
                Dictionary<int, SymbolStyle> selectedStyles = new Dictionary<int, SymbolStyle>();

                foreach (var device in devices.Devices)
                {

                    // Converts the device's WGS84 longitude/latitude into spherical-mercator map
                    // coordinates. A device whose Lat or Lon is null makes .Value throw, which
                    // ends the whole update in the outer catch.
                    var pointOsm = SphericalMercator.FromLonLat((double)device.Position.Lon.Value, (double)device.Position.Lat.Value);

                    var feature = new DeviceClusterFeature { Geometry = pointOsm, ["Label"] = counter.ToString(), DeviceDto = device };

                    // A device with no type id is filed under key 0. The bitmap switches map 0 to
                    // their default "other" image.
                    int key = 0;
                    if (device.DeviceTypeId.HasValue)
                        key = device.DeviceTypeId.Value;


                    if (!styles.ContainsKey(key))
                    {
                        styles.Add(key, CreateSvgStyle(key));
                    }

                    if (!selectedStyles.ContainsKey(key))
                    {
                        selectedStyles.Add(key, CreateSvgStyleSelect(key));
                    }

                    feature.StylesNormal.Add(styles[key]);
                    feature.StylesSelected.Add(selectedStyles[key]);

                    featuresPosition.Add(feature);

                    counter++;

                    // When the app was opened for a given device number, the matching device's id
                    // is kept for the selection step below. If several devices share that number,
                    // the last one in the list wins.
                    if (!String.IsNullOrWhiteSpace(OpenAppByDeviceNumber))
                    {
                        if (device.DeviceNumber == OpenAppByDeviceNumber)
                        {
                            NavigateToDeviceId = device.Id;
                        }
                    }
                }

                // The memory provider and the cluster provider both receive the same feature
                // collection. The circle image from the image resource is also passed to the
                // cluster provider.
                var memoryProvider = new MemoryProvider(featuresPosition);
                ClusterProvider clusterProvider = new ClusterProvider(memoryProvider, featuresPosition, MainRoot.MainRootInstance.IImagesResource.GetCircleImage());

                // The layer is created and added to the map only on the first call. Later calls
                // just swap the data source, so repeated refreshes never stack extra layers.
                if (_layerPositions == null)
                {
                    // The layer's own style has zero alpha on fill and outline and a zero-width
                    // line. As a result only the per-feature symbol styles are visible.
                    var memoryLayer = new MemoryLayer
                    {
                        Name = "DeviceLayer",
                        DataSource = clusterProvider,

                        Style = new SymbolStyle { SymbolScale = 1, Fill = new Mapsui.Styles.Brush(new Mapsui.Styles.Color(0, 0, 255, 0)), Outline = new Mapsui.Styles.Pen(new Mapsui.Styles.Color(0, 0, 255, 0), 1), Line = new Mapsui.Styles.Pen(new Mapsui.Styles.Color(0, 0, 0, 0), 0) }
                    };
                    // Marks the layer as one the map queries for feature info, so taps can resolve
                    // to these device features.
                    memoryLayer.IsMapInfoLayer = true;

                    _layerPositions = memoryLayer;
                    map.Layers.Add(_layerPositions);
                }
                else
                {
                    _layerPositions.DataSource = clusterProvider;
                }


                // Runs after the layer holds the new features, so the requested device can be
                // found among them.
                if (NavigateToDeviceId.HasValue)
                {
                    try
                    {
                        // FirstOrDefault yields null when the device is not in the free list. In
                        // that case nothing is selected and the map is not moved.
                        var feature = featuresPosition.OfType<DeviceClusterFeature>()
                            .Where(p => p.DeviceDto.Id == NavigateToDeviceId.Value).FirstOrDefault();
                        if (feature is object)
                        {
                            feature.IsSelected = true;
                            SetInfoDevice(feature);

                            var pointOsm = SphericalMercator.FromLonLat((double)feature.DeviceDto.Position.Lon.Value, (double)feature.DeviceDto.Position.Lat.Value);

                            // The my-location marker is moved onto the selected device rather than
                            // onto the user.
                            this.mapView.MyLocationLayer.UpdateMyLocation(new Position(
                                (double)feature.DeviceDto.Position.Lat.Value,
                                (double)feature.DeviceDto.Position.Lon.Value), true);
                            mapView.Navigator.CenterOn(pointOsm);
                            mapView.Navigator.ZoomTo(10);
                            // Home is set so that a later return to home goes back to this device
                            // at resolution index 9. This roughly matches the ZoomTo(10) just
                            // above.
                            NativeMap.Home = n => n.NavigateTo(pointOsm, NativeMap.Resolutions[9]);
                            mapView.Refresh();
                            mapView.RefreshGraphics();
                            mapView.RefreshData();
                            // The inner catch swallows failures here so the final DataHasChanged
                            // still runs. NavigateToDeviceId is not cleared, so the next refresh
                            // selects the same device again.
                            _layerPositions.DataHasChanged();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                _layerPositions.DataHasChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Holds the layer for the user's own in-use device. It stays null until
        /// AddLayerActualUsing first succeeds.
        /// </summary>
        private MemoryLayer _layerActualUsing { get; set; }

        /// <summary>
        /// Makes the window visible before scaling it up so the grow animation is seen. The
        /// IsVisible check stops a second call from replaying the animation.
        /// </summary>
        private async void ShowVehicleInfoWindow()
        {
            if (VehicleInfoWindow != null && !VehicleInfoWindow.IsVisible)
            {
                VehicleInfoWindow.IsVisible = true;
                await VehicleInfoWindow.ScaleTo(1.0, 300);
            }
        }

        /// <summary>
        /// Shrinks the window to zero scale first and only then hides it, so the shrink animation
        /// plays before the window disappears.
        /// </summary>
        private async void HideVehicleInfoWindow()
        {
            if (VehicleInfoWindow != null && VehicleInfoWindow.IsVisible)
            {
                await VehicleInfoWindow.ScaleTo(0.0, 300);
                VehicleInfoWindow.IsVisible = false;
            }
        }

        /// <summary>
        /// Shows at most one feature: the device the current user is using. Its style depends on
        /// the device's using mode.
        /// </summary>
        private async void AddLayerActualUsing(Mapsui.Map map)
        {
            try
            {
                // Both selections are cleared up front. If the service reports no in-use device
                // they stay null, and the info window is hidden below.
                SelectedDeviceDto = null;
                SelectedDeviceUsingDto = null;
                Features features = new Features();

                int counter = 0;
                var deviceStyleReservation = CreateSvgStyleReservation(1);
                var deviceStyleParking = CreateSvgStyleParking(1);
                var deviceStyleDrive = CreateSvgStyleDrive(1);

                var devicesUsing = await MainRoot.MainRootInstance.ScooterClient.GetMyDevice(MainRoot.MainRootInstance.CurrentUser);

                if (devicesUsing is object)
                    if (devicesUsing.DeviceUsingDto is object)
                    {
                        // The in-use device becomes the current selection. SelectedDeviceDto stays
                        // null, which MapNavigationImage_Tapped relies on to pick this device's
                        // position.
                        SelectedDeviceUsingDto = devicesUsing.DeviceUsingDto;
                        SelectedDeviceDto = null;

                        var pointOsm = SphericalMercator.FromLonLat((double)devicesUsing.DeviceUsingDto.Position.Lon.Value, (double)devicesUsing.DeviceUsingDto.Position.Lat.Value);
                        var feature = new DeviceClusterFeature { Geometry = pointOsm, ["Label"] = counter.ToString(), DeviceUsingDto = devicesUsing.DeviceUsingDto };

                        // The UsingMode string picks the marker. "Parking" and "Reservation" get
                        // their own images, and any other value, including null, gets the drive
                        // image. The normal and selected styles are the same, so selecting this
                        // feature does not change its look.
                        switch (devicesUsing.DeviceUsingDto.UsingMode)
                        {
                            case "Parking":
                                feature.StylesNormal.Add(deviceStyleParking);
                                feature.StylesSelected.Add(deviceStyleParking);
                                break;
                            case "Reservation":
                                feature.StylesNormal.Add(deviceStyleReservation);
                                feature.StylesSelected.Add(deviceStyleReservation);
                                break;
                            default:
                                feature.StylesNormal.Add(deviceStyleDrive);
                                feature.StylesSelected.Add(deviceStyleDrive);
                                break;
                        }

                        features.Add(feature);
                        counter++;
                    }

                // Without an in-use device this provider holds an empty collection, which clears
                // the layer's previous marker.
                var memoryProvider = new MemoryProvider(features);

                if (SelectedDeviceDto == null && SelectedDeviceUsingDto == null)
                {
                    HideVehicleInfoWindow();
                }

                // Same create-once rule as the position layer: built and added on the first call,
                // with only the data source replaced afterwards.
                if (_layerActualUsing == null)
                {
                    var memoryLayer = new MemoryLayer
                    {
                        Name = "DeviceLayer",
                        DataSource = memoryProvider,
                        Style = new SymbolStyle { SymbolScale = 1, Fill = new Mapsui.Styles.Brush(new Mapsui.Styles.Color(0, 0, 255, 0)), Outline = new Mapsui.Styles.Pen(new Mapsui.Styles.Color(0, 0, 255, 0), 1), Line = new Mapsui.Styles.Pen(new Mapsui.Styles.Color(0, 0, 0, 0), 0) }
                    };
                    memoryLayer.IsMapInfoLayer = true;
                    _layerActualUsing = memoryLayer;
                    map.Layers.Add(_layerActualUsing);
                }
                else
                {
                    _layerActualUsing.DataSource = memoryProvider;
                }

                _layerActualUsing.DataHasChanged();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A relative offset of zero centres the type bitmap on the device's point. The mode styles
        /// below use a relative 0.5, which shifts the symbol vertically by half its own size.
        /// </summary>
        private static SymbolStyle CreateSvgStyle(int deviceType)
        {
            var bitmap = GetBitmapIdForEmbeddedResource(deviceType);

            return new SymbolStyle { BitmapId = bitmap, SymbolOffset = new Offset(0, 0, true) };
        }

        private static SymbolStyle CreateSvgStyleReservation(double scale)
        {
            var bitmap = GetBitmapIdForEmbeddedResourceReservation();

            return new SymbolStyle { BitmapId = bitmap, SymbolScale = scale, SymbolOffset = new Offset(0, 0.5, true) };
        }

        private static SymbolStyle CreateSvgStyleParking(double scale)
        {
            var bitmap = GetBitmapIdForEmbeddedResourceParking();

            return new SymbolStyle { BitmapId = bitmap, SymbolScale = scale, SymbolOffset = new Offset(0, 0.5, true) };
        }

        private static SymbolStyle CreateSvgStyleDrive(double scale)
        {
            var bitmap = GetBitmapIdForEmbeddedResourceDrive();

            return new SymbolStyle { BitmapId = bitmap, SymbolScale = scale, SymbolOffset = new Offset(0, 0.5, true) };
        }

        private static SymbolStyle CreateSvgStyleSelect(int deviceTypeId)
        {
            var bitmap = GetBitmapIdForEmbeddedResourceSelect(deviceTypeId);

            return new SymbolStyle { BitmapId = bitmap, SymbolOffset = new Offset(0, 0, true) };
        }

        /// <summary>
        /// Picks the map image by device type id. Types 1, 2, 5 and 6 get the scooter image, 3 the
        /// tuktuk image, and 8 and 101–104 the kick-scooter image. Every other value, including 0,
        /// gets the "other" image. Each call wraps the bytes in a new stream and registers a new
        /// bitmap id, which is why callers cache styles.
        /// </summary>
        private static int GetBitmapIdForEmbeddedResource(int deviceType)
        {
            MemoryStream memoryStream = null;

            switch (deviceType)
            {
                case 1:
                case 2:
                case 5:
                case 6:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapScooterImage());
                    break;
                case 3:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapTuktukImage());
                    break;
                case 8:
                case 101:
                case 102:
                case 103:
                case 104:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapKickScooterImage());
                    break;
                case 9:
                case 10:
                case 201:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapOtherImage());
                    break;
                case 4:
                case 7:
                default:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapOtherImage());
                    break;
            }

            // The returned id is what SymbolStyle.BitmapId refers to when the map renders the
            // symbol.
            return BitmapRegistry.Instance.Register(memoryStream);
        }

        /// <summary>
        /// Like the two helpers below, this registers a fresh bitmap on every call.
        /// AddLayerActualUsing calls all three each time it runs.
        /// </summary>
        private static int GetBitmapIdForEmbeddedResourceReservation()
        {
            MemoryStream memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapReservationImage());
            return BitmapRegistry.Instance.Register(memoryStream);
        }

        private static int GetBitmapIdForEmbeddedResourceParking()
        {
            MemoryStream memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapParkingImage());
            return BitmapRegistry.Instance.Register(memoryStream);
        }

        private static int GetBitmapIdForEmbeddedResourceDrive()
        {
            MemoryStream memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapDriveImage());
            return BitmapRegistry.Instance.Register(memoryStream);
        }

        /// <summary>
        /// Uses the same type-to-image mapping as GetBitmapIdForEmbeddedResource but with the
        /// selected-state images. The two switches need to stay in step so a type's normal and
        /// selected markers match.
        /// </summary>
        private static int GetBitmapIdForEmbeddedResourceSelect(int deviceTypeId)
        {
            MemoryStream memoryStream = null;

            switch (deviceTypeId)
            {
                case 1:
                case 2:
                case 5:
                case 6:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapScooterImageSelect());
                    break;
                case 3:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapTuktukImageSelect());
                    break;
                case 8:
                case 101:
                case 102:
                case 103:
                case 104:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapKickScooterImageSelect());
                    break;
                case 9:
                case 10:
                case 201:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapOtherImageSelect());
                    break;
                case 4:
                case 7:
                default:
                    memoryStream = new MemoryStream(MainRoot.MainRootInstance.IImagesResource.GetMapOtherImageSelect());
                    break;
            }

            return BitmapRegistry.Instance.Register(memoryStream);
        }

        /// <summary>
        /// A failure while getting the user is ignored so the page still registers itself and
        /// notifies the detail control.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                await _viewModel.TryGetUser();
            }
            catch (Exception)
            {
                // ignored
            }

            // Publishes this page as the root's IMapPage, after the user lookup has been
            // attempted.
            MainRoot.MainRootInstance.IMapPage = this;

            DeviceDetailControl.OnAppearing();
        }

        /// <summary>
        /// Centres the map on the best known location, and does nothing while NativeMap is null.
        /// Precedence is the root's stored CurrentPosition first, then the passed location, then
        /// the account's default lat/lon, then fixed fallback coordinates. For example, with no
        /// stored position, a null argument and both account defaults set, the account defaults are
        /// used.
        /// </summary>
        public void NewCurrentPosition(Location location)

        {
            try
            {
                if (NativeMap == null)
                {

                }
                else
                {
                    Location loc = location;
                    if (MainRoot.MainRootInstance.CurrentPosition != null)
                    {
                        loc = MainRoot.MainRootInstance.CurrentPosition;
                    }
                    if (loc == null && MainRoot.MainRootInstance.MyAccount != null)
                    {
                        // The account default is used only when both latitude and longitude are
                        // present.
                        if (MainRoot.MainRootInstance.MyAccount.LatDefaultPosition.HasValue && MainRoot.MainRootInstance.MyAccount.LonDefaultPosition.HasValue)
                        {
                            loc = new Location(MainRoot.MainRootInstance.MyAccount.LatDefaultPosition.Value, MainRoot.MainRootInstance.MyAccount.LonDefaultPosition.Value);
                        }
                    }
                    if (loc == null)
                    {
                        // Last resort so the map always has a point to centre on.
                        loc = new Location(52.2297, 21.0122);
                    }


                    var pointOsm = SphericalMercator.FromLonLat(loc.Longitude, loc.Latitude);

                    this.mapView.MyLocationLayer.UpdateMyLocation(new Position(
                        loc.Latitude,
                        loc.Longitude), true);

                    // Skipped while a device navigation is pending, so a position update does not
                    // pull the view away from the device chosen in AddLayerPositions.
                    if (!NavigateToDeviceId.HasValue)
                    {
                        mapView.Navigator.CenterOn(pointOsm);
                        mapView.Navigator.ZoomTo(10);
                        NativeMap.Home = n => n.NavigateTo(pointOsm, NativeMap.Resolutions[9]);
                        mapView.Refresh();
                        mapView.RefreshGraphics();
                        mapView.RefreshData();
                    }


                    // The location marker layer is refreshed even when the view is not recentred.
                    this.mapView.MyLocationLayer.DataHasChanged();
                }
            }
            catch (Exception)
            {
            }
        }

        private void VehicleInfoWindowClose_Tapped(object sender, EventArgs e)
        {

        }

        private void VehicleInfoWindowRent_Tapped(object sender, EventArgs e)
        {

        }

        private void VehicleInfoWindowDetail_Tapped(object sender, EventArgs e)
        {
        }

        private void VehicleInfoWindow_Swiped(object sender, SwipedEventArgs e)
        {
            HideVehicleInfoWindow();
        }

        /// <summary>
        /// Opens a barcode scanner with a torch toggle overlaid and selects the scanned device on
        /// the map.
        /// </summary>
        private void QrImage_Tapped(object sender, EventArgs e)
        {
            var scanPage = new ZXingScannerPage();
            bool isOn = false;

            StackLayout mainStack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var torch = new Image()
            {
                Source = "LightOff.png",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 10),
                HeightRequest = 50,
                WidthRequest = 50,
            };

            var torchTap = new TapGestureRecognizer();
            // The handler captures the scanPage variable rather than the first page object. Once
            // the variable is reassigned below, ToggleTorch acts on the page that is actually
            // shown.
            torchTap.Tapped += (img, ev) =>
            {
                // The icon is chosen before isOn flips, so tapping while off shows the on image
                // and then records on.
                torch.Source = (isOn) ? "LightOff.png" : "LightOn.png";
                isOn = !isOn;
                scanPage.ToggleTorch();
            };
            torch.GestureRecognizers.Add(torchTap);

            mainStack.Children.Add(torch);
            // The scanner that is pushed is this one, built with the overlay containing the torch
            // icon.
            scanPage = new ZXingScannerPage(null, mainStack);

            scanPage.OnScanResult += (result) => {
                scanPage.IsScanning = false; // stop analysis until we navigate away so we don't keep reading barcodes
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Only the text after the last slash is used as the device number. For
                    // example, a code reading "a/b/AB12" becomes "AB12", and text without a slash
                    // is used whole.
                    string number = result.Text;
                    if (number.Contains("/"))
                    {
                        int pos = number.LastIndexOf("/") + 1;
                        number = number.Substring(pos);
                    }

                    GetDeviceIdByNumberResponse response;
                    try
                    {
                        response = await MainRoot.MainRootInstance.ScooterClient.GetDeviceIdByNumber(MainRoot.MainRootInstance.CurrentUser, number);
                    }
                    catch (Exception)
                    {
                        // A failed lookup shows a try-again popup and returns. Because scanning
                        // was already stopped, the scanner page stays open but no longer reads
                        // codes.
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new Model.Popups.PopupModel(Scooter.SharedLib.Resources.AppResourceShared.MapPage_TryAgaintInAMinute)));
                        return;
                    }

                    // The device is looked up only when CheckResponse accepts the response's error
                    // info.
                    if (await MainRoot.MainRootInstance.CheckResponse(response?.ErrorInfo))
                    {

                        // Searches only the free devices loaded by AddLayerPositions. If the
                        // scanned device is not among them, nothing happens and the scanner page
                        // stays pushed.
                        var feature = featuresPosition.OfType<DeviceClusterFeature>()
                            .Where(p => p.DeviceDto.Id == response.DeviceId).FirstOrDefault();
                        if (feature is object)
                        {
                            // The scanner is popped first, so the selection and recentring happen
                            // on the map page.
                            await Navigation.PopAsync(); // pop the page off the app and go back to your main page.
                            feature.IsSelected = true;
                            SetInfoDevice(feature);

                            var pointOsm = SphericalMercator.FromLonLat((double)feature.DeviceDto.Position.Lon.Value, (double)feature.DeviceDto.Position.Lat.Value);

                            mapView.Navigator.CenterOn(pointOsm);
                            // Five ZoomIn steps bring the view close to the device. Home is then
                            // pinned to the last, finest resolution in the list.
                            mapView.Navigator.ZoomIn();
                            mapView.Navigator.ZoomIn();
                            mapView.Navigator.ZoomIn();
                            mapView.Navigator.ZoomIn();
                            mapView.Navigator.ZoomIn();
                            NativeMap.Home = n => n.NavigateTo(pointOsm, NativeMap.Resolutions[NativeMap.Resolutions.Count - 1]);
                            mapView.Refresh();
                            mapView.RefreshGraphics();
                            mapView.RefreshData();
                            _layerPositions.DataHasChanged();
                        }
                    }
                });
            };
            Navigation.PushAsync(scanPage);
        }

        /// <summary>
        /// Builds a "lat,lon" text for an external maps app. A selected free device takes
        /// precedence over the in-use device, and nothing opens when neither is set.
        /// </summary>
        private void MapNavigationImage_Tapped(object sender, EventArgs e)
        {
            var loc = "";
            if (this.SelectedDeviceDto is object)
            {
                // Decimal ToString follows the current culture, so commas are replaced with dots.
                // For example, "52,2297" in a comma-decimal culture becomes "52.2297".
                loc = SelectedDeviceDto.Position.Lat.Value.ToString().Replace(",", ".")  + "," + SelectedDeviceDto.Position.Lon.Value.ToString().Replace(",", ".");
            }
            else if (this.SelectedDeviceUsingDto is object)
            {
                loc = SelectedDeviceUsingDto.Position.Lat.Value.ToString().Replace(",", ".") + "," + SelectedDeviceUsingDto.Position.Lon.Value.ToString().Replace(",",".");
            }

            if(!string.IsNullOrEmpty(loc))
            {
                string uriString;

                // iOS gets a web maps query, and Android gets a geo URI that carries the
                // coordinates both as the point and as the query. On other platforms uriString
                // stays empty and nothing is launched.
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        uriString = "http://maps.apple.com/?q=" + loc;
                        break;

                    case Device.Android:
                        uriString = "geo:" + loc +"?q=" + loc;
                        break;

                    default:
                        uriString = string.Empty;
                        break;
                }

                if(!string.IsNullOrEmpty(uriString))
                {
                    // OpenAsync is not awaited, so the handler returns before the external app has
                    // been opened.
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri(uriString));
                }
            }


        }
    }
}
