/*
 * Holds end-of-ride answers: helmet put down, damage flag, integer dirtiness value.
 */
namespace Scooter.SharedLib.Model.Popups
{
    public class FinishDriveModel
    {
        public bool PutDownHelmet { get; set; }
        public bool VehicleIsDamaged { get; set; }
        public int VehicleIsDirty { get; set; }
    }
}
