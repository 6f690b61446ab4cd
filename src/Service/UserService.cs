/*
 * Reads one user and that user's menu list through the shared mapper, passing company, user id
 * and, for menus, user type in a SysDto. Per the tests, GetUser gives null for an unknown id.
 */
using System.Collections.Generic;
using IBatisNet.DataMapper;
using DorleVia.Models.Dto.Home;
using DorleVia.Models.Dto.SysLogin;

namespace DorleVia.Service
{
    public class UserService : IUserService
    {
        #region SELECT
        public SysDto GetUser(string strCompanyCd, string strUserId)
        {
            return Mapper.Instance().QueryForObject<SysDto>("Common.GetUser", new SysDto { Sy_CompanyCd = strCompanyCd, Sy_UserId = strUserId });
        }

        public IList<LeftMenuDto> GetMenuList(string strCompanyCd, string strUserId, string strUserGb)
        {
            return Mapper.Instance().QueryForList<LeftMenuDto>("Common.GetMenuList", new SysDto { Sy_CompanyCd = strCompanyCd, Sy_UserId = strUserId, Sy_UserGb = strUserGb });
        }
        #endregion
    }
}
