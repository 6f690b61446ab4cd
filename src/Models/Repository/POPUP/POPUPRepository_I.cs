/*
 * Declares data access for POPUPDto plus a code lookup over CommonDto. Each query and write takes
 * a string SqlMap together with a DTO. Insert, Update and Delete return nothing.
 */
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.POPUP;
using System.Collections.Generic;
namespace DorleVia.Models.Repository.POPUP
{
    public interface POPUPRepository_I
    {
        /// <summary>
        /// This is the only member that uses CommonDto instead of POPUPDto, both as its argument
        /// and in its result list.
        /// </summary>
        IList<CommonDto> DropDownCodeList(string SqlMap, CommonDto ComnD);
        POPUPDto Select(string SqlMap, POPUPDto POPUPD);
        IList<POPUPDto> SelectList(string SqlMap, POPUPDto POPUPD); //그리드
        IList<POPUPDto> List(string SqlMap, POPUPDto POPUPD); //목록
        string SelectString(string SqlMap, POPUPDto POPUPD);

        void Insert(string SqlMap, POPUPDto POPUPD);
        void Update(string SqlMap, POPUPDto POPUPD);
        void Delete(string SqlMap, POPUPDto POPUPD);

        void Begin();
        void Commit();
        void RollBack();
    }
}
