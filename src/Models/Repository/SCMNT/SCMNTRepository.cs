/*
 * Passes SCMNTDto parameters to the shared data mapper. The generic select and write methods take
 * the statement name from the caller. The supplier-account and notice methods name their own
 * statement and turn the outcome into a message string instead of an exception. Begin, Commit and
 * RollBack drive the mapper's transaction around a group of these calls.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataMapper;
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.SCMNT;

namespace DorleVia.Models.Repository.SCMNT
{
    public class SCMNTRepository : SCMNTRepository_I
    {
        #region DropDownList

        /// <summary>
        /// Code lists take a CommonDto parameter and give CommonDto rows, not SCMNTDto like the
        /// rest of the class.
        /// </summary>
        public IList<CommonDto> DropDownCodeList(string SqlMap, CommonDto ComnD)
        {
            return Mapper.Instance().QueryForList<CommonDto>(SqlMap, ComnD);
        }

        #endregion

        #region SELECT

        public SCMNTDto Select(string SqlMap, SCMNTDto MD)
        {
            return Mapper.Instance().QueryForObject<SCMNTDto>(SqlMap, MD);
        }

        public IList<SCMNTDto> SelectList(string SqlMap, SCMNTDto MD)
        {
            return Mapper.Instance().QueryForList<SCMNTDto>(SqlMap, MD);
        }

        public IList<SCMNTDto> List(string SqlMap, SCMNTDto MD)
        {

            return Mapper.Instance().QueryForList<SCMNTDto>(SqlMap, MD);
        }

        public string SelectString(string SqlMap, SCMNTDto MD)
        {
            return Mapper.Instance().QueryForObject<string>(SqlMap, MD);
        }

        #endregion

        #region CUD

        public void Insert(string SqlMap, SCMNTDto MD)
        {
            Mapper.Instance().Insert(SqlMap, MD);
        }

        public void Update(string SqlMap, SCMNTDto MD)
        {
            Mapper.Instance().Update(SqlMap, MD);
        }

        public void Delete(string SqlMap, SCMNTDto MD)
        {
            Mapper.Instance().Delete(SqlMap, MD);
        }

        /// <summary>
        /// Runs through Update, so it accepts any statement and ignores the affected count; the
        /// tests save notice TC1 twice with SCMNT.SCM_NOTICE_I and find one row with the second
        /// title.
        /// </summary>
        public void SimpleSave(string SqlMap, SCMNTDto MD)
        {
            Mapper.Instance().Update(SqlMap, MD);
        }

        #endregion

        #region 트랜잭션
        public void Begin() { Mapper.Instance().BeginTransaction(); }
        public void Commit() { Mapper.Instance().CommitTransaction(); }

        public void RollBack() { Mapper.Instance().RollBackTransaction(); }
        #endregion

        #region 거래처사용자
        /// <summary>
        /// Success answers "Y^" plus the new account's KS_ID, e.g. "Y^tc_sup". Failure answers the
        /// exception's full text, in which the tests find the database's duplicate-key wording, so
        /// a caller tells the cases apart by the leading "Y^".
        /// </summary>
        public string MI_USERINFO_WEB_I(SCMNTDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Insert("SCMNT.MI_USERINFO_WEB_I", MD);
                msg = "Y^" + MD.KS_ID;
            }
            catch (Exception ex)
            {
                msg = ex.ToString();
            }

            return msg;
        }

        /// <summary>
        /// Answers the fixed deletion message whenever no exception occurs, even if no row matched,
        /// since the affected count is not read; otherwise the exception text.
        /// </summary>
        public string MI_USERINFO_WEB_D_D(SCMNTDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Delete("SCMNT.MI_USERINFO_WEB_D_D", MD);
                msg = "삭제 되었습니다.";
            }
            catch (Exception ex)
            {
                msg = ex.ToString();
            }

            return msg;
        }
        #endregion

        #region 공지사항
        /// <summary>
        /// Same message rules as MI_USERINFO_WEB_D_D: the fixed deletion message without an
        /// exception, the exception text with one.
        /// </summary>
        public string SCM_NOTICE_D(SCMNTDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Delete("SCMNT.SCM_NOTICE_D", MD);
                msg = "삭제 되었습니다.";
            }
            catch (Exception ex)
            {
                msg = ex.ToString();
            }

            return msg;
        }
        #endregion
    }
}
