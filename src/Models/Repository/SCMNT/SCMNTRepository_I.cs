/*
 * Declares data access for SCMNTDto with SqlMap-based reads and writes, a CommonDto code lookup
 * and transaction calls. It also declares named operations that return a string, and SimpleSave.
 */
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.SCMNT;
using DorleVia.Models.Dto.SysLogin;
using System.Collections.Generic;
namespace DorleVia.Models.Repository.SCMNT
{
    public interface SCMNTRepository_I
    {
        IList<CommonDto> DropDownCodeList(string SqlMap, CommonDto ComnD);
        SCMNTDto Select(string SqlMap, SCMNTDto MD);
        IList<SCMNTDto> SelectList(string SqlMap, SCMNTDto MD); //그리드
        IList<SCMNTDto> List(string SqlMap, SCMNTDto MD); //목록
        string SelectString(string SqlMap, SCMNTDto MD);

        void Insert(string SqlMap, SCMNTDto MD);
        void Update(string SqlMap, SCMNTDto MD);
        void Delete(string SqlMap, SCMNTDto MD);

        void Begin();
        void Commit();
        void RollBack();

        string MI_USERINFO_WEB_I(SCMNTDto MD);
        string MI_USERINFO_WEB_D_D(SCMNTDto MD);
        
        /// <summary>
        /// SimpleSave takes a SqlMap and returns nothing, in the same way as Insert and Update.
        /// </summary>
        void SimpleSave(string SqlMap, SCMNTDto MD);

        string SCM_NOTICE_D(SCMNTDto MD);
    }
}
