/*
 * Lists the pages the menu can open, and NavigateFromMenu in IMainPage takes one of these values
 * to pick its target. The values are numbered by position, so inserting a member renumbers the
 * ones after it.
 */
namespace Scooter.SharedLib.Models.ListViewItems
{
    public enum MenuPageType
    {
        AdminVehicleDetails,
        Main,
        Login,
        LoginByAdmin,
        ForgotPassword,
        Map,
        ChangeLanguage,
        Contact,
        Scanner,
        MyConsents,
        Package,
        ReportProblem,
        MyAccount,
        Invoices
    }
}
