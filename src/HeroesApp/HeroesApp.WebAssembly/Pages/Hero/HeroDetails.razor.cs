/*
 * Shows one hero, restricted to DemoPolicy users, with the hero's id taken from the integer route
 * segment. OnInitializedAsync fetches the hero into _hero. Until that field is set,
 * BuildRenderTree shows a loading message; after that, it passes the hero to the library's
 * SuperHeroDetails component. The back link to the list is rendered in both states.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Authorization;
using SuperHeroesApp.ComponentClassLib.Services;
using SuperHeroesApp.ComponentClassLib.Models;

namespace SuperHeroesApp.WebAssembly.Pages.Hero
{
    [Authorize(Policy = "DemoPolicy")]
    [Route("/super-heroes/{heroId:int}")]
    public class HeroDetails : ComponentBase
    {
        [Inject]
        private ISuperHeroesService SuperHeroesService { get; set; }

        [Parameter]
        public int HeroId { get; set; }

        private SuperHeroModel _hero;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The first render runs while the fetch is still awaited, so _hero is null at that
            // point. If the service returns null, the page also stays on this branch.
            if (_hero == null)
            {
                builder.AddContent(0, "    ");
                builder.AddMarkupContent(1, "<p>Loading...</p>\r\n");
            }
            else
            {
                builder.AddContent(2, "    ");
                builder.OpenComponent<ComponentClassLib.Components.SuperHeroDetails.SuperHeroDetails>(3);
                builder.AddAttribute(4, "Hero", _hero);
                builder.CloseComponent();
                builder.AddMarkupContent(5, "\r\n");
            }
            builder.OpenElement(6, "div");
            builder.AddMarkupContent(7, "\r\n    ");
            builder.OpenComponent<NavLink>(8);
            builder.AddAttribute(9, "Match", NavLinkMatch.All);
            builder.AddAttribute(10, "href", "/super-heroes");
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(content => content.AddContent(12, "<< Back")));
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n");
            builder.CloseElement();
        }

        protected override async Task  OnInitializedAsync()
        {
            _hero = await SuperHeroesService.GetSuperHero(HeroId);
        }
    }
}
