/*
 * Data access for SCMDLDto over the shared iBATIS Mapper.Instance(). Besides pass-through select
 * and write methods, its batch writers unpack MD.TX_GRIDDATA into rows and "^" columns, copy each
 * row onto the same MD object and run one statement per row inside one transaction, committing
 * after the last row. On an exception inside that transaction they roll back and return error text
 * instead of throwing; success strings begin with "Y^". The order and return writers may first
 * fetch a document number through SelectList, then insert a header before the detail rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IBatisNet.DataMapper;
using DorleVia.Models.Dto;
using DorleVia.Models.Dto.POPUP;
using DorleVia.Models.Model;
using DorleVia.Models.Dto.SCMDL;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;


namespace DorleVia.Models.Repository.SCMDL
{
    public class SCMDLRepository : SCMDLRepository_I
    {
        #region DropDownList

        /// <summary>
        /// Maps rows onto CommonDto, not SCMDLDto, so the statement's columns must fit CommonDto's
        /// properties.
        /// </summary>
        public IList<CommonDto> DropDownCodeList(string SqlMap, CommonDto ComnD)
        {
            return Mapper.Instance().QueryForList<CommonDto>(SqlMap, ComnD);
        }

        #endregion

        #region SELECT

        public SCMDLDto Select(string SqlMap, SCMDLDto MD)
        {
            return Mapper.Instance().QueryForObject<SCMDLDto>(SqlMap, MD);
        }

        public IList<SCMDLDto> SelectList(string SqlMap, SCMDLDto MD)
        {
            return Mapper.Instance().QueryForList<SCMDLDto>(SqlMap, MD);
        }

        public IList<SCMDLDto> List(string SqlMap, SCMDLDto MD)
        {

            return Mapper.Instance().QueryForList<SCMDLDto>(SqlMap, MD);
        }

        public string SelectString(string SqlMap, SCMDLDto MD)
        {
            return Mapper.Instance().QueryForObject<string>(SqlMap, MD);
        }

        #endregion

        #region CUD

        /// <summary>
        /// These pass-through writers ignore the mapper's return value and let exceptions reach the
        /// caller; no transaction is opened here.
        /// </summary>
        public void Insert(string SqlMap, SCMDLDto MD)
        {
            Mapper.Instance().Insert(SqlMap, MD);
        }

        public void Update(string SqlMap, SCMDLDto MD)
        {
            Mapper.Instance().Update(SqlMap, MD);
        }

        public void Delete(string SqlMap, SCMDLDto MD)
        {
            Mapper.Instance().Delete(SqlMap, MD);
        }

        #endregion

        #region 입고승인
        /// <summary>
        /// Runs the given update and returns "Y" once it finishes; if the update throws, the
        /// exception propagates and nothing is returned.
        /// </summary>
        public string SCM_ConfirmOrder_I(string SqlMap, SCMDLDto MD)
        {
            Mapper.Instance().Update(SqlMap, MD);

            return "Y";
        }
        
        /// <summary>
        /// Sets a confirmation flag on many order lines in one transaction; returns "Y^" on success
        /// or the error text after a rollback.
        /// </summary>
        public string SCM_ConfirmOrder_All_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator = new string[] { "@@" };

            // The last character is dropped before splitting on "@@": "P1^01^Y@@P2^01^N@" yields
            // rows "P1^01^Y" and "P2^01^N". This runs before the try, so a null or empty
            // TX_GRIDDATA (Substring length -1) throws to the caller with no transaction begun.
            string[] gridRows = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator, StringSplitOptions.None);

            try
            {
                Mapper.Instance().BeginTransaction();

                foreach (string gridRow in gridRows)
                {
                    // Each row needs at least three "^" columns (NO_PMOR, NO_PMORSUB, CK_CONFIRM);
                    // a shorter row throws IndexOutOfRangeException, which the catch turns into a
                    // rollback.
                    string[] gridRowCols = gridRow.Split(new Char[] { '^' });

                    MD.NO_PMOR = gridRowCols[0];
                    MD.NO_PMORSUB = gridRowCols[1];
                    MD.CK_CONFIRM = gridRowCols[2];

                    // MD is reused for every row, so each update sees this row's three fields plus
                    // whatever other MD fields the caller set.
                    Mapper.Instance().Update("SCMDL.SCM_OrderConfrim_I", MD);
                }

                // msg is set before CommitTransaction; if the commit throws, the catch replaces it
                // with the error text.
                msg = "Y^";
                Mapper.Instance().CommitTransaction();
            }
            catch (Exception ex)
            {
                msg = "Capture this screen and send to admin!!!" + "\n" + ex.ToString();
                Mapper.Instance().RollBackTransaction();
            }

            return msg;
        }
        /// <summary>
        /// Public transaction controls on the same mapper, for callers that combine several of the
        /// methods above in one unit of work.
        /// </summary>
        public void Begin() { Mapper.Instance().BeginTransaction(); }
        public void Commit() { Mapper.Instance().CommitTransaction(); }

        public void RollBack() { Mapper.Instance().RollBackTransaction(); }
        #endregion

        #region 품목저장
        /// <summary>
        /// Saves item settings with one SCMDL.SCM_ITEM_I update per grid row in one transaction;
        /// each row needs at least eighteen "^" columns in the order assigned below, and the result
        /// is "Y^" or rolled-back error text.
        /// </summary>
        public string SCM_ITEM_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator = new string[] { "@@" };

            string[] gridRows = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator, StringSplitOptions.None);

            try
            {
                Mapper.Instance().BeginTransaction();

                foreach (string gridRow in gridRows)
                {
                    string[] gridRowCols = gridRow.Split(new Char[] { '^' });

                    MD.CD_SYSITEM = gridRowCols[0];
                    MD.DELIVERY = gridRowCols[1];
                    // Columns 2, 3, 4, 11, 12, 13 and 17 go through decimal.Parse with the current
                    // culture; an empty or non-numeric cell throws FormatException and rolls back
                    // every row of the batch.
                    MD.QT_UNITPERORDER = decimal.Parse(gridRowCols[2]);
                    MD.QT_INBOX = decimal.Parse(gridRowCols[3]);
                    MD.QT_WEIGHT = decimal.Parse(gridRowCols[4]);
                    MD.ORIGIN = gridRowCols[5];
                    MD.DIVSAVE = gridRowCols[6];
                    MD.CD_BIGBAR = gridRowCols[7];
                    MD.CD_MIDBAR = gridRowCols[8];
                    MD.CD_SMALLBAR = gridRowCols[9];
                    MD.CD_QR = gridRowCols[10];
                    MD.AM_PACKAGESIZE = decimal.Parse(gridRowCols[11]);
                    MD.QT_BIGBOX = decimal.Parse(gridRowCols[12]);
                    MD.QT_MIDBOX = decimal.Parse(gridRowCols[13]);
                    MD.CD_CUSTITEM = gridRowCols[14];
                    MD.NM_ITEM_SEP = gridRowCols[15];
                    MD.CD_BUSIDIV = gridRowCols[16];
                    MD.QT_MINPERORDER = decimal.Parse(gridRowCols[17]);
                    Mapper.Instance().Update("SCMDL.SCM_ITEM_I", MD);
                }
                msg = "Y^";
                Mapper.Instance().CommitTransaction();
            }
            catch (Exception ex)
            {
                msg = "Capture this screen and send to admin!!!" + "\n" + ex.ToString();
                Mapper.Instance().RollBackTransaction();
            }

            return msg;
        }
        #endregion

        #region 발주등록
        /// <summary>
        /// Saves an order in one transaction: fixes the order number, inserts the header via
        /// SP_SM_ORDER_HQ_WEB_H_I, then one detail per grid row via SP_SM_ORDER_HQ_WEB_D_I; returns
        /// "Y^" plus the number, or rolled-back error text.
        /// </summary>
        public string SM_ORDER_HQ_WEB_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator = new string[] { "@@" };
            string[] gridRows = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator, StringSplitOptions.None);
            string[] gridRowCols;
            string SoNo="";
            try
            {

                Mapper.Instance().BeginTransaction();
                // Only a null or empty MD.SoNo asks for a new number; a supplied SoNo is kept, so
                // header and details are written under that existing number.
                if (MD.SoNo == null || MD.SoNo.Equals(""))
                {
                    // ConDate becomes today as an eight-digit yyyyMMdd string for the number
                    // lookup and the header insert; each detail row later overwrites it with its
                    // own date.
                    MD.ConDate = DateTime.Today.ToString("yyyyMMdd");
                    // Calls this class's own SelectList on the same mapper after BeginTransaction,
                    // so the lookup runs inside the open transaction.
                    IList<SCMDLDto> list = SelectList("SCMDL.SP_WEB_SEQNO_S", new SCMDLDto { gubun = MD.gubun, ConDate = MD.ConDate });
                    if (list.Count != 0)
                    {
                        // Only the last row's SoNo survives this loop; an empty result leaves SoNo
                        // empty and the header is still inserted with it.
                        for (int i = 0; i < list.Count; i++)
                        {
                            SoNo = list[i].SoNo;
                        }
                    }
                    else
                    {
                        SoNo = "";
                    }
                    MD.SoNo = SoNo;
                }
                else
                {
                    SoNo = MD.SoNo;
                }
                // The header goes in before any detail so both share MD.SoNo; a failure in any
                // detail row rolls back the header too.
                Mapper.Instance().Insert("SCMDL.SP_SM_ORDER_HQ_WEB_H_I", MD);
                foreach (string gridRow in gridRows)
                {
                    gridRowCols = gridRow.Split(new Char[] { '^' });

                    MD.SoSubNo = gridRowCols[0];
                    string conData = gridRowCols[1];
                    // Dashes are stripped from date cells, so "YYYY-MM-DD" becomes "YYYYMMDD"; an
                    // empty cell stays empty.
                    if (conData != null && conData != "")
                    {
                        conData = conData.Replace("-", "");
                    }
                    MD.ConDate = conData;
                    // Each row needs at least twenty-six "^" columns (indices 0 to 25); a shorter
                    // row throws inside the try and the whole order is rolled back.
                    MD.ManCode = gridRowCols[2];
                    MD.CustCode = gridRowCols[3];
                    MD.gDelivery = gridRowCols[4];
                    MD.itemcode = gridRowCols[5];
                    MD.Qty = decimal.Parse(gridRowCols[6]);



                    MD.UnitPrice = decimal.Parse(gridRowCols[7]);
                    MD.Amount = decimal.Parse(gridRowCols[8]);
                    MD.VatAmt = decimal.Parse(gridRowCols[9]);
                    string deliDate = gridRowCols[10];
                    if (deliDate != null && deliDate != "")
                    {
                        deliDate = deliDate.Replace("-", "");
                    }
                    MD.DelDate = deliDate;
                    string dtdate = gridRowCols[11];
                    if (dtdate != null && dtdate != "")
                    {
                        dtdate = dtdate.Replace("-", "");
                    }
                    MD.Duedate = dtdate;
                    MD.Remark = gridRowCols[12];
                    MD.deliorder = gridRowCols[13];
                    MD.dorderphone = gridRowCols[14];
                    MD.delito = gridRowCols[15];
                    MD.deliadress = gridRowCols[16];
                    MD.tophone = gridRowCols[17];
                    MD.delirequest = gridRowCols[18];
                    MD.MeNo = gridRowCols[19];
                    MD.Price = decimal.Parse(gridRowCols[20]);
                    MD.rate = decimal.Parse(gridRowCols[21]);
                    MD.Chk_HW = gridRowCols[22];
                    MD.PriceDiv = gridRowCols[23];
                    MD.SaleDiv = gridRowCols[24];
                    MD.gDeliverySub = gridRowCols[25];
                    Mapper.Instance().Insert("SCMDL.SP_SM_ORDER_HQ_WEB_D_I", MD);
                }
                msg = "Y^" + SoNo;
                Mapper.Instance().CommitTransaction();
            }
            catch (Exception ex)
            {
                msg = "Capture this screen and send to admin!!!" + "\n" + ex.ToString();
                Mapper.Instance().RollBackTransaction();
            }

            return msg;

        }
        /// <summary>
        /// Deletes a whole order in one statement; returns a fixed deletion-confirmation message on
        /// success, or on an exception calls RollBackTransaction and returns the exception text
        /// rather than throwing.
        /// </summary>
        public string SM_ORDER_HQ_WEB_ALL_D(SCMDLDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Delete("SCMDL.SP_SM_ORDER_HQ_WEB_ALL_D", MD);
                msg = "삭제 되었습니다.";
            }
            catch (Exception ex)
            {
                Mapper.Instance().RollBackTransaction();
                msg = ex.ToString();
            }

            return msg;
        }
        /// <summary>
        /// Same pattern as SM_ORDER_HQ_WEB_ALL_D but runs the SP_SM_ORDER_HQ_WEB_D_D statement.
        /// </summary>
        public string SM_ORDER_HQ_WEB_D_D(SCMDLDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Delete("SCMDL.SP_SM_ORDER_HQ_WEB_D_D", MD);
                msg = "삭제 되었습니다.";
            }
            catch (Exception ex)
            {
                Mapper.Instance().RollBackTransaction();
                msg = ex.ToString();
            }

            return msg;
        }

        /// <summary>
        /// Runs the SM_ORDER_HQ_WEB_PRCHK update; success returns an empty string, so callers treat
        /// any non-empty result as the exception text.
        /// </summary>
        public string SM_ORDER_HQ_WEB_PRCHK(SCMDLDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Update("SCMDL.SM_ORDER_HQ_WEB_PRCHK", MD);
                msg = "";
            }
            catch (Exception ex)
            {
                Mapper.Instance().RollBackTransaction();
                msg = ex.ToString();
            }

            return msg;
        }

        /// <summary>
        /// Searches the installed image decoders for one whose FormatID equals the format's Guid,
        /// returning null when none matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {

            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
        /// <summary>
        /// Encodes the image as JPEG into a memory stream and returns its bytes;
        /// MemoryStream.ToArray still works after Close. The caller keeps ownership of img.
        /// </summary>
        public static byte[] ImageToByte2(Image img)
        {
            byte[] byteArray = new byte[0];
            using (MemoryStream stream = new MemoryStream())
            {
                img.Save(stream, ImageFormat.Jpeg);
                stream.Close();

                byteArray = stream.ToArray();
            }
            return byteArray;
        }

        /// <summary>
        /// Saves a return document the way SM_ORDER_HQ_WEB_I saves an order: number lookup when
        /// NO_SCMRT is empty, header insert, then one detail insert per grid row, all in one
        /// transaction; returns "Y^" plus the number or rolled-back error text.
        /// </summary>
        public string SCM_RETURN_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator = new string[] { "@@" };
            string[] gridRows = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator, StringSplitOptions.None);
            string[] gridRowCols;
            string NoPapers = "";
            try
            {

                Mapper.Instance().BeginTransaction();
                if (MD.NO_SCMRT == null || MD.NO_SCMRT.Equals(""))
                {
                    // The lookup passes CD_CORP, CD_BUSIDIV, DT_COMP and a fixed OP_QORK of 2;
                    // only the last returned row's NO_PAPERS is kept, and an empty result leaves
                    // the number empty.
                    IList<SCMDLDto> list = SelectList("SCMDL.SP_SCM_SEQNO_S", new SCMDLDto { CD_CORP = MD.CD_CORP, CD_BUSIDIV = MD.CD_BUSIDIV, OP_QORK = 2, DT_COMP = MD.DT_COMP });
                    if (list.Count != 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            NoPapers = list[i].NO_PAPERS;
                        }
                    }
                    else
                    {
                        NoPapers = "";
                    }
                    MD.NO_SCMRT = NoPapers;
                }
                else
                {
                    NoPapers = MD.NO_SCMRT;
                }
                Mapper.Instance().Insert("SCMDL.SP_SCM_RETURN_H_I", MD);
                foreach (string gridRow in gridRows)
                {
                    gridRowCols = gridRow.Split(new Char[] { '^' });

                    // Each row needs at least ten "^" columns; QT_RETURN and UP_PRICE are
                    // decimal-parsed, and any parse or index failure rolls back the header and
                    // every detail.
                    MD.NO_SCMRTSUB = gridRowCols[0];
                    MD.NO_PMCR = gridRowCols[1];
                    MD.NO_PMCRSUB = gridRowCols[2];
                    MD.CD_SYSITEM = gridRowCols[3];
                    MD.CD_ITEM = gridRowCols[4];
                    MD.QT_RETURN = decimal.Parse(gridRowCols[5]);
                    MD.UP_PRICE = decimal.Parse(gridRowCols[6]);
                    MD.TX_NOTE = gridRowCols[7];
                    MD.CD_RETURN = gridRowCols[8];
                    MD.CD_SHOP = gridRowCols[9];

                    Mapper.Instance().Insert("SCMDL.SP_SCM_RETURN_D_I", MD);
                }
                msg = "Y^" + NoPapers;
                Mapper.Instance().CommitTransaction();
            }
            catch (Exception ex)
            {
                msg = "Capture this screen and send to admin!!!" + "\n" + ex.ToString();
                Mapper.Instance().RollBackTransaction();
            }

            return msg;

        }

        /// <summary>
        /// Deletes through SP_SCM_RETURN_ALL_D with the same message and error handling as
        /// SM_ORDER_HQ_WEB_ALL_D.
        /// </summary>
        public string SCM_RETURN_ALL_D(SCMDLDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Delete("SCMDL.SP_SCM_RETURN_ALL_D", MD);
                msg = "삭제 되었습니다.";
            }
            catch (Exception ex)
            {
                Mapper.Instance().RollBackTransaction();
                msg = ex.ToString();
            }

            return msg;
        }

        /// <summary>
        /// As SCM_RETURN_ALL_D, but runs SP_SCM_RETURN_D_D.
        /// </summary>
        public string SCM_RETURN_D_D(SCMDLDto MD)
        {
            string msg = "";

            try
            {
                Mapper.Instance().Delete("SCMDL.SP_SCM_RETURN_D_D", MD);
                msg = "삭제 되었습니다.";
            }
            catch (Exception ex)
            {
                Mapper.Instance().RollBackTransaction();
                msg = ex.ToString();
            }

            return msg;
        }



        #endregion
    }
}
