/*
 * Declares user lookups: one SysDto for a company and user, and a LeftMenuDto list that also takes
 * strUserGb.
 */
using DorleVia.Models.Dto.Home;
using DorleVia.Models.Dto.SysLogin;
using System.Collections.Generic;

namespace DorleVia.Service
{
    public interface IUserService
    {
        SysDto GetUser(string strCompanyCd, string strUserId);
        IList<LeftMenuDto> GetMenuList(string strCompanyCd, string strUserId, string strUserGb);
    }
}
