namespace DorleVia.Models
{
    /// <summary>
    /// The session's user: company and group code, and after sign-in the user id, name and user
    /// type (SysDto.Sy_UserGb).
    /// </summary>
    public class UserInfo
    {
        public string CompanyCd { get; set; }
        public string GroupCd { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string UserGb { get; set; }
    }
}
