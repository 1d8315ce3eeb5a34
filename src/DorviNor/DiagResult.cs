using System;
using System.Collections.Generic;

namespace DorviNor
{
    /// <summary>
    /// Diag result class. 
    /// </summary>
    public class DiagResult
    {
        /// <summary>
        /// Diag Module Name.
        /// </summary>
        public String ModuleName { get; private set; }

        /// <summary>
        /// Diag normalized result: passed, failed, aborted.
        /// </summary>
        public DiagResultStatus ResultStatus { get; private set; }

        /// <summary>
        /// Returns Diag validation code for failed device.
        /// </summary>
        public List<ErrorResultObj> ErrorObjList { get; private set; }

        /// <summary>
        /// Diag result status code, only contains reason of all non-successful(not passed) device.
        /// </summary>
        public string ErrorCode
        {
            // Joins the error codes of all entries with commas and no trailing comma, e.g.
            // "E1,E2"; gives an empty string for a null or empty list.
            get
            {
                string errorCode = string.Empty;
                if (ErrorObjList != null)
                {
                    for (int i = 0; i < ErrorObjList.Count; i++)
                    {
                        errorCode += ErrorObjList[i].ErrorCode + ",";
                    }
                }

                if (!String.IsNullOrEmpty(errorCode))
                {
                    // Removes the single trailing comma added by the loop.
                    errorCode = errorCode.Substring(0, errorCode.Length - 1);
                }

                return errorCode;
            }
        }

        /// <summary>
        /// Diag validation code, only contains validation code of all non-successful(not passed) device.
        /// </summary>
        public String ValidationCode
        {
            // Pulls the ValCode value out of each error URL, one per line; entries with an empty
            // URL are skipped.
            get
            {
                System.Text.StringBuilder validationCode = new System.Text.StringBuilder();
                if (ErrorObjList != null)
                {
                    for (int i = 0; i < ErrorObjList.Count; i++)
                    {
                        string errorUrl = ErrorObjList[i].ErrorUrl;

                        if (!string.IsNullOrEmpty(errorUrl))
                        {
                            try
                            {
                                string valuePrefix = "ValCode=";
                                int valSPos = errorUrl.IndexOf(valuePrefix);
                                // ValCode runs up to the next '&', or to the end of the URL when it is
                                // the last parameter; a missing prefix makes IndexOf throw, which is
                                // logged and the entry skipped.
                                int valEPos = errorUrl.IndexOf('&', valSPos);
                                if (valEPos < 0)
                                {
                                    valEPos = errorUrl.Length;
                                }
                                // For "a?ValCode=123&b=1", the start is after "ValCode=" and the
                                // length runs up to '&', giving "123".
                                validationCode.Append(errorUrl.Substring(valSPos + valuePrefix.Length, valEPos - valSPos - valuePrefix.Length));
                                validationCode.Append("\n");
                            }
                            catch (Exception ex)
                            {
                                LogWrapper.Logger.Error("fail to get validation code" + ex.Message);
                            }
                        }
                    }
                }

                return validationCode.ToString();
            }
        }

        /// <summary>
        /// Create a new DiagResult.
        /// </summary>
        /// <param name="moduleName">Diag Module Name.</param>
        /// <param name="resultStatus">Diag normalized result.</param>
        /// <param name="errorObjList">Error result list.</param>
        public DiagResult(string moduleName, DiagResultStatus resultStatus, List<ErrorResultObj> errorObjList)
        {
            ModuleName = moduleName;
            ResultStatus = resultStatus;
            ErrorObjList = errorObjList;
        }
    }

    /// <summary>
    /// error result.
    /// </summary>
    public class ErrorResultObj
    {
        /// <summary>
        /// device name.
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        ///  error code.
        /// </summary>
        public string ErrorCode { get; private set; }

        /// <summary>
        /// error url.
        /// </summary>
        public string ErrorUrl { get; private set; }

        /// <summary>
        /// Stores the values as given; no value is checked for null.
        /// </summary>
        public ErrorResultObj(string deviceName, string errorCode, string errorURL)
        {
            DeviceName = deviceName;
            ErrorCode = errorCode;
            ErrorUrl = errorURL;
        }
    }

    /// <summary>
    /// Culture names matching the short codes used by the language support lists.
    /// </summary>
    public static class LanguageInfo
    {
        #region LanguageInfomation

        public static readonly string arAE = "ar-AE";
        public static readonly string csCZ = "cs-CZ";
        public static readonly string daDK = "da-DK";
        public static readonly string deDE = "de-DE";
        public static readonly string elGR = "el-GR";
        public static readonly string enUS = "en-US";
        public static readonly string esES = "es-ES";
        public static readonly string fiFI = "fi-FI";
        public static readonly string frFR = "fr-FR";
        public static readonly string heIL = "he-IL";
        public static readonly string huHU = "hu-HU";
        public static readonly string itIT = "it-IT";
        public static readonly string jaJP = "ja-JP";
        public static readonly string koKR = "ko-KR";
        public static readonly string nlNL = "nl-NL";
        public static readonly string nbNO = "nb-NO";
        public static readonly string plPL = "pl-PL";
        public static readonly string ptBR = "pt-BR";
        public static readonly string ptPT = "pt-PT";
        public static readonly string roRO = "ro-RO";
        public static readonly string ruRU = "ru-RU";
        public static readonly string skSK = "sk-SK";
        public static readonly string slSI = "sl-SI";
        public static readonly string svSE = "sv-SE";
        public static readonly string trTR = "tr-TR";
        public static readonly string ukUA = "uk-UA";
        public static readonly string zhCN = "zh-CN";
        public static readonly string zhTW = "zh-TW";
        public static readonly string zhHK = "zh-HK";
        public static readonly string zhMO = "zh-MO";
        public static readonly string zhSG = "zh-SG";

        #endregion
    }
}
