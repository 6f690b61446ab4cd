/*
 * Flat DTO extending CommonDto, so each instance carries the common columns alongside its own
 * customer, item, stock-quantity, date-range, notice and writer fields; SCMNTModel wraps one
 * instance in its MD property. Value-type members default to 0 when nothing sets them, while
 * string and SelectList members stay null.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.SessionState;


namespace DorleVia.Models.Dto.SCMNT
{
    public class SCMNTDto : CommonDto
    {
        public string CD_CUST { get; set; }
        public string NM_CUST { get; set; }

        public string CD_SYSITEM { get; set; }
        public string CD_ITEM { get; set; }
        public string NM_ITEM { get; set; }

        public string TX_SPEC { get; set; }
        public string NM_UNIT { get; set; }

        public int GB { get; set; }
        public string GBNM { get; set; }
        public string DT_KJDATE { get; set; }

        /// <summary>
        /// QT_STOCK plus twenty generic decimal slots, QT_TMP1 to QT_TMP20, let one row carry up to
        /// twenty numeric columns besides stock.
        /// </summary>
        public decimal QT_STOCK { get; set; }
        public decimal QT_TMP1 { get; set; }
        public decimal QT_TMP2 { get; set; }
        public decimal QT_TMP3 { get; set; }
        public decimal QT_TMP4 { get; set; }
        public decimal QT_TMP5 { get; set; }
        public decimal QT_TMP6 { get; set; }
        public decimal QT_TMP7 { get; set; }
        public decimal QT_TMP8 { get; set; }
        public decimal QT_TMP9 { get; set; }
        public decimal QT_TMP10 { get; set; }
        public decimal QT_TMP11 { get; set; }
        public decimal QT_TMP12 { get; set; }
        public decimal QT_TMP13 { get; set; }
        public decimal QT_TMP14 { get; set; }
        public decimal QT_TMP15 { get; set; }
        public decimal QT_TMP16 { get; set; }
        public decimal QT_TMP17 { get; set; }
        public decimal QT_TMP18 { get; set; }
        public decimal QT_TMP19 { get; set; }
        public decimal QT_TMP20 { get; set; }

        /// <summary>
        /// FR_DATE and TO_DATE are strings, so their date format is whatever the caller and the SQL
        /// statement agree on.
        /// </summary>
        public string FR_DATE { get; set; }
        public string TO_DATE { get; set; }
        public SelectList GB_NoticeList { get; set; }
        public SelectList CK_NoticeList { get; set; }

        public string CD_BSPL { get; set; }
        public string NO_WRITE { get; set; }
        /// <summary>
        /// GB_NOTICE and CK_NOTICE are int, unlike the string codes around them, so they default to
        /// 0 rather than null.
        /// </summary>
        public int GB_NOTICE { get; set; }
        public int CK_NOTICE { get; set; }
        public string TX_TITLE { get; set; }
        public string TX_CONTENT { get; set; }
        public string NM_USER { get; set; }
        public string DT_WRITE { get; set; }
        public string DT_WRITE_F { get; set; }
        public string DT_WRITE_T { get; set; }
        public string GB_USER { get; set; }

        public string CD_WRITER { get; set; }
        public string NM_WRITER { get; set; }
        public string gubun { get; set; }
        public string STATE { get; set; }

        //고객정보
        public string KS_SABUN { get; set; }
        public string KS_NAME { get; set; }
        public string KS_ID { get; set; }
        /// <summary>
        /// KS_PASSWD is a plain string property like the rest; nothing in this class transforms it.
        /// </summary>
        public string KS_PASSWD { get; set; }
        public string StoreCode { get; set; }
        public string StoreName { get; set; }
    }
}
