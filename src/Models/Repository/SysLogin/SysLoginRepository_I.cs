/*
 * Declares SysDto data access alongside a credential check, a call that records login details,
 * SqlMap-based reads and writes, transaction calls and a batch password operation.
 */
using DorleVia.Models.Dto.SCMNT;
using DorleVia.Models.Dto.SysLogin;
using System.Collections.Generic;
namespace DorleVia.Models.Repository.SysLogin
{
    public interface SysLoginRepository_I
    {
        /// <summary>
        /// This check returns a string, not a bool, so callers read the outcome from the returned
        /// value.
        /// </summary>
        string ValidateUser(string strCompanyCd, string strUserId, string strPwd);
        void SetHisLogin(string strUserId, string strUserIp, string strUserAgent, string strUserCulture);

        SysDto Select(string SqlMap, SysDto SLD);
        IList<SysDto> SelectList(string SqlMap, SysDto SLD);
        int SelectInt(string SqlMap, SysDto SLD);
        string SelectString(string SqlMap, SysDto SLD);

        void Insert(string SqlMap, SysDto SLD);
        void Update(string SqlMap, SysDto SLD);
        void Delete(string SqlMap, SysDto SLD);
        void Begin();
        void Commit();
        void RollBack();

        string BatchPawdChange(SysDto SLD);
    }
}
