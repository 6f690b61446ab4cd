/*
 * Shared helpers for MVC controllers and a small file logger. ComnController is an abstract base
 * that derived controllers use for several jobs: session-held user info, thread culture and
 * resource lookup, offset time strings, string encryption, select-list flattening, parsing of
 * JSON-like text and Excel downloads. An Excel download takes two calls in order: ConvertExcel
 * renders a list into an HTML table string, then PrepareExcelResult wraps that string as an
 * attachment. UserInfo lazily fills one session slot, and PrepareModel copies it onto view models.
 * The static Log class appends time-stamped lines to one file per day.
 */
namespace DorleVia.Controllers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.UI;
    using System.Linq;
    using DorleVia.Models;
    using DorleVia.Models.Dto.Home;
    using DorleVia.Filters;
    using System.Web.UI.WebControls;
    using System.Reflection;
    
    [SessionExpireFilter]
    public abstract class ComnController : Controller
    {
        /// <summary>
        /// These are const values, so the C# compiler copies them into any assembly that reads them
        /// when that assembly is built.
        /// </summary>
        public const int DEFAULT_PAGE_NUM = 1;
        public const int DEFAULT_PAGE_SIZE = 10;

        /// <summary>
        /// The only session slot used here; the UserInfo getter and setter both read and write it.
        /// </summary>
        private const string USER_ACCOUNT_SESSION_KEY = "_user_info_";

        /// <summary>
        /// 리스트를 엑셀형태로 변환하여 스트링 리턴
        /// </summary>
        /// <param name="list"></param>
        /// <param name="headers"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public string ConvertExcel(IList list, string[] headers, string[] columns)
        {
            // The outer catch turns any failure, such as a null list, headers or columns, into an
            // empty string rather than a partial table.
            try
            {
                var tableStyle = new TableStyle
                {
                    BorderStyle = BorderStyle.Dotted,
                    BorderColor = System.Drawing.Color.Black,
                    BorderWidth = Unit.Parse("1px"),
                };

                var headerStyle = new TableItemStyle
                {
                    BackColor = System.Drawing.Color.LightGray
                };
                headerStyle.Font.Name = "굴림체";
                headerStyle.Font.Size = FontUnit.Parse("9pt");
                headerStyle.BorderStyle = BorderStyle.Dotted;
                headerStyle.BorderColor = System.Drawing.Color.Black;
                headerStyle.BorderWidth = Unit.Parse("1px");

                // Font is a get-only property, so this nested initializer sets members of the
                // existing font object instead of assigning a new one.
                var itemStyle = new TableItemStyle
                {
                    Font =
                       {
                           Name = "굴림체",
                           Size = FontUnit.Parse("9pt")
                       },
                    BorderStyle = BorderStyle.Dotted,
                    BorderColor = System.Drawing.Color.Black,
                    BorderWidth = Unit.Parse("1px")
                };

                // Markup is collected in memory and returned as a string; nothing is written to
                // the response here.
                var sw = new StringWriter();
                var writer = new HtmlTextWriter(sw);

                // AddAttributesToRender queues attributes that only the next RenderBeginTag
                // consumes, so a style must be added again before every tag, which is why it sits
                // inside the loops.
                tableStyle.AddAttributesToRender(writer);
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                // The header cells are written directly inside thead with no tr around them, and
                // header text is written as given, without HTML encoding.
                writer.RenderBeginTag(HtmlTextWriterTag.Thead);
                foreach (var header in headers)
                {
                    headerStyle.AddAttributesToRender(writer);
                    writer.RenderBeginTag(HtmlTextWriterTag.Th);
                    writer.Write(header);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();

                writer.RenderBeginTag(HtmlTextWriterTag.Tbody);

                // Each list item becomes one row, with one cell per entry of columns in that
                // order; the headers and columns arrays are not checked against each other for
                // count.
                foreach (var item in list)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                    foreach (var column in columns)
                    {
                        itemStyle.AddAttributesToRender(writer);
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        try
                        {
                            // Each column name is looked up by reflection as an exact,
                            // case-sensitive property name: "CD_ITEM" on an SCMDLDto item gives
                            // that property's value, and a null value formats as an empty string.
                            // A name with no matching property makes GetProperty return null, and
                            // the call on it throws.
                            writer.WriteEncodedText(string.Format("{0}", item.GetType().GetProperty(column).GetValue(item, null)));
                        }
                        catch (Exception)
                        {
                            // An empty cell is still closed below, so the cells after it keep
                            // their positions.
                            writer.Write("");
                        }
                        writer.RenderEndTag();
                    }

                    writer.RenderEndTag();
                }

                // The first call closes tbody and the second closes table.
                writer.RenderEndTag();
                writer.RenderEndTag();

                return sw.ToString();
            }
            catch(Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 엑셀 파일 다운로드를 처리를 위한 컨텐츠 리턴
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public ContentResult PrepareExcelResult(string fileName, string content)
        {
            // ClearContent discards any body output already buffered, so the file holds only the
            // returned content.
            this.Response.ClearContent();
            // UrlEncode writes a space as "+", which the Replace turns into "%20": "sales
            // list.xls" becomes "sales+list.xls" and then "sales%20list.xls".
            this.Response.AppendHeader("content-disposition", "attachment; filename=" + HttpUtility.UrlEncode(fileName, new UTF8Encoding()).Replace("+", "%20"));
            this.Response.Buffer = true;
            this.Response.Charset = string.Empty;

            // The content is written as UTF-8 when MVC executes the result; the Excel content type
            // makes the browser hand the HTML table from ConvertExcel to a spreadsheet program.
            var result = new ContentResult
            {
                ContentType = "application/ms-excel",
                Content = content,
                ContentEncoding = Encoding.UTF8
            };

            return result;
        }

        /// <summary>
        /// Sets the user info on the model passed in and returns that same instance; derived
        /// controllers can override it to fill more.
        /// </summary>
        protected virtual ComnModel PrepareModel(ComnModel model)
        {
            model.UserInfo = this.UserInfo;
            return model;
        }

        /// <summary>
        /// 사용자 정보
        /// UserInfoManager 를 이용하여 세션에 저장된
        /// 사용자 정보를 객체 형태로 핸들링이 가능함.
        /// </summary>
        protected UserInfo UserInfo
        {
            get
            {
                // The as cast yields null both when the slot is empty and when it holds some other
                // type, and either case triggers a fresh load.
                var userInfo = Session[USER_ACCOUNT_SESSION_KEY] as UserInfo;
                if (userInfo == null)
                {
                    //회사코드, 그룹코드
                    userInfo = UserInfoManager.Instance().GetUserInfo("01", "01");
                    // Caching the loaded object means later reads in the same session skip
                    // UserInfoManager.
                    Session[USER_ACCOUNT_SESSION_KEY] = userInfo;
                }
                
                return userInfo;
            }
            set
            {
                // Assigning null clears the slot, so the next read loads the user info again.
                Session[USER_ACCOUNT_SESSION_KEY] = value;
            }
        }

        /// <summary>
        /// 부서코드로 회사코드 찾아오는 로직
        /// </summary>
        /// <param name="deptCode"></param>
        public string GetCompanyCode(string deptCode)
        {
            return UserInfoManager.Instance().GetCompanyCode(deptCode);
        }

        /// <summary>
        /// JSON to Hashtable
        /// jsp에서 ajax나 json으로 넘긴 데이터를 hashtable로 변환해서 리턴
        /// </summary>
        /// <param name="jsonText"></param>
        public ArrayList ConverterJsonText(string jsonText)
        {
            ArrayList list = new ArrayList();
            // Rows are found by rewriting "},{" to "}@{" and splitting on that:
            // "{"a":"1","b":"x,y"},{"a":"2"}" yields two rows.
            jsonText = jsonText.Replace("},{", "}@{");

            string[] rows = jsonText.Split(new[] { "}@{" }, StringSplitOptions.None);
            foreach (string row in rows)
            {
                // A comma inside a quoted value does not end the column.
                string[] columns = Regex.Split(row.Replace("{", "").Replace("}", ""), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                string key;
                string value;
                Hashtable item = new Hashtable();

                foreach (string column in columns)
                {
                    // Splits at the first colon only, so a colon inside the value stays in it. A
                    // column with no colon, including the lone empty column of an empty input,
                    // throws when values[1] is read.
                    string[] values = column.Split(new[] { ':' }, 2);
                    key = values[0].Trim('"');
                    value = values[1].Trim('"');
                    // Keys and values stay strings with outer quotes trimmed; a repeated key in
                    // one row makes Hashtable.Add throw.
                    item.Add(key, value);
                }
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        ///   현재 접속언어를 변경해준다
        /// </summary>
        public void setLanguage(string strCulture)
        {
            // Both null and empty input fall back to "ko-KR".
            if (strCulture == null)
                strCulture = "ko-KR";

            if (strCulture.Equals(""))
                strCulture = "ko-KR";

            // Only the current thread's cultures change. CreateSpecificCulture turns a neutral
            // name such as "ko" into a specific culture for formatting, while the UI culture takes
            // the name as given.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(strCulture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(strCulture);

            // Loads the resource set for that culture, creating it if needed, without falling back
            // to parent cultures.
            Resources.Resource.ResourceManager.GetResourceSet(new System.Globalization.CultureInfo(strCulture), true, false);
        }

        public string getLanguageItem(string param)
        {
            // GetString resolves against the thread's current UI culture, so the result follows
            // setLanguage. For example, "SAVE" looks up "KEY_SAVE".
            string strRet = Resources.Resource.ResourceManager.GetString("KEY_" + param);

            // A missing resource returns the parameter itself, so the caller always gets text
            // back.
            if (strRet == null)
                strRet = param;

            return strRet;
        }

        /// <summary>
        /// 시간(표준시) 요청시 현재 시간(표준시)을 로컬타임(Ulan_Bator)으로 변환시킨다
        /// 예 + 0700 이면 국가(측정 국가시간)의 타임이 +7 만큼 증가해주는것
        /// </summary>
        /// <param name="defTime"> 타겟 국가의 표준시간 </param>
        /// <returns></returns>
        public string getLocalTimeString(string defTime, string type = null)     // GMT는 스페인쪽을 기준으로 표준시간
        {
            string strLocalTime = "";

            // The default pattern gives year-month-day and 24-hour time down to milliseconds.
            if (type == null)
                type = "yyyy-MM-dd HH:mm:ss.fff";

            //현재 세계 표준시(서버타임 : 스페인쪽 기준)
            DateTime nowServerTime = DateTime.Now.AddHours(-9);
            // This shifted server time is the result when defTime is null or "+0000".
            strLocalTime = nowServerTime.ToString(type);

            if (defTime == null)
                return strLocalTime;

            // defTime must be a sign followed by four digits. "+0530" gives hour "+05" and minute
            // "+30" and adds 5 h 30 min, while "-0330" subtracts 3 h 30 min. Input shorter than
            // five characters makes Substring throw.
            string sign = defTime.Substring(0, 1); //플러스(+) 또는 마이너스(-) 체크
            string hour = sign + defTime.Substring(1, 2);
            string minute = sign + defTime.Substring(3, 2);

            if (defTime != null)
            {
                // "+0000" skips the adjustment; "-0000" passes this test but adds zero, so the
                // result is the same.
                if (!defTime.Equals("+0000"))
                {
                    // Double.Parse accepts the leading sign, so one pair of Add calls handles both
                    // directions.
                    nowServerTime = nowServerTime.AddHours(Double.Parse(hour));
                    nowServerTime = nowServerTime.AddMinutes(Double.Parse(minute));
                    strLocalTime = nowServerTime.ToString(type);
                }
            }
            return strLocalTime;
        }

        /// <summary>
        /// 시간(표준시) 요청시 현재 시간(표준시)을 로컬타임(ULanBator)으로 변환시킨다
        /// </summary>
        /// <param name="defTime"></param>
        /// <returns></returns>
        public DateTime getLocalTime(string defTime)     // GMT는 스페인쪽을 기준으로 표준시간
        {
            DateTime returnTime;

            //현재 세계 표준시(스페인) (서버타임)
            DateTime nowServerTime = DateTime.Now.AddHours(-9);
            returnTime = nowServerTime;

            if (defTime == null)
                return returnTime;

            // Same parsing as getLocalTimeString, including the five-character requirement, but
            // the result stays a DateTime instead of being formatted.
            string sign = defTime.Substring(0, 1); //플러스(+) 또는 마이너스(-) 체크
            string hour = sign + defTime.Substring(1, 2);
            string minute = sign + defTime.Substring(3, 2);

            if (defTime != null)
            {
                if (!defTime.Equals("+0000"))
                {
                    returnTime = nowServerTime.AddHours(Double.Parse(hour)).AddMinutes(Double.Parse(minute));
                }
            }
            return returnTime;
        }

        /// <summary>
        /// AES 128방식의 DataEncrypt를 처리하는 함수입니다.
        /// </summary>
        /// <param name="Input">(string) 암호화할 문자열을 받습니다.</param>
        /// <returns>(string) 암호화 처리된 Base64 문자열값을 리턴합니다.</returns>
        public string AESEncrypt128(string Input, string key)
        {
            // Null comes back as null and an empty string also returns null, so neither reaches
            // the cipher.
            if (Input == null) return Input;
            if (Input.Equals("")) return null;
            
            try
            {
                RijndaelManaged aes = new RijndaelManaged();
                // The plaintext is UTF-16 bytes, and AESDecrypt128 decodes with the same encoding.
                byte[] plainText = System.Text.Encoding.Unicode.GetBytes(Input);
                // The salt is the key's length as ASCII digits: an 8-character key gives the salt
                // "8".
                byte[] bSalt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
                PasswordDeriveBytes secretKey = new PasswordDeriveBytes(key, bSalt);
                //Creates a symmetric Rijndael encryptor object.
                ICryptoTransform crypto = aes.CreateEncryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));
                MemoryStream memstream = new MemoryStream();
                // Create crypto stream
                CryptoStream encrypt = new CryptoStream(memstream, crypto, CryptoStreamMode.Write);
                // Write data to the crypto stream
                encrypt.Write(plainText, 0, plainText.Length);
                // FlushFinalBlock writes the last padded block into memstream; it must come before
                // ToArray or the tail is missing.
                encrypt.FlushFinalBlock();
                // Get encrypted array of bytes
                byte[] cipherBytes = memstream.ToArray();
                // Close both streams
                memstream.Close();
                encrypt.Close();
                // Return encrypted string
                string cipherText = System.Convert.ToBase64String(cipherBytes);
                return cipherText;
            }
            catch(Exception)
            {
                // Any failure returns the input unchanged, so a caller gets plaintext back with
                // nothing marking that encryption did not happen.
                return Input;
            }

        }

        /// <summary>
        /// AES 128방식의 DataDecrypt를 처리하는 함수입니다.
        /// </summary>
        /// <param name="Input">(string) 복호화할 문자열을 받습니다.</param>
        /// <returns>(string) 원본 문자열을 리턴합니다.</returns>
        public string AESDecrypt128(string Input, string key)
        {
            if (Input == null) return Input;
            if (Input.Equals("")) return null;
            
            try
            {
                RijndaelManaged aes = new RijndaelManaged();
                // Input that is not valid Base64 throws here and falls to the catch, which returns
                // the input as is.
                byte[] encryptedBytes = System.Convert.FromBase64String(Input);
                byte[] bSalt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
                PasswordDeriveBytes secretKey = new PasswordDeriveBytes(key, bSalt);
                // Derives the key and IV exactly as AESEncrypt128 does, so only text encrypted
                // with the same key string decrypts.
                ICryptoTransform decrypto = aes.CreateDecryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));
                MemoryStream encryptStream = new MemoryStream(encryptedBytes);
               
                CryptoStream decryptStream = new CryptoStream(encryptStream, decrypto, CryptoStreamMode.Read);
                //Encrypted data will never exceed it's decrypted size.
                byte[] plainTextBytes = new byte[encryptedBytes.Length];
               
                int decryptedCount = decryptStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                encryptStream.Close();
                decryptStream.Close(); 
               
                // Only the decryptedCount bytes actually read are decoded, which leaves out the
                // unused tail of the buffer.
                string returnText = System.Text.Encoding.Unicode.GetString(plainTextBytes, 0, decryptedCount);
                return returnText;
            }
            catch(Exception)
            {
                // A wrong key or bad data also ends here and returns the ciphertext unchanged.
                return Input;
            }
        }

        /// <summary>
        /// SelectList의 Value와 Text만 뽑아서 String Category로 나타내는 방법
        /// </summary>
        /// <param name="SelectList"></param>
        /// <returns></returns>
        public string ConstructSelect(SelectList collection)
        {
            string returnValue = "";
            foreach (SelectListItem item in collection)
            {
                // Builds "value:text;" per item: items ("1","A") and ("2","B") give "1:A;2:B;"
                // before trimming.
                returnValue += item.Value + ":" + item.Text + ";";
            }

            // Drops the trailing semicolon, giving "1:A;2:B"; an empty list returns "".
            if (returnValue.Length > 0)
                returnValue = returnValue.Substring(0, returnValue.Length - 1);

            return returnValue;
        }
    }

    #region 로그에 대한 기록
    /// <summary>
    /// A static helper that appends a time-stamped line to a dated log file under a given folder.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 직접로그를 기록하기
        /// </summary>
        /// <param name="RootPath"></param>
        /// <param name="logMessage"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void DirectWriteLog(string RootPath, string logMessage)
        {
            // One file per day, named with the date followed by "_WriteLog.log"; RootPath is
            // joined by plain concatenation, so it must end with a path separator.
            string FileName = string.Format("{0}_WriteLog.log", DateTime.Now.ToString("yyyy-MM-dd"));

            //기록할 내용에 현재 시간 추가
            string Msg = string.Format("[{0} {1}]", DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("HH:mm:ss"));

            // StreamWriter로 로그파일 작성
            StreamWriter sw = null;
            FileStream fw = null;

            // The folder is created outside the try, so a failure here propagates to the caller.
            if (!System.IO.Directory.Exists(RootPath))
                System.IO.Directory.CreateDirectory(RootPath);

            try
            {
                // Appends to today's file or creates it. Calls run one at a time, so two requests
                // never open the file together.
                if (System.IO.File.Exists(RootPath + FileName))
                    fw = new FileStream(RootPath + FileName, FileMode.Append);
                else
                    fw = new FileStream(RootPath + FileName, FileMode.CreateNew);

                sw = new StreamWriter(fw, System.Text.Encoding.Default);
                // The message follows the bracketed stamp with no space between them.
                sw.WriteLine(Msg + logMessage);

            }
            finally
            {
                // Closing the writer flushes the line and also closes the underlying file stream.
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                }
            }
        }

    }

    #endregion
}
