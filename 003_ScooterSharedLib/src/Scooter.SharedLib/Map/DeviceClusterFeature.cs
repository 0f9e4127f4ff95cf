using Mapsui.Providers;
using Mapsui.Styles;
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;

namespace Scooter.SharedLib.Map
{
    public class DeviceClusterFeature : Feature
    {
        private bool _isSelected;

        public DeviceDto DeviceDto { get; set; }
        public DeviceUsingDto DeviceUsingDto { get; set; }

        public List<IStyle> StylesNormal { get; } = new List<IStyle>();
        public List<IStyle> StylesSelected { get; } = new List<IStyle>();

        public DeviceClusterFeature()
        {
            Styles = StylesNormal;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                Styles = value ? StylesSelected : StylesNormal;
            }
        }
    }
}
