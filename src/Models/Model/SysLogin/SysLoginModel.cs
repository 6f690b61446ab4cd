/*
 * View model wrapping a SysDto in MD; the parameterless constructor leaves MD null until it is
 * assigned.
 */
using DorleVia.Models.Dto.SysLogin;


namespace DorleVia.Models.Model.SysLogin
{
    public class SysLoginModel : ComnModel
    {
        public SysDto MD
        {
            get;
            set;
        }

        public SysLoginModel()
        {
        }

        public SysLoginModel(SysDto dto)
            : this()
        {
            this.MD = dto;
        }
    }
}
