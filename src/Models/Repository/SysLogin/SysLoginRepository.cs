/*
 * Signs users in, records each sign-in and changes passwords through the login statements of the
 * shared mapper. It also offers generic select and write methods over SysDto that take the
 * statement name from the caller. The sign-in and password methods answer with "Y"/"N" codes or
 * message strings.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataMapper;
using DorleVia.Models.Dto.SysLogin;

namespace DorleVia.Models.Repository.SysLogin
{
    public class SysLoginRepository : SysLoginRepository_I
    {
        #region 로그인
        /// <summary>
        /// The statement's single value is returned as is, and no row becomes "N", so callers
        /// compare only with "Y"; the tests show that a wrong-case password, another company, an
        /// empty id or a null id all give "N".
        /// </summary>
        public string ValidateUser(string strCompanyCd, string strUserId, string strPwd)
        {
            string strRet = Mapper.Instance().QueryForObject<string>("SysLogin.ValidateUser", new SysDto { Sy_CompanyCd = strCompanyCd, Sy_UserId = strUserId, Sy_UserPwd = strPwd });

            if (strRet == null)
                strRet = "N";

            return strRet;
        }

        /// <summary>
        /// IP, user agent and culture name travel in SysDto's generic TX_EXTRA1 to TX_EXTRA3
        /// fields; the test finds them in TX_IP, TX_AGENT and TX_CULTURE with a sign-in time.
        /// </summary>
        public void SetHisLogin(string strUserId, string strUserIp, string strUserAgent, string strUserCulture)
        {
            Mapper.Instance().Insert("SysLogin.SetHisLogin", new SysDto { Sy_UserId = strUserId, TX_EXTRA1 = strUserIp, TX_EXTRA2 = strUserAgent, TX_EXTRA3 = strUserCulture });
        }
        #endregion

        #region SELECT
        public SysDto Select(string SqlMap, SysDto SLD)
        {
            return Mapper.Instance().QueryForObject<SysDto>(SqlMap, SLD);
        }

        public IList<SysDto> SelectList(string SqlMap, SysDto SLD)
        {
            return Mapper.Instance().QueryForList<SysDto>(SqlMap, SLD);
        }

        public int SelectInt(string SqlMap, SysDto SLD)
        {
            return Mapper.Instance().QueryForObject<int>(SqlMap, SLD);
        }

        public string SelectString(string SqlMap, SysDto SLD)
        {
            return Mapper.Instance().QueryForObject<string>(SqlMap, SLD);
        }

        #endregion

        #region CUD

        public void Insert(string SqlMap, SysDto SLD)
        {
            Mapper.Instance().Insert(SqlMap, SLD);
        }

        public void Update(string SqlMap, SysDto SLD)
        {
            Mapper.Instance().Update(SqlMap, SLD);
        }

        public void Delete(string SqlMap, SysDto SLD)
        {
            Mapper.Instance().Delete(SqlMap, SLD);
        }

        #endregion

        #region 트랜잭션
        public void Begin() { Mapper.Instance().BeginTransaction(); }
        public void Commit() { Mapper.Instance().CommitTransaction(); }

        public void RollBack() { Mapper.Instance().RollBackTransaction(); }
        #endregion

        #region 비밀번호변경
        /// <summary>
        /// The confirmation is checked before the database is touched, so a mismatch changes
        /// nothing; two null values count as equal. Example: old "Pw1", new "New2", confirmation
        /// "New3" gives the mismatch message and "Pw1" still signs in. After the check, an update
        /// count of zero gives the old-password message.
        /// </summary>
        public string BatchPawdChange(SysDto SLD)
        {
            string msg = "";

            if (!string.Equals(SLD.Sy_NEWPW, SLD.Sy_NEWPWCF))
                return "새 비밀번호와 비밀번호 확인이 다릅니다.";

            try
            {
                // The statement changes only the account whose password is Sy_OLDPW.
                if (Mapper.Instance().Update("SysLogin.BatchPawdChange", SLD) == 0)
                    msg = "현재 비밀번호가 일치하지 않습니다.";
                else
                    msg = "Y";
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
