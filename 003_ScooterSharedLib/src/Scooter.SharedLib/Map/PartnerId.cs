namespace Scooter.SharedLib.Map
{
    public enum PartnerId
    {
        DormeLioPL = 1,
        TelretiaPL = 2
    }
}
