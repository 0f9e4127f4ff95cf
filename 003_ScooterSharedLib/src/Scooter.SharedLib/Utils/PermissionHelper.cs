using Newtonsoft.Json;
using Scooter.Repo.WebShared.Tools;
using Scooter.SharedLib.Models;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Xamarin.Forms;

namespace Scooter.SharedLib.Utils
{
    public static class PermissionHelper
    {
        private static IInternalStorage Storage => DependencyService.Get<IInternalStorage>();
        private static ILogin Login => DependencyService.Get<ILogin>();

        public static void SaveLogin(PermissionLoginToStoreModel model)
        {
            Write(Consts.PermissionLoginFileName, new PermissionLoginToStoreModel
            {
                EmailOrPhone = model.EmailOrPhone,
                Password = Login.Crypt(model.Password)
            });
        }

        public static PermissionLoginToStoreModel GetLogin()
        {
            var model = Read<PermissionLoginToStoreModel>(Consts.PermissionLoginFileName);
            if (model != null)
                model.Password = Login.Decrypt(model.Password);
            return model;
        }

        public static void CleanSavedLogin()
        {
            Storage.WriteFile(Consts.PermissionLoginFileName, string.Empty);
        }

        public static void SaveUser()
        {
            var user = MainRoot.MainRootInstance.CurrentUser;
            Write(Consts.UserIdentityFileName, new UserIdentityToStore { UserId = user.UserId, UserToken = user.UserToken });
        }

        public static UserIdentityToStore GetUser()
        {
            return Read<UserIdentityToStore>(Consts.UserIdentityFileName);
        }

        public static void SaveAdmin(string system)
        {
            var user = MainRoot.MainRootInstance.CurrentUser;
            Write(Consts.AdminIdentityFileName, new AdminIdentityToStore { UserId = user.UserId, UserToken = user.UserToken, System = system });
        }

        public static AdminIdentityToStore GetAdmin()
        {
            return Read<AdminIdentityToStore>(Consts.AdminIdentityFileName);
        }

        public static void SaveUserCulture(string cultureName)
        {
            Storage.WriteFile(Consts.UserCultureFileName, cultureName);
        }

        public static string GetUserCulture()
        {
            return Storage.ReadFile(Consts.UserCultureFileName);
        }

        public static void LogoutClean()
        {
            Storage.WriteFile(Consts.UserIdentityFileName, string.Empty);
            Storage.WriteFile(Consts.AdminIdentityFileName, string.Empty);
        }

        public static string Strip(string password)
        {
            return password?.Trim() ?? string.Empty;
        }

        private static void Write(string fileName, object value)
        {
            Storage.WriteFile(fileName, JsonConvert.SerializeObject(value));
        }

        private static T Read<T>(string fileName) where T : class
        {
            string json = Storage.ReadFile(fileName);
            return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
