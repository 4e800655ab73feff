// Stand-in for a sign-in server: keeps signed-up accounts in the browser tab's memory.
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Authorization;

namespace SuperHeroesApp.WebAssembly.Security
{
    /// <summary>
    /// Holds the accounts and the current user, and raises an authentication change on each log in
    /// or log out.
    /// </summary>
    public class DemoAuthenticationStateProvider : AuthenticationStateProvider
    {
        /// <summary>
        /// Keyed by email with the default ordinal comparer, so emails differing only in letter
        /// case are separate accounts.
        /// </summary>
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        /// <summary>
        /// An identity without an authentication type is not authenticated, so the user starts
        /// signed out.
        /// </summary>
        private ClaimsPrincipal _user = new ClaimsPrincipal(new ClaimsIdentity());

        public override Task<AuthenticationState> GetAuthenticationStateAsync() => Task.FromResult(new AuthenticationState(_user));

        /// <summary>
        /// Fails on a null or empty field, and on an email already present, because TryAdd keeps
        /// the first password.
        /// </summary>
        public bool SignUp(string email, string password) =>
            !string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(password) && _passwords.TryAdd(email, password);

        public bool LogIn(string email, string password)
        {
            // A null email is looked up as "", which SignUp never stores, so it fails without
            // throwing.
            if (!_passwords.TryGetValue(email ?? "", out var stored) || stored != password)
            {
                return false;
            }
            // The "Demo" authentication type makes this identity count as authenticated.
            SetUser(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, email) }, "Demo"));
            return true;
        }

        public void LogOut() => SetUser(new ClaimsIdentity());

        private void SetUser(ClaimsIdentity identity)
        {
            _user = new ClaimsPrincipal(identity);
            // Listeners such as the cascading authentication state re-render with the new user.
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        }
    }
}
