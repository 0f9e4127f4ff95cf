/*
 * Wraps a Facebook login session: it exposes the current access token, a settable callback that
 * takes two strings when the token changes, and Logout.
 */
using System;

namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IFacebookLoginService
    {
        string AccessToken { get; }
        Action<string, string> AccessTokenChanged { get; set; }
        void Logout();
    }
}
