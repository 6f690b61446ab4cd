/*
 * Thin data access for POPUPDto: every method hands an iBATIS statement id and the DTO as
 * parameter object to the shared Mapper.Instance() and returns the mapped object, list or string.
 * Begin, Commit and RollBack use that same mapper, so a caller can wrap several of these calls in
 * one transaction by calling Begin first and ending with Commit or RollBack.
 */
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataMapper;
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.POPUP;
using DorleVia.Models.Model;

namespace DorleVia.Models.Repository.POPUP
{
    public class POPUPRepository : POPUPRepository_I
    {
        #region DropDownList
    
        /// <summary>
        /// Rows are mapped onto CommonDto rather than POPUPDto, so the statement's result must fit
        /// CommonDto's properties.
        /// </summary>
        public IList<CommonDto> DropDownCodeList(string SqlMap, CommonDto ComnD)
        {
            return Mapper.Instance().QueryForList<CommonDto>(SqlMap, ComnD);
        }

        #endregion

        #region SELECT

        public POPUPDto Select(string SqlMap, POPUPDto POPUPD)
        {
            return Mapper.Instance().QueryForObject<POPUPDto>(SqlMap, POPUPD);
        }

        public IList<POPUPDto> SelectList(string SqlMap, POPUPDto POPUPD)
        {
            return Mapper.Instance().QueryForList<POPUPDto>(SqlMap, POPUPD);
        }

        /// <summary>
        /// Same call as SelectList.
        /// </summary>
        public IList<POPUPDto> List(string SqlMap, POPUPDto POPUPD)
        {

            return Mapper.Instance().QueryForList<POPUPDto>(SqlMap, POPUPD);
        }

        public string SelectString(string SqlMap, POPUPDto POPUPD)
        {
            return Mapper.Instance().QueryForObject<string>(SqlMap, POPUPD);
        }

        #endregion

        #region CUD

        /// <summary>
        /// Insert, Update and Delete ignore the mapper's return values and let exceptions reach the
        /// caller.
        /// </summary>
        public void Insert(string SqlMap, POPUPDto POPUPD)
        {
            Mapper.Instance().Insert(SqlMap, POPUPD);
        }

        public void Update(string SqlMap, POPUPDto POPUPD)
        {
            Mapper.Instance().Update(SqlMap, POPUPD);
        }

        public void Delete(string SqlMap, POPUPDto POPUPD)
        {
            Mapper.Instance().Delete(SqlMap, POPUPD);
        }

        #endregion

        #region 트랜잭션
        public void Begin() { Mapper.Instance().BeginTransaction(); }
        public void Commit() { Mapper.Instance().CommitTransaction(); }

        public void RollBack() { Mapper.Instance().RollBackTransaction(); }
        #endregion

    }
}
