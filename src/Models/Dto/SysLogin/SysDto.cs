/*
 * Flat DTO extending CommonDto with Sy_-prefixed string fields for user, company, department and
 * store values, the Sy_Sv fields, a password and three password-change fields (Sy_OLDPW, Sy_NEWPW,
 * Sy_NEWPWCF); SysLoginModel wraps one in MD.
 */
namespace DorleVia.Models.Dto.SysLogin
{
    public class SysDto : CommonDto
    {
        public string Sy_UserGb { get; set; }
        public string Sy_CompanyCd { get; set; }
        public string Sy_UserId { get; set; }
        public string Sy_UserName { get; set; }
        public string Sy_DeptCode { get; set; }
        public string Sy_DeptName { get; set; }
        public string Sy_UserChk { get; set; }
        public string Sy_UserEis { get; set; }
        public string Sy_UserPwd { get; set; }
        public string Sy_SvCode { get; set; }
        public string Sy_StoreCode { get; set; }
        public string Sy_StoreType { get; set; }
        public string Sy_SvName { get; set; }
        public string Sy_Valid { get; set; }
        public string Sy_OLDPW { get; set; }
        public string Sy_NEWPW { get; set; }
        public string Sy_NEWPWCF { get; set; }
    }
}
