/*
 * Declares a single lookup that returns a string for a company, user and menu.
 */
using DorleVia.Models.Dto.SysLogin;

namespace DorleVia.Service
{
    public interface ICommonService
    {
        string GetButtonAuth(string strCompanyCd, string strUserId, string strMenuId);
    }
}
