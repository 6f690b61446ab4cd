/*
 * View model wrapping a HomeDto in HMD; the parameterless constructor leaves HMD null until it is
 * assigned.
 */
using DorleVia.Models.Dto.Home;

namespace DorleVia.Models.Model.Home
{
    public class HomeModel : ComnModel
    {
        public HomeDto HMD
        {
            get;
            set;
        }

        public HomeModel()
        {
        }

        public HomeModel(HomeDto dto)
            : this()
        {
            this.HMD = dto;
        }
    }
}
