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
        public string SCM_ConfirmOrder_I(string SqlMap, SCMDLDto MD)
        {
            string msg = "";

            Mapper.Instance().Update(SqlMap, MD);

            msg = "Y";

            return msg;
        }
        
        public string SCM_ConfirmOrder_All_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator1 = new string[] { "@@" };

            string[] gridItemCol1 = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator1, StringSplitOptions.None);

            try
            {
                Mapper.Instance().BeginTransaction();

                foreach (string GridRowData1 in gridItemCol1)
                {
                    string[] gridRowCol1 = null;
                    gridRowCol1 = GridRowData1.Split(new Char[] { '^' });

                    MD.NO_PMOR = gridRowCol1[0].ToString();
                    MD.NO_PMORSUB = gridRowCol1[1].ToString();
                    MD.CK_CONFIRM = gridRowCol1[2].ToString();

                    Mapper.Instance().Update("SCMDL.SCM_OrderConfrim_I", MD);

                    gridRowCol1 = null;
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
        public void Begin() { Mapper.Instance().BeginTransaction(); }
        public void Commit() { Mapper.Instance().CommitTransaction(); }

        public void RollBack() { Mapper.Instance().RollBackTransaction(); }
        #endregion

        #region 품목저장
        public string SCM_ITEM_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator1 = new string[] { "@@" };

            string[] gridItemCol1 = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator1, StringSplitOptions.None);

            try
            {
                Mapper.Instance().BeginTransaction();

                foreach (string GridRowData1 in gridItemCol1)
                {
                    string[] gridRowCol1 = null;
                    gridRowCol1 = GridRowData1.Split(new Char[] { '^' });

                    MD.CD_SYSITEM = gridRowCol1[0].ToString();
                    MD.DELIVERY = gridRowCol1[1].ToString();
                    MD.QT_UNITPERORDER = decimal.Parse(gridRowCol1[2].ToString());
                    MD.QT_INBOX = decimal.Parse(gridRowCol1[3].ToString());
                    MD.QT_WEIGHT = decimal.Parse(gridRowCol1[4].ToString());
                    MD.ORIGIN = gridRowCol1[5].ToString();
                    MD.DIVSAVE = gridRowCol1[6].ToString();
                    MD.CD_BIGBAR = gridRowCol1[7].ToString();
                    MD.CD_MIDBAR = gridRowCol1[8].ToString();
                    MD.CD_SMALLBAR = gridRowCol1[9].ToString();
                    MD.CD_QR = gridRowCol1[10].ToString();
                    MD.AM_PACKAGESIZE = decimal.Parse(gridRowCol1[11].ToString());
                    MD.QT_BIGBOX = decimal.Parse(gridRowCol1[12].ToString());
                    MD.QT_MIDBOX = decimal.Parse(gridRowCol1[13].ToString());
                    MD.CD_CUSTITEM = gridRowCol1[14].ToString();
                    MD.NM_ITEM_SEP = gridRowCol1[15].ToString();
                    MD.CD_BUSIDIV = gridRowCol1[16].ToString();
                    MD.QT_MINPERORDER = decimal.Parse(gridRowCol1[17].ToString());
                    Mapper.Instance().Update("SCMDL.SCM_ITEM_I", MD);

                    gridRowCol1 = null;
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
        public string SM_ORDER_HQ_WEB_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator1 = new string[] { "@@" };
            string[] gridItemCol1 = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator1, StringSplitOptions.None);
            string[] gridRowCol1;
            string SoNo="";
            try
            {

                Mapper.Instance().BeginTransaction();
                if (MD.SoNo == null || MD.SoNo.Equals(""))
                {
                    MD.ConDate = DateTime.Today.ToString("yyyyMMdd");
                    IList<SCMDLDto> list = SelectList("SCMDL.SP_WEB_SEQNO_S", new SCMDLDto { gubun = MD.gubun, ConDate = MD.ConDate });
                    if (list.Count != 0)
                    {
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
                    SoNo = MD.SoNo.ToString();
                }
                Mapper.Instance().Insert("SCMDL.SP_SM_ORDER_HQ_WEB_H_I", MD);
                foreach (string GridRowData1 in gridItemCol1)
                {
                    gridRowCol1 = null;
                    gridRowCol1 = GridRowData1.Split(new Char[] { '^' });

                    MD.SoSubNo = gridRowCol1[0].ToString();
                    string conData = gridRowCol1[1].ToString();
                    if (conData != null && conData != "")
                    {
                        conData = conData.Replace("-", "");
                    }
                    MD.ConDate = conData;
                    MD.ManCode = gridRowCol1[2].ToString();
                    MD.CustCode = gridRowCol1[3].ToString();
                    MD.gDelivery = gridRowCol1[4].ToString();
                    MD.itemcode = gridRowCol1[5].ToString();
                    MD.Qty = decimal.Parse(gridRowCol1[6].ToString());



                    MD.UnitPrice = decimal.Parse(gridRowCol1[7].ToString());
                    MD.Amount = decimal.Parse(gridRowCol1[8].ToString());
                    MD.VatAmt = decimal.Parse(gridRowCol1[9].ToString());
                    string deliDate = gridRowCol1[10].ToString();
                    if (deliDate != null && deliDate != "")
                    {
                        deliDate = deliDate.Replace("-", "");
                    }
                    MD.DelDate = deliDate;
                    string dtdate = gridRowCol1[11].ToString();
                    if (dtdate != null && dtdate != "")
                    {
                        dtdate = dtdate.Replace("-", "");
                    }
                    MD.Duedate = dtdate;
                    MD.Remark = gridRowCol1[12].ToString();
                    MD.deliorder = gridRowCol1[13].ToString();
                    MD.dorderphone = gridRowCol1[14].ToString();
                    MD.delito = gridRowCol1[15].ToString();
                    MD.deliadress = gridRowCol1[16].ToString();
                    MD.tophone = gridRowCol1[17].ToString();
                    MD.delirequest = gridRowCol1[18].ToString();
                    MD.MeNo = gridRowCol1[19].ToString();
                    MD.Price = decimal.Parse(gridRowCol1[20].ToString());
                    MD.rate = decimal.Parse(gridRowCol1[21].ToString());
                    MD.Chk_HW = gridRowCol1[22].ToString();
                    MD.PriceDiv = gridRowCol1[23].ToString();
                    MD.SaleDiv = gridRowCol1[24].ToString();
                    MD.gDeliverySub = gridRowCol1[25].ToString();
                    Mapper.Instance().Insert("SCMDL.SP_SM_ORDER_HQ_WEB_D_I", MD);

                    gridRowCol1 = null;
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

        public string SCM_RETURN_I(SCMDLDto MD)
        {
            string msg = "";

            string[] separator1 = new string[] { "@@" };
            string[] gridItemCol1 = MD.TX_GRIDDATA.Substring(0, MD.TX_GRIDDATA.Length - 1).Split(separator1, StringSplitOptions.None);
            string[] gridRowCol1;
            string NoPapers = "";
            try
            {

                Mapper.Instance().BeginTransaction();
                if (MD.NO_SCMRT == null || MD.NO_SCMRT.Equals(""))
                {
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
                    NoPapers = MD.NO_SCMRT.ToString();
                }
                Mapper.Instance().Insert("SCMDL.SP_SCM_RETURN_H_I", MD);
                foreach (string GridRowData1 in gridItemCol1)
                {
                    gridRowCol1 = null;
                    gridRowCol1 = GridRowData1.Split(new Char[] { '^' });

                    MD.NO_SCMRTSUB = gridRowCol1[0].ToString();
                    MD.NO_PMCR = gridRowCol1[1].ToString();
                    MD.NO_PMCRSUB = gridRowCol1[2].ToString();
                    MD.CD_SYSITEM = gridRowCol1[3].ToString();
                    MD.CD_ITEM = gridRowCol1[4].ToString();
                    MD.QT_RETURN = decimal.Parse(gridRowCol1[5].ToString());
                    MD.UP_PRICE = decimal.Parse(gridRowCol1[6].ToString());
                    MD.TX_NOTE = gridRowCol1[7].ToString();
                    MD.CD_RETURN = gridRowCol1[8].ToString();
                    MD.CD_SHOP = gridRowCol1[9].ToString();

                    Mapper.Instance().Insert("SCMDL.SP_SCM_RETURN_D_I", MD);

                    gridRowCol1 = null;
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
