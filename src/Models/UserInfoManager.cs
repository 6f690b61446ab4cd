/*
 * One shared instance builds the pre-sign-in user, which holds only a company and a group code. It
 * also looks up a department's company code through the mapper. The instance keeps no per-call
 * state.
 */
using IBatisNet.DataMapper;
using DorleVia.Models.Dto;

namespace DorleVia.Models
{
    public class UserInfoManager
    {
        private static readonly UserInfoManager instance = new UserInfoManager();

        public static UserInfoManager Instance()
        {
            return instance;
        }

        public UserInfo GetUserInfo(string strCompanyCd, string strGroupCd)
        {
            return new UserInfo { CompanyCd = strCompanyCd, GroupCd = strGroupCd };
        }

        /// <summary>
        /// The company code of a department, null when the department is unknown.
        /// </summary>
        public string GetCompanyCode(string strDeptCode)
        {
            return Mapper.Instance().QueryForObject<string>("Common.GetCompanyCode", new CommonDto { CD_DEPT = strDeptCode });
        }
    }
}
