/*
 * Drives the app's pages with bUnit on the app's own service setup and checks the rendered markup
 * and the navigation URI. One test takes an account through rejected and accepted sign-ups, a
 * failed and a good log-in, and a log-out, while a navbar rendered once follows along. The other
 * signs in straight through the provider, then adds two heroes and opens one.
 */
using Bunit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using SuperHeroesApp.WebAssembly;
using SuperHeroesApp.WebAssembly.Pages.Security;
using SuperHeroesApp.WebAssembly.Security;
using Xunit;

namespace HeroesApp.Tests
{
    public class AppTests : BunitContext
    {
        public AppTests()
        {
            // Removes the context's earlier registrations so the ones AddServices adds are the
            // ones resolved.
            Services.RemoveAll<IAuthorizationService>();
            Services.RemoveAll<IAuthorizationPolicyProvider>();
            Services.RemoveAll<AuthenticationStateProvider>();
            Program.AddServices(Services);
        }

        private NavigationManager Navigation => Services.GetRequiredService<NavigationManager>();

        /// <summary>
        /// Renders the page, fills its email and password inputs, clicks its button and returns the
        /// markup afterwards.
        /// </summary>
        private string Submit<TPage>(string email, string password) where TPage : IComponent
        {
            var page = Render<TPage>();
            page.Find("input[type=email]").Change(email);
            page.Find("input[type=password]").Change(password);
            page.Find("button").Click();
            return page.Markup;
        }

        [Fact]
        public void UsersSignUpLogInAndOut()
        {
            var navbar = Render<UserData>();
            Assert.Contains("Sign up", navbar.Markup);
            // An empty email is rejected, as the empty password is next.
            Submit<SignUp>("", "secret");
            Assert.Contains("Fill in both fields", Submit<SignUp>("ann@example.com", ""));
            // Neither rejected sign-up navigated, so the URI is still the start page.
            Assert.Equal("http://localhost/", Navigation.Uri);

            // A valid sign-up moves to the login page.
            Submit<SignUp>("ann@example.com", "secret");
            Assert.Equal("http://localhost/login", Navigation.Uri);
            // Signing up the same email again is rejected with the same message, although both
            // fields are filled.
            Assert.Contains("Fill in both fields", Submit<SignUp>("ann@example.com", "other"));
            Assert.Contains("Wrong e-mail or password.", Submit<Login>("ann@example.com", "other"));
            // The wrong password leaves the user signed out, so the navbar still offers log in.
            Assert.Contains("Log in", navbar.Markup);

            Submit<Login>("ann@example.com", "secret");
            Assert.Equal("http://localhost/super-heroes", Navigation.Uri);
            // The navbar updated from the provider's change without being rendered again.
            Assert.Contains("Heroes list", navbar.Markup);

            // Rendering the logout page signs the user out and returns to login.
            Render<Logout>();
            Assert.Equal("http://localhost/login", Navigation.Uri);
            Assert.Contains("Log in", navbar.Markup);
        }

        [Fact]
        public void SignedInUsersAddListAndSeeHeroes()
        {
            // Renders the whole app so routing and the authorization checks apply.
            var app = Render<App>();
            Navigation.NavigateTo("/super-heroes/create");
            // WaitForAssertion retries while rendering settles after navigation, and the create
            // page stays blocked before sign-in.
            app.WaitForAssertion(() => Assert.Contains("Not authorized", app.Markup));

            // This is the singleton the app uses, so signing in here updates the rendered app.
            var authentication = Services.GetRequiredService<DemoAuthenticationStateProvider>();
            authentication.SignUp("ann@example.com", "secret");
            authentication.LogIn("ann@example.com", "secret");
            // Submitting the empty form shows the message from Name's Required attribute.
            app.WaitForAssertion(() => app.Find("form").Submit());
            Assert.Contains("The Name field is required.", app.Markup);

            // Each hero is added from a fresh visit to the create page, so ids follow the order of
            // adding.
            foreach (var name in new[] { "Storm", "Rogue" })
            {
                Navigation.NavigateTo("/super-heroes/create");
                app.WaitForAssertion(() => app.Find("input").Change(name));
                app.Find("form").Submit();
            }
            // Storm got id 1 and Rogue id 2, from the count-based numbering.
            app.WaitForAssertion(() => Assert.Equal("Storm", app.Find("a[href='/super-heroes/1']").TextContent));
            Assert.Equal("Rogue", app.Find("a[href='/super-heroes/2']").TextContent);

            // The details page for id 2 shows Rogue's name as a heading.
            Navigation.NavigateTo("/super-heroes/2");
            app.WaitForAssertion(() => Assert.Contains("<h3>Rogue</h3>", app.Markup));
        }
    }
}
