namespace Scooter.SharedLib.Models.Pages
{
    public class MyAccountDocumentsModel
    {
        public string FirstSideDocumentImageBase64 { get; set; }
        public string SecondSideDocumentImageBase64 { get; set; }
        public int PictureCount { get; set; }
    }
}
