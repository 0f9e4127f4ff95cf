/*
 * Shows one past ride on a map. The page builds an OpenStreetMap tile map, fetches the logged
 * positions for the view model's item through the shared client, and draws them as a blue line
 * with a green start marker and a red end marker, zoomed to fit. Setup runs from the view-model
 * constructor as an async void call. A failed request, or a route with fewer than two points, ends
 * in an alert popup instead of a trace. Finally the location marker is placed from the current
 * position, the account default, or fixed coordinates.
 */
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Projection;
using Mapsui.Providers;
using Mapsui.Styles;
using Mapsui.Utilities;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUsingHistoryDetails;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.Views.Popups;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Mapsui.Styles.Color;
using Brush = Mapsui.Styles.Brush;

namespace Scooter.SharedLib.Views.Pages
{
    using Map = Mapsui.Map;
    [DesignTimeVisible(false)]
    public partial class HistoryDetailPage : ContentPage
    {
        private HistoryDetailViewModel viewModel;
        public Map NativeMap { get; set; }

        public HistoryDetailPage(HistoryDetailViewModel viewModel)
        {
            InitializeComponent();
            // The field and the binding context hold the same view model instance, so XAML
            // bindings and Init read the same item.
            BindingContext = this.viewModel = viewModel;

            // Init is async void, so the constructor returns before the history request finishes,
            // and the tile map shows without a trace until then.
            Init();
        }

        private async void Init()
        {
            // Rotation is allowed, but the map stays snapped north-up until turned past 30
            // degrees, and re-snaps once back within 5 degrees.
            mapView.RotationLock = false;
            mapView.UnSnapRotationDegrees = 30;
            mapView.ReSnapRotationDegrees = 5;

            // The map must exist before the trace layer is added below and before
            // NewCurrentPosition runs, because that method does nothing while NativeMap is null.
            NativeMap = CreateMap();
            mapView.Map = NativeMap;

            List<Mapsui.Geometries.Point> points;
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.GetUsingHistoryDetails(new GetUsingHistoryDetailsRequest
                {
                    DeviceUsingId = viewModel.Item.DeviceUsingLogId,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });

                // Each position is projected to spherical Mercator, the projection of the tile
                // layer, with longitude passed first. A missing Lat or Lon becomes 0 and is
                // plotted on that axis rather than skipped.
                points = response.Positions
                    .Select(p => SphericalMercator.FromLonLat(Convert.ToDouble(p.Lon.GetValueOrDefault()), Convert.ToDouble(p.Lat.GetValueOrDefault())))
                    .ToList();
            }
            catch (Exception)
            {
                // Any failure, including a null Positions list reaching Select, leaves only the
                // tile map and asks the user to retry.
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute)), true);
                return;
            }

            // A line needs two points, and GetTraceFeatures indexes the first and last, so zero or
            // one point shows the archive message instead.
            if (points.Count < 2)
            {
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel("Route details have been moved to the archive. Contact the administrator.")), true);

                return;
            }

            NativeMap.Layers.Add(GenerateTraceLayer(points));

            // The box spans every point, and Fit scales the view so the whole route is visible.
            mapView.Navigator.NavigateTo(new BoundingBox(points), ScaleMethod.Fit);

            VehicleInfoWindow.IsVisible = true;

            NewCurrentPosition();

        }

        private ILayer GenerateTraceLayer(List<Mapsui.Geometries.Point> points)
        {
            // A null layer style means only the per-feature styles from GetTraceFeatures are
            // drawn.
            return new Layer("TrackLogs")
            {
                Name = "TrackLogs",
                DataSource = new MemoryProvider(GetTraceFeatures(points)),
                Style = null
            };
        }

        private Features GetTraceFeatures(List<Mapsui.Geometries.Point> points)
        {
            // Features draw in order: line, start marker, end marker. If a ride starts and ends at
            // the same point, the red end marker covers the green one.
            return new Features
            {
                new Feature()
                {
                    Geometry = new LineString(points),
                    Styles = new List<IStyle>
                    {
                        new SymbolStyle()
                        {
                            Line = new Pen
                            {
                                Color = Color.Blue,
                                Width = 4
                            }
                        }
                    }
                },
                new Feature()
                {
                    Geometry = points[0],
                    Styles = new List<IStyle>
                    {
                        new SymbolStyle()
                        {
                            // Half the default symbol size keeps the markers from hiding the line
                            // ends.
                            SymbolScale = 0.5,
                            Fill = new Brush(Color.Green),
                            Outline = new Pen
                            {
                                Color = Color.Green
                            }
                        }
                    }
                },
                new Feature()
                {
                    Geometry = points[points.Count - 1],
                    Styles = new List<IStyle>
                    {
                        new SymbolStyle
                        {
                            SymbolScale = 0.5,
                            Fill = new Brush(Color.Red),
                            Outline = new Pen
                            {
                                Color = Color.Red
                            }
                        }
                    }
                }
            };
        }

        public Map CreateMap()
        {
            var map = new Map();
            // The tile layer is added first, so layers added later, such as the trace, draw above
            // it.
            map.Layers.Add(OpenStreetMap.CreateTileLayer());
            return map;
        }

        /// <summary>
        /// This constructor uses a blank item and never runs Init, so no map is built, no request
        /// is sent and NativeMap stays null.
        /// </summary>
        public HistoryDetailPage()
        {
            InitializeComponent();

            var item = new DeviceUsingItem();

            viewModel = new HistoryDetailViewModel(item);
            BindingContext = viewModel;
        }

        /// <summary>
        /// The location is chosen in priority order: the device's current position, then the
        /// account default if both latitude and longitude are set, then fixed coordinates.
        /// </summary>
        public void NewCurrentPosition()
        {
            try
            {
                if (NativeMap != null)
                {
                    Location location = null;

                    if (MainRoot.MainRootInstance.CurrentPosition != null)
                    {
                        location = MainRoot.MainRootInstance.CurrentPosition;
                    }

                    if (location == null && MainRoot.MainRootInstance.MyAccount != null)
                    {
                        if (MainRoot.MainRootInstance.MyAccount.LatDefaultPosition.HasValue && MainRoot.MainRootInstance.MyAccount.LonDefaultPosition.HasValue)
                        {
                            location = new Location(MainRoot.MainRootInstance.MyAccount.LatDefaultPosition.Value, MainRoot.MainRootInstance.MyAccount.LonDefaultPosition.Value);
                        }
                    }          
                    // jak nie ma nic to pokazujemy centrum miasta
                    if (location == null)
                    {
                        location = new Location(52.229700d, 21.012200d);
                    }

                    // Position takes latitude then longitude, matching Location's order.
                    mapView.MyLocationLayer.UpdateMyLocation(new Mapsui.UI.Forms.Position(location.Latitude, location.Longitude), true);
                    // This marks the location layer as changed so the moved marker is redrawn.
                    mapView.MyLocationLayer.DataHasChanged();
                }
            }
            catch (Exception)
            {
                // Ignored
            }
        }
    }
}
