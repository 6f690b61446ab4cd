/*
 * Declares data access over HomeDto, where each read or write pairs a string SqlMap with a
 * HomeDto. Reads return a single HomeDto, a list, an int or a string.
 */
using DorleVia.Models.Dto.Home;
using System.Collections.Generic;

namespace DorleVia.Models.Repository.Home
{
    public interface HomeRepository_I
    {
        HomeDto Select(string SqlMap, HomeDto HMD);
        IList<HomeDto> SelectList(string SqlMap, HomeDto HMD);
        int SelectInt(string SqlMap, HomeDto HMD);
        string SelectString(string SqlMap, HomeDto HMD);

        void Insert(string SqlMap, HomeDto HMD);
        void Update(string SqlMap, HomeDto HMD);
        void Delete(string SqlMap, HomeDto HMD);

        /// <summary>
        /// Begin, Commit and RollBack take no arguments, so no transaction state passes through
        /// these calls.
        /// </summary>
        void Begin();
        void Commit();
        void RollBack();
    }
}
