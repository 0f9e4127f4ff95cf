namespace Scooter.SharedLib.Views.Pages {
    
    
    /// <summary>
    /// MapPage
    /// </summary>
    public partial class MapPage : global::Xamarin.Forms.ContentPage, global::Scooter.SharedLib.Services.Interfaces.IMapPage {
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(MapPage));
            AppDictionary = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ResourceDictionary>(this, "AppDictionary");
            MainStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.AbsoluteLayout>(this, "MainStack");
            clusterCircle = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "clusterCircle");
            mapView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Mapsui.UI.Forms.MapView>(this, "mapView");
            DeviceDetailControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Scooter.SharedLib.Controls.Header.DeviceDetail>(this, "DeviceDetailControl");
            VehicleInfoWindow = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "VehicleInfoWindow");
            VehicleInfoWindowImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "VehicleInfoWindowImage");
            VehicleInfoWindowRegisterNumber = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "VehicleInfoWindowRegisterNumber");
            VehicleInfoWindowDeviceNumber = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "VehicleInfoWindowDeviceNumber");
            VehicleInfoWindowRange = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "VehicleInfoWindowRange");
            ImagePartner = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImagePartner");
            RidePriceLabelPLN = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "RidePriceLabelPLN");
            RidePriceMinimumRideLabelPLN = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "RidePriceMinimumRideLabelPLN");
            RidePriceMinimumParkingLabelPLN = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "RidePriceMinimumParkingLabelPLN");
            RidePriceParkingLabelPLN = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "RidePriceParkingLabelPLN");
            RidePriceDayLabelPLN = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "RidePriceDayLabelPLN");
            ButtonForeginClient = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Scooter.SharedLib.Controls.AnyButton>(this, "ButtonForeginClient");
            ButtonReservation = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Scooter.SharedLib.Controls.AnyButton>(this, "ButtonReservation");
        }
    }
}
