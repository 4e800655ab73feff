/*
 * Starts the Blazor WebAssembly app with App mounted on the #app element and registers its
 * services through AddServices, which the tests also call so that both use one setup. That setup
 * is authorization with a policy requiring a signed-in user, cascading authentication state, and
 * singleton sign-in and hero services.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using SuperHeroesApp.ComponentClassLib.Services;
using SuperHeroesApp.WebAssembly.Security;

namespace SuperHeroesApp.WebAssembly
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.RootComponents.Add<App>("#app");
            AddServices(builder.Services);
            await builder.Build().RunAsync();
        }

        public static void AddServices(IServiceCollection services)
        {
            services.AddAuthorizationCore(options => options.AddPolicy("DemoPolicy", policy => policy.RequireAuthenticatedUser()));
            services.AddCascadingAuthenticationState();
            services.AddSingleton<DemoAuthenticationStateProvider>();
            // Resolves the base AuthenticationStateProvider to that same singleton, so the changes
            // raised on log in and log out reach the components reading authentication state.
            services.AddSingleton<AuthenticationStateProvider>(provider => provider.GetRequiredService<DemoAuthenticationStateProvider>());
            services.AddSingleton<ISuperHeroesService, SuperHeroesService>();
        }
    }
}
