/*
 * Declares asynchronous reads of every hero or one hero by id, and the adding of a hero.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SuperHeroesApp.ComponentClassLib.Models;

namespace SuperHeroesApp.ComponentClassLib.Services
{
    public interface ISuperHeroesService
    {
        Task<IEnumerable<SuperHeroModel>> GetSuperHeroes();

        Task<SuperHeroModel> GetSuperHero(int id);

        Task AddSuperHeroAsync(SuperHeroModel model);
    }
}
