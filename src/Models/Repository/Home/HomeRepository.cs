/*
 * Thin data access for HomeDto: each method passes an iBATIS statement id and the DTO as parameter
 * object to the shared Mapper.Instance(), returning the mapped object, list or scalar. Begin,
 * Commit and RollBack act on that same mapper, so a caller can group several calls into one
 * transaction by calling Begin first and ending with Commit or RollBack.
 */
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataMapper;
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.Home;
using DorleVia.Models.Model;
using DorleVia.Models.Dto.POPUP;

namespace DorleVia.Models.Repository.Home
{
    public class HomeRepository : HomeRepository_I
    {
        #region SELECT
        public HomeDto Select(string SqlMap, HomeDto HMD)
        {
            return Mapper.Instance().QueryForObject<HomeDto>(SqlMap, HMD);
        }

        public IList<HomeDto> SelectList(string SqlMap, HomeDto HMD)
        {
            return Mapper.Instance().QueryForList<HomeDto>(SqlMap, HMD);
        }

        public int SelectInt(string SqlMap, HomeDto HMD)
        {
            return Mapper.Instance().QueryForObject<int>(SqlMap, HMD);
        }

        public string SelectString(string SqlMap, HomeDto HMD)
        {
            return Mapper.Instance().QueryForObject<string>(SqlMap, HMD);
        }

        #endregion

        #region CUD

        /// <summary>
        /// Insert, Update and Delete discard the mapper's return values, so callers cannot get
        /// affected rows or generated keys from them.
        /// </summary>
        public void Insert(string SqlMap, HomeDto HMD)
        {
            Mapper.Instance().Insert(SqlMap, HMD);
        }

        public void Update(string SqlMap, HomeDto HMD)
        {
            Mapper.Instance().Update(SqlMap, HMD);
        }

        public void Delete(string SqlMap, HomeDto HMD)
        {
            Mapper.Instance().Delete(SqlMap, HMD);
        }

        #endregion

        #region 트랜잭션
        public void Begin() { Mapper.Instance().BeginTransaction(); }
        public void Commit() { Mapper.Instance().CommitTransaction(); }

        public void RollBack() { Mapper.Instance().RollBackTransaction(); }
        #endregion
    }
}
