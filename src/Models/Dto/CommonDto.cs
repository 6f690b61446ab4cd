/*
 * Base DTO holding the common columns that SCMNTDto and SysDto inherit; iBATIS statements read and
 * fill its public properties, and its SelectList fields carry dropdown option sets.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.SessionState;

namespace DorleVia.Models.Dto
{
    public class CommonDto
    {
        #region 공통 컬럼
        public string CD_CORP { get; set; }
        public string CD_BUSIDIV { get; set; }
        public string NM_BUSIDIV { get; set; }

        public string DT_COMP { get; set; }

        public string CD_EMP { get; set; }
        public string NM_EMP { get; set; }

        public string CD_DEPT { get; set; }
        public string NM_DEPT { get; set; }

        public string CD_TYPE { get; set; }
        public string CD_TYPEDTL { get; set; }
        public string NM_TYPEDTL { get; set; }

        public string TX_EXTRA1 { get; set; }
        public string TX_EXTRA2 { get; set; }
        public string TX_EXTRA3 { get; set; }

        /// <summary>
        /// In SCMDLRepository a TX_GRIDDATA value is parsed by dropping its last character,
        /// splitting rows on "@@" and columns on "^".
        /// </summary>
        public string TX_GRIDDATA { get; set; }
        public SelectList BusiDibComb { get; set; }
        public SelectList ComnCodeComb { get; set; }

        public string CD_FORM { get; set; }
        #endregion
    }
}
