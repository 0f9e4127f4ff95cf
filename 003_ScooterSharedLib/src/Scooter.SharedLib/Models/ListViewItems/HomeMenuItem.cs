namespace Scooter.SharedLib.Models.ListViewItems
{
    public class HomeMenuItem
    {
        public MenuPageType Id { get; set; }
        public string Title { get; set; }
    }
}
