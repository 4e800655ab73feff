/*
 * Keeps heroes in a list that lasts as long as the service instance, singleton in the app, and
 * numbers each added hero.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SuperHeroesApp.ComponentClassLib.Models;

namespace SuperHeroesApp.ComponentClassLib.Services
{
    public class SuperHeroesService : ISuperHeroesService
    {
        private readonly List<SuperHeroModel> _heroes = new List<SuperHeroModel>();

        public Task<IEnumerable<SuperHeroModel>> GetSuperHeroes() => Task.FromResult<IEnumerable<SuperHeroModel>>(_heroes);

        /// <summary>
        /// Gives null when no hero has the id.
        /// </summary>
        public Task<SuperHeroModel> GetSuperHero(int id) => Task.FromResult(_heroes.FirstOrDefault(hero => hero.Id == id));

        public Task AddSuperHeroAsync(SuperHeroModel model)
        {
            // The id is one past the current count, so the first hero gets 1 and the second 2.
            model.Id = _heroes.Count + 1;
            _heroes.Add(model);
            return Task.CompletedTask;
        }
    }
}
