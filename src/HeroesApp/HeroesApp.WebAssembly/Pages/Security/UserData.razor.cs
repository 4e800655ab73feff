/*
 * Builds a dark navigation bar whose links depend on the current user's authorization. An
 * AuthorizeView evaluates the DemoPolicy policy and renders one of two fragments. Users who pass
 * the policy get links to the hero list and to log out; all others get links to log in and to sign
 * up. All four links share the NavLinkClass styling and use exact URL matching.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace SuperHeroesApp.WebAssembly.Pages.Security
{
    public class UserData : ComponentBase
    {
        /// <summary>
        /// All four NavLink components use this value, so their styling stays identical.
        /// </summary>
        private const string NavLinkClass = "navbar-brand d-flex align-items-center";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "navbar navbar-dark bg-dark box-shadow");
            builder.AddMarkupContent(2, "\r\n    ");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container d-flex justify-content-between");
            builder.AddMarkupContent(5, "\r\n        ");
            // AuthorizeView reads the cascaded authentication state and checks the policy against
            // it. This markup therefore relies on an ancestor supplying that state.
            builder.OpenComponent<AuthorizeView>(6);
            builder.AddAttribute(7, "Policy", "DemoPolicy");
            // The fragment receives the AuthenticationState as context but does not use it. Only
            // the outcome of the policy check decides whether this fragment or NotAuthorized is
            // rendered.
            builder.AddAttribute(8, "Authorized", (RenderFragment<AuthenticationState>)(context => authorized =>
            {
                authorized.AddMarkupContent(9, "\r\n                ");
                authorized.OpenComponent<NavLink>(10);
                authorized.AddAttribute(11, "class", NavLinkClass);
                // NavLinkMatch.All marks the link active only when the whole current URL matches
                // /super-heroes, not for subpaths such as /super-heroes/5.
                authorized.AddAttribute(12, "Match", NavLinkMatch.All);
                authorized.AddAttribute(13, "href", "/super-heroes");
                authorized.AddAttribute(14, "ChildContent", (RenderFragment)(content => content.AddContent(15, "Heroes list")));
                authorized.CloseComponent();
                authorized.AddMarkupContent(16, "\r\n                ");
                authorized.OpenComponent<NavLink>(17);
                authorized.AddAttribute(18, "class", NavLinkClass);
                authorized.AddAttribute(19, "Match", NavLinkMatch.All);
                authorized.AddAttribute(20, "href", "/logout");
                authorized.AddAttribute(21, "ChildContent", (RenderFragment)(content => content.AddContent(22, "Log out")));
                authorized.CloseComponent();
                authorized.AddMarkupContent(23, "\r\n            ");
            }));
            // Sequence numbers continue from 25 instead of restarting, so every frame in this
            // component has its own fixed number. Blazor's diffing relies on those numbers to
            // match frames between renders.
            builder.AddAttribute(24, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorized =>
            {
                notAuthorized.AddMarkupContent(25, "\r\n                ");
                notAuthorized.OpenComponent<NavLink>(26);
                notAuthorized.AddAttribute(27, "class", NavLinkClass);
                notAuthorized.AddAttribute(28, "Match", NavLinkMatch.All);
                notAuthorized.AddAttribute(29, "href", "/login");
                notAuthorized.AddAttribute(30, "ChildContent", (RenderFragment)(content => content.AddContent(31, "Log in")));
                notAuthorized.CloseComponent();
                notAuthorized.AddMarkupContent(32, "\r\n                ");
                notAuthorized.OpenComponent<NavLink>(33);
                notAuthorized.AddAttribute(34, "class", NavLinkClass);
                notAuthorized.AddAttribute(35, "Match", NavLinkMatch.All);
                notAuthorized.AddAttribute(36, "href", "/sign-up");
                notAuthorized.AddAttribute(37, "ChildContent", (RenderFragment)(content => content.AddContent(38, "Sign up")));
                notAuthorized.CloseComponent();
                notAuthorized.AddMarkupContent(39, "\r\n            ");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(40, "\r\n    ");
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n");
            builder.CloseElement();
        }
    }
}
