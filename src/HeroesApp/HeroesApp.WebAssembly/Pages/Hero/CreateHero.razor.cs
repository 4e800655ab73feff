/*
 * Renders the page for adding a hero, open only to users who pass the DemoPolicy authorization
 * policy. It hosts the library's CreateSuperHero form and a back link to the hero list. When the
 * form raises OnSuperHeroAdded, AddHero saves the model through the injected service and then
 * navigates back to the list.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using SuperHeroesApp.ComponentClassLib.Services;

namespace SuperHeroesApp.WebAssembly.Pages.Hero
{
    [Authorize(Policy = "DemoPolicy")]
    [Route("/super-heroes/create")]
    public class CreateHero : ComponentBase
    {
        [Inject]
        private ISuperHeroesService SuperHeroesService { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ComponentClassLib.Components.CreateSuperHero.CreateSuperHero>(0);
            // Creating the callback with this as its receiver makes Blazor re-render this
            // component once AddHero's task finishes.
            builder.AddAttribute(1, "OnSuperHeroAdded", EventCallback.Factory.Create<ComponentClassLib.Models.SuperHeroModel>(this, AddHero));
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n");
            builder.OpenElement(3, "div");
            builder.AddMarkupContent(4, "\r\n    ");
            builder.OpenComponent<NavLink>(5);
            builder.AddAttribute(6, "Match", NavLinkMatch.All);
            builder.AddAttribute(7, "href", "/super-heroes");
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddContent(9, "<< Back")));
            builder.CloseComponent();
            builder.AddMarkupContent(10, "\r\n");
            builder.CloseElement();
        }

        private async Task AddHero(ComponentClassLib.Models.SuperHeroModel model)
        {
            await SuperHeroesService.AddSuperHeroAsync(model);
            // This runs only after the save has been awaited, so an exception from the save stops
            // navigation; the relative path is resolved against the app's base URI.
            NavigationManager.NavigateTo("super-heroes");
        }
    }
}
