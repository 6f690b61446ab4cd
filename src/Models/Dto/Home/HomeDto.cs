/*
 * Plain data holders with only auto-properties and no logic. HomeDto carries five HMD_ strings.
 * LeftMenuDto carries one entry's gm_ fields: codes, names and string flags, plus int counts,
 * flags and level.
 */
using System.Web.Mvc;

namespace DorleVia.Models.Dto.Home
{
    public class HomeDto
    {
        public string HMD_GUBUN { get; set; }
        public string HMD_USERGB { get; set; }
        public string HMD_USERID { get; set; }
        public string HMD_PWD { get; set; }
        public string HMD_RGMPWD { get; set; }
    }

    /// <summary>
    /// Its int members read as 0 when not set, while string members read as null.
    /// </summary>
    public class LeftMenuDto
    {
        public string gm_code { get; set; }
        public string gm_formid { get; set; }
        public string gm_directory { get; set; }
        public string gm_name { get; set; }
        public string gm_pacode { get; set; }
        public string gm_paname { get; set; }
        public int gm_hacnt { get; set; }
        public int gm_chk_use { get; set; }
        public int gm_dr { get; set; }
        public string gm_rename { get; set; }
        public int gm_level { get; set; }
        public string gm_new { get; set; }
        public string gm_sel { get; set; }
        public string gm_sav { get; set; }
        public string gm_del { get; set; }
        public string gm_lineadd { get; set; }
        public string gm_linedel { get; set; }
    }
}
