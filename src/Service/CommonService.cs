using IBatisNet.DataMapper;
using DorleVia.Models.Dto.SysLogin;

namespace DorleVia.Service
{
    public class CommonService : ICommonService
    {
        #region SELECT
        /// <summary>
        /// gm_new, gm_sel, gm_sav, gm_del, gm_lineadd and gm_linedel of the grant joined by "^", "" when
        /// the user holds none on the menu.
        /// </summary>
        public string GetButtonAuth(string strCompanyCd, string strUserId, string strMenuId)
        {
            return Mapper.Instance().QueryForObject<string>("Common.GetButtonAuth", new SysDto { Sy_CompanyCd = strCompanyCd, Sy_UserId = strUserId, CD_FORM = strMenuId });
        }
        #endregion
    }
}
